/*
 * Enemy tile that takes one step per turn on the mobs tilemap. SetBehavior installs PathToPlayer
 * as Behavior. PathToPlayer measures Manhattan distance to the player, then either wanders through
 * RandomMove or steps to the open neighbour nearest the player. Every step goes through the _moves
 * table into Move, which checks terrain and characters at the target, damages the player on
 * contact and otherwise relocates the tile. KnockBack, set by LivingTile.Move when the player
 * pushes the mob, cancels the next Move call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Managers;
using Tiles;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Tilemaps;
using Utils;
using Directions = Utils.Directions;
using Random = UnityEngine.Random;

namespace Mobs
{
    public class BaseMob : BaseTile
    {
        public int VisionRange = 5;
        public Vector3Int Position;
        public UnityEngine.Events.UnityAction Behavior;

        /// <summary>
        /// Maps each direction to a one-cell Move; RandomMove and PathToPlayer pick a key and
        /// invoke it.
        /// </summary>
        private readonly Dictionary<Directions, UnityAction> _moves;
        private bool _knockBack;

        public BaseMob(int vision = 5)
        {
            // Runs when this tile's Action is invoked, costing the player one health.
            Action = () =>
            {
                GameManager.Pc.Player.Health--;
            };
            VisionRange = vision;
            _moves = new Dictionary<Directions, UnityAction> {
                {
                    Directions.U, () => Move(y: 1)
                },
                {
                    Directions.D, () => Move(y: -1)
                },
                {
                    Directions.L, () => Move(-1)
                },
                {
                    Directions.R, () => Move(1)
                }
            };
        }

        public bool KnockBack
        {
            private get => _knockBack;
            // Setting true logs a line; the next Move call consumes the flag by clearing it
            // instead of stepping.
            set { if (value) GameManager.Vm.AddLog("Away from me!"); _knockBack = value; }
        }

        public void SetBehavior()
        {
            Behavior = PathToPlayer;
        }

        private Dictionary<Directions, Vector3Int> GetNeighbors()
        {
            return new Dictionary<Directions, Vector3Int>
            {
                {
                    Directions.U, new Vector3Int(Position.x, Position.y + 1, Position.z)
                },
                {
                    Directions.D, new Vector3Int(Position.x, Position.y - 1, Position.z)
                },
                {
                    Directions.L, new Vector3Int(Position.x - 1, Position.y, Position.z)
                },
                {
                    Directions.R, new Vector3Int(Position.x + 1, Position.y, Position.z)
                },
            };
        }

        private UnityAction RandomMove()
        {
            var potentialRandomMoves = new List<Directions>();
            var neighbors = GetNeighbors();
            foreach (var kvp in neighbors)
            {
                var t = GameManager.TerrainLayer.GetTile(kvp.Value);
                // Only cells with no terrain tile at all qualify, so even a non-colliding terrain
                // tile rules out a random step.
                if (t == null) potentialRandomMoves.Add(kvp.Key);
            }
            if (potentialRandomMoves.Count == 0) return () => { };
            // The direction is drawn when the returned action runs; integer Random.Range excludes
            // the upper bound, so indices 0 to Count-1 are possible.
            return () => _moves[potentialRandomMoves[Random.Range(0, potentialRandomMoves.Count)]]();
        }

        private void PathToPlayer()
        {
            var potentialMoves = new Dictionary<Directions, int>();
            var playerPosition = GameManager.Pc.Player.Position;
            // Distance ignores z. Beyond VisionRange the mob wanders; e.g. a Shambler (range 2) at
            // (0,0) does not chase a player at (2,1), distance 3.
            if (Math.Abs(Position.x - playerPosition.x) + Math.Abs(Position.y - playerPosition.y) > VisionRange)
            {
                RandomMove().Invoke();
                return;
            }

            var neighbors = GetNeighbors();
            foreach (var kvp in neighbors)
            {
                var tile = GameManager.TerrainLayer.GetTile(kvp.Value);
                // Cells that are empty, hold a non-BaseTile or hold a non-colliding tile become
                // candidates, scored by their own Manhattan distance to the player.
                if (!(tile is BaseTile t) || !t.Collides) potentialMoves.Add(kvp.Key, Math.Abs(kvp.Value.x - playerPosition.x) + Math.Abs(kvp.Value.y - playerPosition.y));
            }

            if (potentialMoves.Count == 0) return;
            // Keeps the lowest score and, on a tie, the right-hand entry: from (0,0) toward a
            // player at (2,1), U and R both score 2 while D and L score 4, so whichever of U and R
            // enumerates later wins.
            var target = potentialMoves.Aggregate((l, r) => l.Value < r.Value ? l : r).Key;
            _moves[target]();
        }

        public void Move(int x = 0, int y = 0, int z = 0)
        {
            // A pending knockback cancels this step, so a pushed mob loses its next move.
            if (KnockBack)
            {
                KnockBack = false;
                return;
            }

            var blocked = false;
            var next = new Vector3Int(Position.x + x, Position.y + y, Position.z + z);

            var options = new List<BaseTile>
            {
                GameManager.TerrainLayer.GetTile(next) as BaseTile,
                GameManager.CharactersLayer.GetTile(next) as BaseTile
            };

            foreach (var tile in options)
            {
                if (tile == null || !tile.Collides) continue;
                // Bumping the player deals one damage and, since the player collides, also blocks
                // the step.
                if (tile == GameManager.Pc.Player) GameManager.Pc.Player.Health--;
                blocked = true;
            }
            if (blocked) return;

            // Draws the tile at next, clears the old cell, then updates Position so later
            // neighbour checks use the new cell.
            GameManager.MobsLayer.SetTile(next, this);
            GameManager.MobsLayer.SetTile(Position, null);
            Position = next;
        }
    }
}
