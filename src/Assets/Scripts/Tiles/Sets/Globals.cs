/*
 * Shared sprite library for decor, stairs and switches, reached through
 * EnvironmentManager.GlobalTiles.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tiles.Sets

{
    public class Globals : MonoBehaviour
    {
        [Header("Stairs")] 
        public Sprite StairsDown;
        public Sprite StairsUp;

        public List<Sprite> Coffin;
        public List<Sprite> Urn;
        public List<Sprite> Alter;
        public List<Sprite> Throne;
        public List<Sprite> Bones;
        public List<Sprite> Sconce;
        public List<Sprite> Angel;
        public List<Sprite> Cross;
        public List<Sprite> Headstone;
        public List<Sprite> Pillar;

        public Sprite Stalagmite;

        /// <summary>
        /// Index 0 is the inactive switch sprite and index 1 the activated one, as Switch reads it.
        /// </summary>
        public Sprite[] Switch = new Sprite[2];
    }
}
