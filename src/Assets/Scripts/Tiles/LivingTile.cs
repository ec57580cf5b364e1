/*
 * Tile for characters on the characters tilemap; Move resolves a one-cell step either by bumping
 * into colliding terrain or mobs or by relocating.
 */
using Managers;
using UnityEngine;

namespace Tiles
{
    public class LivingTile : BaseTile
    {
        public Vector3Int Position;
        public LivingTile()
        {
        }

        protected void Move(int x = 0, int y = 0, int z = 0)
        {
            // Stays true only when nothing at next collides; any colliding tile makes it false and
            // the mover keeps its cell.
            var stay = true;
            var next = new Vector3Int(Position.x + x, Position.y + y, Position.z + z);

            var options = new[]
            {
                GameManager.TerrainLayer.GetTile(next) as BaseTile,
                GameManager.MobsLayer.GetTile(next) as BaseTile
            };

            foreach (var tile in options)
            {
                if (tile == null) continue;
                if (!tile.Collides) continue;

                // Loot takes priority: a tile with loot yields it, and its Action does not run on
                // that bump.
                if (tile.Loot == null)
                {
                    if (tile is Mobs.BaseMob m)
                    {
                        // Pushes the mob one cell in the same direction, then flags it so its next
                        // Move is skipped.
                        m.Move(x, y);
                        m.KnockBack = true;
                    }
                    else
                        tile.Action?.Invoke();
                }
                else
                {
                    tile.CollectLoot();
                }
                stay = false;
            }
            if (stay) 
            {
                GameManager.CharactersLayer.SetTile(next, this);
                GameManager.CharactersLayer.SetTile(Position, null);
                Position = next;
            }
            // Fires even when blocked, so every bump costs a turn and mob behaviours run.
            GameManager.Move.Invoke();
        }
    }
}
