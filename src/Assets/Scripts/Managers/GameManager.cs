/*
 * Scene bootstrap for play. It exposes the inspector tilemaps and sibling controllers through
 * static fields and sizes every tilemap to the grid. It then activates the chosen crypt and draws
 * its first floor. It also turns the Death event into a switch to the End scene after recording
 * where the player fell. Other classes reach the controllers through these statics, so they hold
 * values only after Start has run.
 */
using System;
using Dungeon;
using Mobs;
using Player;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using Utils;
using Random = UnityEngine.Random;

namespace Managers
{
    public class GameManager : MonoBehaviour
    {
        //Unity friendly
        public Tilemap Terrain, Characters, Mobs, Decoraction, Ui;

        //For ease of use
        public static Tilemap TerrainLayer, CharactersLayer, MobsLayer, DecorationLayer, UiLayer;
        /// <summary>
        /// Static, so they outlive scenes; DrawFloor clears Move's listeners on each floor change.
        /// </summary>
        public static readonly UnityEvent Death = new UnityEvent();
        public static readonly UnityEvent Move = new UnityEvent();
        public static PlayerController Pc;
        public static MobController Mc;
        public static CryptManager Cm;
        public static ViewManager Vm;
        public static Lexic.NameGenerator NameGenerator;
        /// <summary>
        /// Floors are built at this size and the layouts draw an 11 by 11 border, so the two must
        /// agree.
        /// </summary>
        public static Vector3Int GridSize = new Vector3Int(11, 11, 0);

        private void Awake()
        {
            TerrainLayer = Terrain;
            DecorationLayer = Decoraction;
            CharactersLayer = Characters;
            MobsLayer = Mobs;
            UiLayer = Ui;
            Death.AddListener(OnDeath);
        }

        private void Start()
        {
            //Setup Controllers
            Pc = GetComponent<PlayerController>();
            // Cached before ActivateCrypt, which needs Mc to create mobs and Vm to show the crypt
            // name.
            Mc = GetComponent<MobController>();
            Cm = GetComponent<CryptManager>();
            Vm = GetComponent<ViewManager>();
            NameGenerator = GetComponent<Lexic.NameGenerator>();
            //Setup Grid
            Terrain.origin = Map.O(0,0,0);
            Terrain.size = GridSize;
            
            Characters.origin = Map.O(0,0,0);
            Characters.size = GridSize;

            Decoraction.origin = Map.O(0,0,0);
            Decoraction.size = GridSize;

            Mobs.origin = Map.O(0,0,0);
            Mobs.size = GridSize;

            // The UI tilemap is a two-row strip starting at row 10.
            Ui.origin = Map.O(0, 10, 0);
            Ui.size = new Vector3Int(GridSize.x, 2, 0);

            // A null first choice means no choices have been generated yet, so Clear generates
            // them.
            if (Game.PersistentData.CryptChoices[0] == null)
            {
                Game.PersistentData.Clear();
            }

            //Create Crypt

            Cm.ActivateCrypt(Game.PersistentData.CryptChoice);
            
            // Must follow ActivateCrypt, because DrawFloor reads ActiveCrypt.Floors.
            Vm.DrawFloor();
            Pc.Place(Map.O(5,1,0));

        }

        private void OnDeath()
        {
            // Stores the crypt and floor names for the KillScreen text.
            Game.PersistentData.Interred = CryptManager.ActiveCrypt.Name;
            Game.PersistentData.Floor = CryptManager.ActiveCrypt.Floors[CryptManager.ActiveFloor].Name;
            SceneManager.LoadScene("End");
        }
    }
}
