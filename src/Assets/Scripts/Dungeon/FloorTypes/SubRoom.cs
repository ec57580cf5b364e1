/*
 * Middle-floor layout: a walled box spanning [2..8, 3..8] with doors top and bottom, holding two
 * coffin columns.
 */
namespace Dungeon.FloorTypes
{
    public class SubRoom : BaseFloorType
    {
        public SubRoom(char[,] floorMap) : base(floorMap)
        {
            DrawRect(2, 3, 7, 6, 'w');

            FloorMap[5, 8] = 'D';
            FloorMap[5, 3] = 'D';

            DrawLine(3, 4, 4, 'y', 'c');
            DrawLine(7, 4, 4, 'y', 'c');
        }
    }
}
