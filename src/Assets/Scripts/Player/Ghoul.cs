/*
 * Player character tile with health and fear each clamped to 0..2; its Moves table maps each
 * direction to a one-cell LivingTile.Move.
 */
using System;
using System.Collections.Generic;
using Managers;
using Tiles;
using UnityEngine;
using Utils;
using Directions = Utils.Directions;

namespace Player
{
    public class Ghoul : LivingTile
    {
        [SerializeField] private int _health = 2;
        [SerializeField] private int _fear = 2;
        public int Health
        {
            get => _health;
            set
            {
                // In godmode every assignment is ignored, healing included.
                if (GameManager.Pc.Godmode) return;
                if (value < _health) GameManager.Vm.AddLog("Damn!");
                // The log fires before clamping, so lowering from 0 still logs; e.g. Health-- at 2
                // logs and stores 1, and every assignment that lands on 0 invokes Death, repeats
                // included.
                _health = Math.Min(2, Math.Max(0, value));
                if (_health == 0) GameManager.Death.Invoke();
            }
        }
        public int Fear
        {
            get => _fear;
            set => _fear = Math.Min(2, Math.Max(0, value));
        }
        public Dictionary<Directions, UnityEngine.Events.UnityAction> Moves;

        public Ghoul()
        {
            Height = Height.Mid;

            Moves = new Dictionary<Directions, UnityEngine.Events.UnityAction>
            {
                { Directions.U, () => Move(y: 1) },
                { Directions.D, () => Move(y: -1) },
                { Directions.L, () => Move(-1) },
                { Directions.R, () => Move(1) }
            };
        }
    }
}
