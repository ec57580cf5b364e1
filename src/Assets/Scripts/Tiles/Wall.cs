/*
 * Wall tile that picks its sprite from the neighbouring walls each time the tilemap asks for tile
 * data. UpdateTile first calls GetNeighbors. That call fills the shared _neighbors map with which
 * of the eight surrounding cells hold a Wall or a subclass such as Fence. UpdateTile then chooses
 * a Fill or a Horizontal sprite from Environment.
 */
using System;
using System.Collections.Generic;
using Managers;
using UnityEngine;
using UnityEngine.Tilemaps;
using Utils;
using Random = UnityEngine.Random;

namespace Tiles
{
    public class Wall : BaseTile
    {
        /// <summary>
        /// Rebuilt on every GetNeighbors call, so it must be filled before UpdateTile reads it.
        /// </summary>
        private Dictionary<string, bool> _neighbors;

        public Wall()
        {
            // Resolved once at construction; Fence overwrites it afterwards with the Exterior set.
            Environment = EnvironmentManager.GetTileSet(_tileSet);
            Height = Height.High;
        }

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            UpdateTile(position, tilemap, ref tileData);
        }


        private void UpdateTile(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            GetNeighbors(position, tilemap);
            tileData.transform = Matrix4x4.identity;

            // A wall with walls directly above and below, e.g. at (4,5) and (4,3) for a wall at
            // (4,4), gets Fill; any other arrangement gets Horizontal.
            if (_neighbors["T"] && _neighbors["B"])
                tileData.sprite = Environment.Fill[Random.Range(0, Environment.Fill.Count)];
            else
                tileData.sprite = Environment.Horizontal[Random.Range(0, Environment.Horizontal.Count)];
            tileData.colliderType = ColliderType.Sprite;
            tileData.flags = TileFlags.LockColor;
        }

        private void GetNeighbors(Vector3Int position, ITilemap tilemap)
        {
            _neighbors = new Dictionary<string, bool>
            {
                { "TL", tilemap.GetTile(position + new Vector3Int(-1, 1, 0)) is Wall },
                { "T", tilemap.GetTile(position + new Vector3Int(0, 1, 0)) is Wall },
                { "TR", tilemap.GetTile(position + new Vector3Int(1, 1, 0)) is Wall },
                { "L", tilemap.GetTile(position + new Vector3Int(-1, 0, 0)) is Wall },
                { "R", tilemap.GetTile(position + new Vector3Int(1, 0, 0)) is Wall },
                { "BL", tilemap.GetTile(position + new Vector3Int(-1, -1, 0)) is Wall },
                { "B", tilemap.GetTile(position + new Vector3Int(0, -1, 0)) is Wall },
                { "BR", tilemap.GetTile(position + new Vector3Int(1, -1, 0)) is Wall }
            };
        }
    }
}
