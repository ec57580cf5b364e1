/*
 * Tracks the crypt in play and which of its floors is shown, both as static state; a floor change
 * moves the player and redraws through ViewManager.
 */
using System;
using Dungeon;
using UnityEngine;
using Utils;

namespace Managers
{
    public class CryptManager : MonoBehaviour
    {
        public static Crypt ActiveCrypt;
        public static int ActiveFloor;

        public void ActivateCrypt(int choice)
        {
            // Floors and tiles are built only now, from the difficulty chosen when the crypt was
            // generated.
            ActiveCrypt = Game.PersistentData.CryptChoices[choice];
            ActiveCrypt.MakeFloors().BuildCrypt();
            GameManager.Vm.CryptName.text = ActiveCrypt.Name;
        }



        public static void Ascend()
        {
            // Floor 0 and the last floor are hard stops; Descend from floor 1 of 3 goes to floor 2
            // and puts the player at (5, 1).
            if (ActiveFloor == 0) return;
            ActiveFloor = Math.Max(0, ActiveFloor - 1);
            GameManager.Pc.Place(Map.O(5, 9, 0));
            GameManager.Vm.DrawFloor();
        }

        public static void Descend()
        {
            if (ActiveFloor == ActiveCrypt.Floors.Count -1) return;
            ActiveFloor = Math.Min(ActiveCrypt.Floors.Count - 1, ActiveFloor + 1);
            GameManager.Pc.Place(Map.O(5, 1, 0));
            GameManager.Vm.DrawFloor();

        }
    }
}
