/*
 * Builds a crypt of floors from a difficulty setting and gives it a name from the scene's
 * NameGenerator. The methods return the crypt so calls can chain. SetDifficulty and SetInterred
 * run when a crypt is offered as a choice. MakeFloors then lays out the floors, and BuildCrypt
 * turns every layout into tiles, so each step needs the one before it.
 */
using System.Collections.Generic;
using Lexic;
using Managers;
using UnityEngine;
using Utils;

namespace Dungeon
{
    public class Crypt
    {
        private Difficulty _difficulty;
        public string Name;
        /// <summary>
        /// Index 0 is the entrance floor, and with two or more floors the last index is the end
        /// floor; CryptManager.ActiveFloor indexes this list.
        /// </summary>
        public readonly List<Floor> Floors = new List<Floor>();

        public Crypt SetDifficulty(Difficulty difficulty)
        {
            _difficulty = difficulty;
            return this;
        }

        /// <summary>
        /// Reads _difficulty.Floors, e.g. 3 gives entrance, one random middle floor with a mob,
        /// then end; with 1 only an entrance is made. Appends to the existing list.
        /// </summary>
        public Crypt MakeFloors()
        {
            for (var i = 0; i < _difficulty.Floors; i++)
            {
                var floor = new Floor();
                if (i == 0)
                {
                    floor.SetSize(GameManager.GridSize.x, GameManager.GridSize.y)
                        .SetEntrance();
                }
                else if (i == _difficulty.Floors - 1)
                {
                    floor.SetSize(GameManager.GridSize.x, GameManager.GridSize.y)
                        .SetEnd();
                }
                else
                {
                    floor.SetSize(GameManager.GridSize.x, GameManager.GridSize.y)
                        .SetFloor()
                        .SetMobs();
                }
                Floors.Add(floor);
            }
            return this;
        }

        public Crypt BuildCrypt()
        {
            foreach (var floor in Floors)
            {
                floor.ToTiles();
            }
            return this;
        }

        public Crypt SetInterred()
        {
            // Needs an object tagged NameGen carrying a NameGenerator in the loaded scene.
            Name = GameObject.FindGameObjectWithTag("NameGen").GetComponent<NameGenerator>().GetNextRandomName();
            return this;
        }


    }
}
