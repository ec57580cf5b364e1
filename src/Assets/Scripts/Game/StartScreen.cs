/*
 * Title screen: shows the stored high score if a text is assigned, and starts a run with fresh
 * crypt choices before loading the Tutorial scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Game
{
    public class StartScreen : MonoBehaviour
    {
        public Text HighscoreText;

        private void Start()
        {
            if (HighscoreText != null)
            {
                HighscoreText.text = "highscore: $" + PlayerPrefs.GetInt("highscore");    
            }
       
        }

        public void StartGame()
        {
            PersistentData.GenerateCryptChoices();
            SceneManager.LoadScene("Tutorial");
        }
    }
}
