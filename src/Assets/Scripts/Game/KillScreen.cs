/*
 * Death screen: it saves a new high score, describes the run from PersistentData and resets run
 * state before loading another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Game
{
    public class KillScreen : MonoBehaviour
    {

        public Text KillText;
        private void Awake()
        {
            // GetInt returns 0 when no high score is stored yet, so any positive first score gets
            // saved.
            if (PersistentData.Score > PlayerPrefs.GetInt("highscore"))
            {
                PlayerPrefs.SetInt("highscore", PersistentData.Score);    
            }
            

            KillText.text = "You were caught by <color=#C4CFA1FF>" + PersistentData.Interred + "</color> in " +
                            "their <color=#C4CFA1FF>" + PersistentData.Floor + "</color>. You managed to aquire " +
                            "<color=#C4CFA1FF>$" + PersistentData.Score + "</color> in your " +
                            "<color=#C4CFA1FF>" + PersistentData.Nights + "</color> nights on earth.";
        }

        public void Restart()
        {
            // Clear leaves FloorScore and the static CryptManager.ActiveFloor alone, so both are
            // zeroed here or they would carry into the next run.
            PersistentData.Clear();
            PersistentData.FloorScore = 0;
            Managers.CryptManager.ActiveFloor = 0;
            SceneManager.LoadScene("Safehouse");
        }

        public void Quit()
        {
            PersistentData.Clear();
            PersistentData.FloorScore = 0;
            Managers.CryptManager.ActiveFloor = 0;
            SceneManager.LoadScene("Start");
        }
    }
}
