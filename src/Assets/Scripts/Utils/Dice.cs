/*
 * Dice expression such as 2d6+3 that rolls, reports its range and prints itself.
 */
using UnityEngine;

namespace Utils
{
    public class Dice
    {
        public readonly int Amount;
        public readonly int Faces;
        public readonly int Constant;

        public Dice(int amount = 1, int faces = 2, int constant = 0)
        {
            Amount = amount;
            Faces = faces;
            Constant = constant;
        }

        public int Roll()
        {
            var value = 0;
            for (var i = 1; i <= Amount; i++)
            {
                // Integer Random.Range excludes the maximum, so each die gives 1 to Faces; with
                // Amount 0, Roll returns Constant.
                value += Random.Range(1, Faces + 1);
            }
            return value + Constant;
        }

        public int Min()
        {
            return Amount + Constant;
        }

        public int Max()
        {
            // For 2d6+3, Min is 5 and Max is 15.
            return Amount * Faces + Constant;
        }

        public override string ToString()
        {
            var con = Constant != 0 ? "+" + Constant : string.Empty;
            return $"{Amount}d{Faces}{con}";
        }
    }
}
