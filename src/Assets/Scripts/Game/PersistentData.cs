/*
 * Static run state that outlives scene loads: score totals, the night count, the three crypts
 * offered and the player's pick, and what the death screen shows.
 */
using Dungeon;

namespace Game
{
    public static class PersistentData
    {
        public static int Nights = 0;

        /// <summary>
        /// Earned in the current crypt; Safehouse adds it into Score.
        /// </summary>
        public static int FloorScore = 0;
        public static int Score = 0;
        public static string Interred = null;
        public static string Floor = null;
        public static int CryptChoice = 0;
        public static Crypt[] CryptChoices = new Crypt[3];

        /// <summary>
        /// Leaves FloorScore and CryptChoice as they are.
        /// </summary>
        public static void Clear()
        {
            Score = 0;
            Nights = 0;
            Interred = null;
            Floor = null;
            GenerateCryptChoices();
        }

        public static void GenerateCryptChoices()
        {
            var difficulty = new[] {Utils.CryptDifficulty.Easy, Utils.CryptDifficulty.Medium, Utils.CryptDifficulty.Hard};
            // Each choice gets its own random difficulty and a name; its floors are built only
            // when CryptManager activates it.
            CryptChoices[0] = new Crypt().SetDifficulty(difficulty[UnityEngine.Random.Range(0, 3)]).SetInterred();
            CryptChoices[1] = new Crypt().SetDifficulty(difficulty[UnityEngine.Random.Range(0, 3)]).SetInterred();
            CryptChoices[2] = new Crypt().SetDifficulty(difficulty[UnityEngine.Random.Range(0, 3)]).SetInterred();
        }
    }
}
