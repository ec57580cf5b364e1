/*
 * Percentage roll that decides whether a tile gets loot.
 */
using UnityEngine;

namespace Utils
{
    public static class Chance
    {
        public static bool HasLoot(int c)
        {
            var chance = Random.Range(0, 100);
            // Random.Range(0, 100) gives 0..99, so c from 1 to 100 succeeds on c-1 outcomes; c =
            // 50 passes on 51..99.
            return chance > 100-c;
        }
    }
}
