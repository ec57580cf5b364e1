/*
 * Middle-floor layout: four six-cell wall lines at second index 2, 4, 6 and 8, alternately shifted
 * by one cell.
 */
namespace Dungeon.FloorTypes
{
    public class WallRoom : BaseFloorType
    {

        public WallRoom(char[,] floorMap) : base(floorMap)
        {
            DrawLine(2, 8, 6, 'x', 'w');
            DrawLine(3, 6, 6, 'x', 'w');
            DrawLine(2, 4, 6, 'x', 'w');
            DrawLine(3, 2, 6, 'x', 'w');
        }
    }
}
