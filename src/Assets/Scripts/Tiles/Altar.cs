/*
 * Altar tile that logs a message when used and may carry loot.
 */
using Managers;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Tiles
{
    public class Altar : BaseTile
    {
        public Altar()
        {
            Action = () => { GameManager.Vm.AddLog("The ancient text glows"); };
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            UpdateTile(position, tilemap, ref tileData);
        }

        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // A sprite is drawn at random on each GetTileData call, so a refresh can change it.
            tileData.sprite = EnvironmentManager.GlobalTiles.Alter[Random.Range(0, EnvironmentManager.GlobalTiles.Alter.Count)];
        }
        private void OnEnable()
        {
            // Chance.HasLoot(50) succeeds on 49 of 100 rolls, giving Loot(3, 5).
            GenerateLoot(50, 3, 5);
        }
    }
}
