/*
 * Floor switch that unseals the crypt's entrance door and swaps to its activated sprite.
 */
using Managers;
using UnityEngine;
using UnityEngine.Tilemaps;

namespace Tiles
{
    public class Switch : BaseTile
    {
        private bool _activated;
        private Vector3Int _pos;

        public Switch()
        {
            if (_activated) return;
            Action = UnlockDoor;
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            _pos = position;
            UpdateTile(position, tilemap, ref tileData);
        }

        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // Uses sprite index 0 until activated and 1 afterwards.
            tileData.sprite = EnvironmentManager.GlobalTiles.Switch[(_activated ? 1 : 0)];
        }

        private void UnlockDoor()
        {
            // Unlocks the Entrance of floor 0, whichever floor is active.
            CryptManager.ActiveCrypt.Floors[0].Entrance.Locked = false;
            _activated = true;
            GameManager.Vm.AddLog("The crypt has unsealed!");
            // Refreshing the recorded cell redraws the sprite; Action is left in place, so later
            // uses repeat the unlock and the log.
            GameManager.TerrainLayer.RefreshTile(_pos);
        }
        
    }
}
