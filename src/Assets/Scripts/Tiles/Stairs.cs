/*
 * Stairs tile that moves between floors through CryptManager, going up unless SetDesc was called.
 */
using Managers;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Tiles
{
    public class Stairs : BaseTile
    {
        private bool _descending;

        public Stairs()
        {
            
        }

        public void SetDesc()
        {
            _descending = true;
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            UpdateTile(position, tilemap, ref tileData);
        }

        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // The sprite follows the same flag Climb checks, so the drawn direction matches the
            // action.
            tileData.sprite = _descending
                ? EnvironmentManager.GlobalTiles.StairsDown
                : EnvironmentManager.GlobalTiles.StairsUp;
            // Action is assigned here, so it stays null until the tile has first been drawn;
            // before that a bump does nothing.
            Action = Climb;
        }

        private void Climb()
        {
            if (_descending)
                CryptManager.Descend();
            else
                CryptManager.Ascend();
        }
    }
}
