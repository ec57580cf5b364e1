/*
 * First-floor layout: a wall row at second index 7, broken by two 'D' doors, separates the stairs
 * down at [5, 10] from the lower area holding the altar and four coffins.
 */
namespace Dungeon.FloorTypes
{
    public class Entrance : BaseFloorType
    {
        public Entrance(char[,] floorMap) : base(floorMap)
        {
            FloorMap[4, 9] = 'w';
            FloorMap[5, 10] = '>';
            FloorMap[6, 9] = 'w';

            FloorMap[4, 7] = 'w';
            FloorMap[5, 7] = 'w';
            FloorMap[5, 6] = 'A';
            FloorMap[6, 7] = 'w';

            FloorMap[1, 7] = 'w';
            FloorMap[2, 7] = 'w';
            FloorMap[3, 7] = 'D';
            FloorMap[9, 7] = 'w';
            FloorMap[8, 7] = 'w';
            FloorMap[7, 7] = 'D';

            FloorMap[3, 5] = 'c';
            FloorMap[7, 5] = 'c';

            FloorMap[3, 3] = 'c';
            FloorMap[7, 3] = 'c';

            // Replaces the base '<', so this floor has no stairs up.
            FloorMap[5, 0] = 'd';
        }
    }
}
