/*
 * Invisible tile whose Action loads the Safehouse scene.
 */
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;

namespace Tiles
{
    public class Exit : BaseTile
    {
        public Exit()
        {
            Action = ExitCrypt;
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            UpdateTile(position, tilemap, ref tileData);
        }

        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            // A null sprite draws nothing in the cell.
            tileData.sprite = null;
        }

        private void ExitCrypt()
        {
            // Loading by name needs the Safehouse scene listed in the build settings.
            SceneManager.LoadScene("Safehouse");
        }
    }
}
