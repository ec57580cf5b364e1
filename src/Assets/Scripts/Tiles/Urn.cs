/*
 * Urn tile that logs a line when used and usually holds loot.
 */
using Managers;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Tiles
{
    public class Urn : BaseTile
    {
        private Urn()
        {
            OnlyLoot = true;
            Action = () => { GameManager.Vm.AddLog("Only Ashes..."); };
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            UpdateTile(position, tilemap, ref tileData);
        }

        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // Each GetTileData call picks a random Urn sprite.
            tileData.sprite = EnvironmentManager.GlobalTiles.Urn[Random.Range(0,EnvironmentManager.GlobalTiles.Urn.Count)];
        }
        
        private void OnEnable()
        {
            // HasLoot(70) passes on 69 of 100 rolls, giving Loot(2, 7).
            GenerateLoot(70, 2, 7);
        }
    }
}
