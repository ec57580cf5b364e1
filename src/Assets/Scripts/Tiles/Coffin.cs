/*
 * Coffin tile that logs a line when used and may hold loot.
 */
using Managers;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Tiles
{
    public class Coffin : BaseTile
    {
        public Coffin()
        {
            Action = () => { GameManager.Vm.AddLog("Just Bones..."); };
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            UpdateTile(position, tilemap, ref tileData);
        }


        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // A random Coffin sprite is chosen on each GetTileData call.
            tileData.sprite = EnvironmentManager.GlobalTiles.Coffin[Random.Range(0, EnvironmentManager.GlobalTiles.Coffin.Count)];
        }

        private void OnEnable()
        {
            // HasLoot(25) passes on 24 of 100 rolls; maxValue stays 0, so Loot(5) is built.
            GenerateLoot(25, 5);
        }
    }
}
