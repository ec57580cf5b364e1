/*
 * Unity component that creates the player tile on Awake and places it on the characters tilemap.
 */
using Managers;
using UnityEngine;

namespace Player
{
    public class PlayerController : MonoBehaviour
    {
        public bool Godmode = false;

        public Sprite PlayerSprite;
        public Sprite[] HpSprites;
        public Sprite[] FearSprites;

        public Ghoul Player;
        private void Awake()
        {
            Player = ScriptableObject.CreateInstance<Ghoul>();
            Player.sprite = PlayerSprite;
        }

        public void Place(Vector3Int v)
        {
            // Clears the old cell before drawing at v, then records v so the next Place and Move
            // start from the right cell.
            GameManager.CharactersLayer.SetTile(Player.Position, null);
            GameManager.CharactersLayer.SetTile(v, Player);
            Player.Position = v;
        }
    }
}
