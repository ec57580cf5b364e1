/*
 * Preset difficulties that differ only in floor count: 4, 6 and 8.
 */
namespace Utils
{
    public static class CryptDifficulty
    {
        /// <summary>
        /// Public static instances are shared, so changing a field changes it for every reader.
        /// </summary>
        public static Difficulty Easy = new Difficulty
        {
            Floors = 4
        };
        public static Difficulty Medium = new Difficulty
        {
            Floors = 6
        };
        public static Difficulty Hard = new Difficulty
        {
            Floors = 8
        };
    }
}
