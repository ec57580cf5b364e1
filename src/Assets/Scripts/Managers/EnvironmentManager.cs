/*
 * Maps each Environments value to a tile set assigned in the inspector and serves it statically,
 * so floor code can pick wall art without a reference to this component.
 */
using System.Collections.Generic;
using Tiles.Sets;
using UnityEngine;
using UnityEngine.Tilemaps;
using Utils;

namespace Managers
{
    public class EnvironmentManager : MonoBehaviour
    {
        public static Globals GlobalTiles;

        public EnvironmentSet Mausoleum;
        public EnvironmentSet Temple;
        public EnvironmentSet Catacomb;
        public EnvironmentSet Exterior;

        private static Dictionary<Environments, EnvironmentSet> _envMap;


        private void Awake()
        {
            // Needs an object named Global with a Globals component in the scene.
            GlobalTiles = GameObject.Find("Global").GetComponent<Globals>();


            _envMap = new Dictionary<Environments, EnvironmentSet>
            {
                {Environments.Mausoleum, Mausoleum},
                {Environments.Catacomb, Catacomb},
                {Environments.Temple, Temple},
                {Environments.Exterior, Exterior}
            };
        }

        /// <summary>
        /// Works only after Awake has built the map; Floor.ToTiles calls it while a crypt is built,
        /// and an unmapped key throws KeyNotFoundException.
        /// </summary>
        public static EnvironmentSet GetTileSet(Environments e)
        {
           return _envMap[e];
        }
    }
}
