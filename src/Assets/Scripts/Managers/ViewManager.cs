/*
 * Draws the current floor and the on-screen HUD. Each frame it rebuilds the health tile and the
 * score text. DrawFloor runs when the floor changes: it copies the floor's tiles to the terrain
 * layer, clears mobs and log texts, and places the floor's first mob. AddLog shows a short text
 * near the player.
 */
using Dungeon;
using Tiles;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Utils;
using Random = UnityEngine.Random;

namespace Managers
{
    public class ViewManager : MonoBehaviour
    {
        public Tilemap LayerUi;
        public Text CryptName;
        public Text CryptFloor;
        public Text Score;
        public GameObject LogTextPrefab, Canvas;

        private readonly Vector3Int _healthTile = Map.O(9, 12, 0);
        private readonly Vector3Int _flameTile  = Map.O(9, 12, 0);

        private void Awake()
        {
            // Needs an object tagged Canvas; AddLog parents its texts to it.
            Canvas = GameObject.FindWithTag("Canvas");
        }

        private void Update()
        {
            HealthDisplay();
            ScoreDisplay();
        }

        private void ScoreDisplay()
        {
            Score.text = "$" + Game.PersistentData.FloorScore;
        }

        private void HealthDisplay()
        {
            // A new Tile is made every frame with the sprite picked by current health, e.g. health
            // 2 uses HpSprites[2].
            var tile = ScriptableObject.CreateInstance<Tile>();
            tile.sprite = GameManager.Pc.HpSprites[GameManager.Pc.Player.Health];
            LayerUi.SetTile(_healthTile, tile);
        }

        private void FearDisplay()
        {
            var tile = ScriptableObject.CreateInstance<Tile>();
            tile.sprite = GameManager.Pc.FearSprites[GameManager.Pc.Player.Fear];
            LayerUi.SetTile(_flameTile, tile);
        }

        public void AddLog(string text)
        {
            var newText = Instantiate(LogTextPrefab);
            // Offsets the text two units up and one unit right of the player's cell in world
            // space.
            var newPos = GameManager.CharactersLayer.CellToWorld(GameManager.Pc.Player.Position);
            newPos.y += 2;
            newPos.x += 1;
            newText.GetComponent<Text>().text = text;
            newText.transform.SetParent(Canvas.transform);
            newText.transform.position = newPos;
        }

        public void DrawFloor()
        {
            var floor = CryptManager.ActiveCrypt.Floors[CryptManager.ActiveFloor];
            CryptFloor.text = floor.Name;
            
            // Removes every Log-tagged text so messages from the previous floor don't remain.
            foreach (var log in GameObject.FindGameObjectsWithTag("Log"))
            {
                log.GetComponent<LogText>().Kill();
            }
            
            var tiles = floor.Tiles;

            for (var i = 0; i < tiles.GetLength(0); i++)
            {
                for (var j = 0; j < tiles.GetLength(1); j++)
                {
                    // Drops all Move listeners, so handlers registered before the floor change
                    // stop receiving moves.
                    GameManager.Move.RemoveAllListeners();
                    GameManager.MobsLayer.SetTile(Map.O(i, j, 0), null);
                    // A null tile clears the cell, so empty map cells wipe whatever the previous
                    // floor drew there.
                    GameManager.TerrainLayer.SetTile(Map.O(i, j, 0), tiles[i, j]);
                }
            }

            // Only the first floor gets an Exit tile, one cell below the grid at (5, -1).
            if (CryptManager.ActiveFloor == 0)
            {
                GameManager.TerrainLayer.SetTile(Map.O(5, -1, 0), ScriptableObject.CreateInstance<Exit>());
            }

            else if (CryptManager.ActiveFloor == CryptManager.ActiveCrypt.Floors.Count -1)
            {
                // A zero position marks a mob that hasn't been placed yet, so the end mob starts
                // at (5, 7) and otherwise returns to where it was left.
                GameManager.Mc.Place((floor.Mobs[0].Position == Vector3Int.zero) ? Map.O(5,7,0) : floor.Mobs[0].Position,floor.Mobs[0]);
            }

            else
            {
                // Range(1, 10) gives a column from 1 to 9 on row 9; this needs Mobs to have an
                // entry, which SetMobs adds to every middle floor.
                GameManager.Mc.Place((floor.Mobs[0].Position == Vector3Int.zero) ? Map.O(Random.Range(1,10),9,0) : floor.Mobs[0].Position,floor.Mobs[0]);
            }


            GameManager.TerrainLayer.RefreshAllTiles();
            GameManager.DecorationLayer.RefreshAllTiles();
        }
    }
}
