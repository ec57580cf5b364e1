/*
 * Creates mobs of a requested type with a random sprite and places them on the mobs tilemap.
 * Create pairs each MobType with a concrete mob class and its Inspector-assigned sprite list.
 * Place moves a mob to a cell, then hooks the turn behaviour of the mobs on the active floor to
 * GameManager.Move, so they act each time that event fires.
 */
using System;
using System.Collections.Generic;
using Managers;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Mobs
{
    public class MobController : MonoBehaviour
    {
        public List<Sprite> WraithSprites;
        public List<Sprite> ShamblerSprites;
        public List<Sprite> InterredSprites;
        public List<Sprite> CreatureSprites;
        public List<Sprite> AbominationSprites;
        public List<Sprite> HorrorSprites;

        public BaseMob Create(MobType t)
        {
            BaseMob mob;
            switch (t)
            {
                case MobType.Wraith:
                    mob = ScriptableObject.CreateInstance<Wraith>();
                    // Random.Range(0, Count) yields 0 to Count-1, so each sprite list needs at
                    // least one entry or the indexer throws.
                    mob.sprite = WraithSprites[Random.Range(0, WraithSprites.Count)];
                    break;
                case MobType.Shambler:
                    mob = ScriptableObject.CreateInstance<Shambler>();
                    mob.sprite = ShamblerSprites[Random.Range(0, ShamblerSprites.Count)];
                    break;
                case MobType.Interred:
                    mob = ScriptableObject.CreateInstance<Interred>();
                    mob.sprite = InterredSprites[Random.Range(0, InterredSprites.Count)];
                    break;
                case MobType.Creature:
                    mob = ScriptableObject.CreateInstance<Creature>();
                    mob.sprite = CreatureSprites[Random.Range(0, CreatureSprites.Count)];
                    break;
                case MobType.Abomination:
                    mob = ScriptableObject.CreateInstance<Abomination>();
                    mob.sprite = AbominationSprites[Random.Range(0, AbominationSprites.Count)];
                    break;
                case MobType.Horror:
                    mob = ScriptableObject.CreateInstance<Horror>();
                    mob.sprite = HorrorSprites[Random.Range(0, HorrorSprites.Count)];
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(t), t, null);
            }
            return mob;
        }

        public void Place(Vector3Int v, BaseMob m)
        {
            // Clears the mob's previous cell first; a freshly created mob still has the default
            // Position (0,0,0), so that cell is the one cleared.
            GameManager.MobsLayer.SetTile(m.Position, null);
            GameManager.MobsLayer.SetTile(v, m);
            m.Position = v;

            // Every call resets Behavior to PathToPlayer and registers it for all mobs listed on
            // the active floor, not just m.
            foreach (var mob in CryptManager.ActiveCrypt.Floors[CryptManager.ActiveFloor].Mobs)
            {
                mob.SetBehavior();
                GameManager.Move.AddListener(mob.Behavior);
            }
        }
    }
}
