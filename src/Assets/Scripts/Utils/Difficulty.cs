/*
 * Difficulty setting that carries a floor count.
 */
namespace Utils
{
    public class Difficulty
    {
        public int Floors;
    }
}
