/*
 * Inspector-filled sprite lists for one environment; Wall reads Fill and Horizontal, and Door
 * reads DoorOpen and DoorClosed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Tiles.Sets
{
    public class EnvironmentSet : MonoBehaviour
    {
        /// <summary>
        /// Header and Space attributes only group fields in the Inspector.
        /// </summary>
        [Header("Walls")] 
        public List<Sprite> Fill;
        public List<Sprite> Horizontal;
        public List<Sprite> Corner;
        public List<Sprite> Vertical;

        [Header("Doors")] 
        [Space(10f)]
        public Sprite DoorOpen;
        public Sprite DoorClosed;

        [Header("Decor")] 
        [Space(10f)] 
        public List<Sprite> Decoration;
    }
}
