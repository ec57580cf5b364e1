/*
 * Base tile class holding collision, height, an interaction Action and optional loot, which
 * LivingTile.Move collects in place of running the Action.
 */
using Dungeon;
using Managers;
using Tiles.Sets;
using UnityEngine.Tilemaps;
using Utils;

namespace Tiles
{
    public abstract class BaseTile : Tile
    {
        public bool Collides = true;
        public Height Height;
        public UnityEngine.Events.UnityAction Action;
        public Loot Loot;
        public bool OnlyLoot;
        public EnvironmentSet Environment;
        protected Environments _tileSet;

        protected BaseTile()
        {
        }

        public void GenerateLoot(int chance, int minValue, int maxValue = 0)
        {
            // A failed roll leaves any existing Loot untouched.
            if (!Chance.HasLoot(chance)) return;
            // A maxValue of 0 or less selects the single-value Loot constructor.
            Loot = maxValue > 0 ? new Loot(minValue,maxValue) : new Loot(minValue);
        }

        public void CollectLoot()
        {
            // Loot is cleared after Collect, so it can be taken only once.
            if (Loot == null) return;
            Loot.Collect();
            Loot = null;
        }

        public void TileSet(Environments e)
        {
            _tileSet = e;
        }
    }
}
