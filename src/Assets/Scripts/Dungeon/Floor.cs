/*
 * Holds one floor as a character grid, fills it from a layout class, then converts it into tile
 * objects for the terrain tilemap. SetSize must run first because it allocates both grids.
 * SetEntrance, SetFloor or SetEnd then write a layout into the character grid, and ToTiles reads
 * it to fill Tiles. Name both labels the floor and picks the wall tile set, and the mobs added
 * here are placed later by ViewManager.DrawFloor.
 */
using System.Collections.Generic;
using Dungeon.FloorTypes;
using Managers;
using Mobs;
using Tiles;
using UnityEngine;
using UnityEngine.Tilemaps;
using Utils;
using Random = UnityEngine.Random;

namespace Dungeon
{
    public class Floor
    {
        /// <summary>
        /// One character per cell, where '\0' means empty; the layout classes write into this same
        /// array.
        /// </summary>
        private char[,] _floorMap;
        public TileBase[,] Tiles;
        /// <summary>
        /// ToTiles also reads this to choose the wall environment, so renaming a floor changes its
        /// wall art.
        /// </summary>
        public string Name = "Catacombs";
        /// <summary>
        /// Set by ToTiles to the locked door made from a 'd' cell; stays null on floors without
        /// one.
        /// </summary>
        public Tiles.Door Entrance;
        public List<BaseMob> Mobs = new List<BaseMob>();
     

        public Floor SetSize(int x, int y)
        {
            _floorMap = new char[x, y];
            Tiles = new TileBase[x, y];
            return this;
        }

        public Floor SetEntrance()
        {
            Name = "Cenotaph";
            _floorMap = new Entrance(_floorMap).FloorMap;
            return this;
        }

        public Floor SetFloor()
        {
            // Unity's integer Random.Range excludes the maximum, so pick is 0, 1 or 2 and each
            // case is reachable.
            var pick = Random.Range(0, 3);
            switch (pick)
            {
                case 0: _floorMap = new PillarRoom(_floorMap).FloorMap; break;
                case 1: _floorMap = new SubRoom(_floorMap).FloorMap; break;
                case 2: _floorMap = new WallRoom(_floorMap).FloorMap; break;
            }
            return this;
        }

        public Floor SetEnd()
        {
            Name = "Mausoleum";
            _floorMap = new FloorTypes.End(_floorMap).FloorMap;
            // This becomes Mobs[0], which DrawFloor places on the last floor.
            Mobs.Add(GameManager.Mc.Create(MobType.Interred));
            return this;
        }

        public Floor SetMobs()
        {
            // Range(0, 4) yields 0 to 3, cast straight to MobType, so only the first four enum
            // values can appear.
            Mobs.Add(GameManager.Mc.Create((MobType)Random.Range(0, 4)));
            return this;
        }

        public Floor ToTiles()
        {
            // Every marker becomes a fresh ScriptableObject instance, so no two cells share a tile
            // object.
            for (var x = 0; x < _floorMap.GetLength(0); x++)
            {
                for (var y = 0; y < _floorMap.GetLength(1); y++)
                {
                    BaseTile currentTile = null;
                    switch (_floorMap[x, y])
                    {
                        // Empty cells skip the assignment below and leave Tiles[x, y] null;
                        // characters with no case also end up null.
                        case '\0': continue;
                        case 'w':

                            var newWall = ScriptableObject.CreateInstance<Wall>();

                            // Only Catacombs and Mausoleum assign an environment; walls on a
                            // Cenotaph floor get none here.
                            switch (Name)
                            {
                                case "Catacombs":
                                    newWall.Environment = Managers.EnvironmentManager.GetTileSet(Environments.Catacomb);
                                    break;

                                case "Mausoleum":
                                    newWall.Environment = Managers.EnvironmentManager.GetTileSet(Environments.Temple);
                                    break;
                            }

                            currentTile = newWall;
                            break;
                        case 'c': currentTile = ScriptableObject.CreateInstance<Coffin>(); break;
                        // Entrance puts its 'd' at [5, 0], and this becomes the floor's locked
                        // Entrance door.
                        case 'd':
                            var newDoor = ScriptableObject.CreateInstance<Tiles.Door>();
                            newDoor.Locked = true;
                            Entrance = newDoor;
                            currentTile = newDoor;
                            break;
                        case 'D': currentTile = ScriptableObject.CreateInstance<Tiles.Door>(); break;
                        case '/': currentTile = ScriptableObject.CreateInstance<Switch>(); break;
                        case 't': currentTile = ScriptableObject.CreateInstance<Throne>(); break;
                        case 'u': currentTile = ScriptableObject.CreateInstance<Urn>(); break;
                        case 'h': currentTile = ScriptableObject.CreateInstance<Headstone>(); break;
                        case 'p': currentTile = ScriptableObject.CreateInstance<Pillar>(); break;
                        case '<': currentTile = ScriptableObject.CreateInstance<Stairs>(); break;
                        // Differs from '<' only by the SetDesc call.
                        case '>': var stairs = ScriptableObject.CreateInstance<Stairs>();
                            stairs.SetDesc();
                            currentTile = stairs; break;
                        case 'A': currentTile = ScriptableObject.CreateInstance<Altar>(); break;
                    }


                    Tiles[x, y] = currentTile;
                }
            }
            return this;
        }
    }
}
