/*
 * Decorative throne that blocks movement and has no Action.
 */
using Managers;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Tiles
{


    public class Throne : BaseTile
    {
        public Throne()
        {
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            UpdateTile(position, tilemap, ref tileData);
        }


        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // A random GlobalTiles.Throne sprite is chosen on each GetTileData call.
            tileData.sprite = EnvironmentManager.GlobalTiles.Throne[Random.Range(0, EnvironmentManager.GlobalTiles.Throne.Count)];
        }
    }
}
