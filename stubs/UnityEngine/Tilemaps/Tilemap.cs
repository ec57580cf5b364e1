// Stand-in for Unity's tilemaps: tiles by cell, each asked for its TileData when set or refreshed, as the renderer does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Tilemaps
{
    public enum TileFlags
    {
        LockColor
    }

    public struct TileData
    {
        public Sprite sprite;
        public Matrix4x4 transform;
        public Tile.ColliderType colliderType;
        public TileFlags flags;
    }

    public interface ITilemap
    {
        TileBase GetTile(Vector3Int position);
    }

    public abstract class TileBase : ScriptableObject
    {
        public virtual void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
        }
    }

    public class Tile : TileBase
    {
        public enum ColliderType
        {
            Sprite
        }

        public Sprite sprite;

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            tileData.sprite = sprite;
        }
    }

    public class Tilemap : Component, ITilemap
    {
        public Vector3Int origin;
        public Vector3Int size;
        private readonly Dictionary<Vector3Int, TileBase> _tiles = new Dictionary<Vector3Int, TileBase>();
        private readonly Dictionary<Vector3Int, TileData> _data = new Dictionary<Vector3Int, TileData>();

        public TileBase GetTile(Vector3Int position)
        {
            return _tiles.GetValueOrDefault(position);
        }

        public Sprite GetSprite(Vector3Int position)
        {
            return _data.GetValueOrDefault(position).sprite;
        }

        public void SetTile(Vector3Int position, TileBase tile)
        {
            _tiles.Remove(position);
            _data.Remove(position);
            if (tile == null) return;
            _tiles[position] = tile;
            RefreshTile(position);
        }

        public void RefreshTile(Vector3Int position)
        {
            if (!_tiles.TryGetValue(position, out var tile)) return;
            var data = new TileData();
            tile.GetTileData(position, this, ref data);
            _data[position] = data;
        }

        public void RefreshAllTiles()
        {
            foreach (var position in _tiles.Keys.ToList()) RefreshTile(position);
        }

        public Vector3 CellToWorld(Vector3Int cellPosition)
        {
            // Cell coordinates come back unchanged here, while Unity applies the grid's cell size
            // and transform.
            return new Vector3(cellPosition.x, cellPosition.y, cellPosition.z);
        }
    }
}
