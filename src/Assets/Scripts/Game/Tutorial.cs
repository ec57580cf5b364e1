/*
 * Generates crypt choices, then moves from the tutorial to the Safehouse scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Game
{
    public class Tutorial : MonoBehaviour
    {
        public void StartGame()
        {
            PersistentData.GenerateCryptChoices();
            SceneManager.LoadScene("Safehouse");
        }

      

   

    }
}
