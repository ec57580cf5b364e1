/*
 * Bones tile that logs a line when used and rarely carries loot.
 */
using Managers;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Tiles
{
    public class Bones : BaseTile
    {
        private Bones()
        {
            OnlyLoot = true;
            Action = () => { GameManager.Vm.AddLog("Poor soul..."); };
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            UpdateTile(position, tilemap, ref tileData);
        }


        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // The sprite is re-picked at random from GlobalTiles.Bones on every GetTileData call.
            tileData.sprite = EnvironmentManager.GlobalTiles.Bones[Random.Range(0, EnvironmentManager.GlobalTiles.Bones.Count)];
        }
        private void OnEnable()
        {
            // HasLoot(10) passes on 9 of 100 rolls, yielding Loot(1, 3).
            GenerateLoot(10, 1, 3);
        }
    }
}
