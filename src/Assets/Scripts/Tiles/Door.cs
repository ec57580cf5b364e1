/*
 * Door tile drawn from the Mausoleum sprite set that toggles open when used unless Locked.
 */
using Managers;
using Tiles.Sets;
using UnityEngine;
using UnityEngine.Tilemaps;
using Utils;
using Random = UnityEngine.Random;

namespace Tiles
{
    public class Door : BaseTile
    {
        public bool Locked;
        public bool IsOpen;
        private readonly EnvironmentSet _env;
        private Vector3Int _pos;

        public Door()
        {
            Height = Height.High;
            _env = EnvironmentManager.GetTileSet(Environments.Mausoleum);
            Action = Open;
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // Records the cell so Open can refresh it; Open therefore relies on the door having
            // been drawn on the terrain layer first.
            _pos = position;
            UpdateTile(ref tileData);
        }

        private void UpdateTile(ref TileData tileData)
        {
            tileData.transform = Matrix4x4.identity;
            tileData.sprite = IsOpen
                ? _env.DoorOpen
                : _env.DoorClosed;
            // The collider follows the sprite shape, and LockColor keeps the tilemap from
            // overriding this tile's color.
            tileData.colliderType = ColliderType.Sprite;
            tileData.flags = TileFlags.LockColor;
        }

        private void Open()
        {
            if (Locked)
            {
                GameManager.Vm.AddLog("The Door is Locked!");
                return;
            }
            IsOpen = !IsOpen;
            // Clearing Collides lets LivingTile.Move skip the door, so the player steps into the
            // cell on the next move.
            Collides = false;
            GameManager.TerrainLayer.RefreshTile(_pos);
        }
    }
}
