/*
 * A money pickup whose value is fixed when it is created; Collect logs it and adds it to the
 * current crypt's score.
 */
using Managers;
using UnityEngine;

namespace Dungeon
{
    public class Loot
    {
        private readonly int _value;

        public Loot(int minValue, int maxValue)
        {
            // Integer Range excludes maxValue, so Loot(1, 5) is worth 1 to 4.
            _value = Random.Range(minValue, maxValue);
        }
        public Loot(int value)
        {
            _value = value;
        }
        public void Collect()
        {
            GameManager.Vm.AddLog("A quick $" + _value);
            Game.PersistentData.FloorScore +=_value;
        }
    }
}
