/*
 * Screen between crypts: it counts a new night, banks the last crypt's earnings into the total,
 * shows three new crypt names and starts the chosen crypt.
 */
using Dungeon;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Game
{
    public class Safehouse : MonoBehaviour
    {
        public Text AquiredText;
        public Text NightText;
        public Text TotalText;
        public Text FirstButtonText;
        public Text SecondButtonText;
        public Text ThirdButtonText;

        private void Start()
        {
            PersistentData.Nights++;
            PersistentData.GenerateCryptChoices();
            // Banked before it is shown; ChooseCrypt zeroes it afterwards, so each crypt's
            // earnings are added only once.
            PersistentData.Score += PersistentData.FloorScore;
            
            NightText.text = "Night " + PersistentData.Nights;
            AquiredText.text = "Aquired . . . . $" + PersistentData.FloorScore;
            TotalText.text = PersistentData.Score.ToString();
            FirstButtonText.text = PersistentData.CryptChoices[0].Name;
            SecondButtonText.text = PersistentData.CryptChoices[1].Name;
            ThirdButtonText.text = PersistentData.CryptChoices[2].Name;
        }

        /// <summary>
        /// c indexes CryptChoices, so it must be 0 to 2.
        /// </summary>
        public void ChooseCrypt(int c)
        {
            PersistentData.CryptChoice = c;
            PersistentData.FloorScore = 0;
            SceneManager.LoadScene("Main");
        }
    }
}
