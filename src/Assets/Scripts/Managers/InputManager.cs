/*
 * Turns arrow keys and four-way swipes into the player's move actions, and maps the minus and
 * equals keys to a health change.
 */
using Player;
using UnityEngine;
using Utils;

namespace Managers
{
    public class InputManager : MonoBehaviour
    {
        public PlayerController Pc;


        private void Update()
        {
            // Several arrows pressed in one frame all fire, in the order up, down, right, left.
            if (!Input.anyKeyDown) return;
            if (Input.GetKeyDown(KeyCode.UpArrow))     Pc.Player.Moves[Directions.U].Invoke();
            if (Input.GetKeyDown(KeyCode.DownArrow))   Pc.Player.Moves[Directions.D].Invoke();
            if (Input.GetKeyDown(KeyCode.RightArrow))  Pc.Player.Moves[Directions.R].Invoke();
            if (Input.GetKeyDown(KeyCode.LeftArrow))   Pc.Player.Moves[Directions.L].Invoke();

            // ViewManager indexes HpSprites with Health every frame, so the value has to stay
            // inside that array.
            if (Input.GetKeyDown(KeyCode.Minus)) Pc.Player.Health--;
            if(Input.GetKeyDown(KeyCode.Equals)) Pc.Player.Health++;
        }
        
        private void Start()
        {
            // Registered once in Start; each swipe invokes the same move action as its arrow key.
            SimpleGesture.On4AxisFlickSwipeUp(() => Pc.Player.Moves[Directions.U].Invoke());
            
            SimpleGesture.On4AxisFlickSwipeDown(() => Pc.Player.Moves[Directions.D].Invoke());
            
            SimpleGesture.On4AxisFlickSwipeLeft(() => Pc.Player.Moves[Directions.L].Invoke());
            
            SimpleGesture.On4AxisFlickSwipeRight(() => Pc.Player.Moves[Directions.R].Invoke());
        }
    }
}
