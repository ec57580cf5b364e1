/*
 * Middle-floor layout: two columns of four pillars at first index 3 and 7, with a headstone and a
 * coffin between them.
 */
namespace Dungeon.FloorTypes
{
    public class PillarRoom : BaseFloorType
    {
        public PillarRoom(char[,] floorMap) : base(floorMap)
        {
            FloorMap[3, 8] = 'p';
            FloorMap[3, 6] = 'p';
            FloorMap[3, 4] = 'p';
            FloorMap[3, 2] = 'p';

            FloorMap[5, 6] = 'h';
            FloorMap[5, 5] = 'c';

            FloorMap[7, 8] = 'p';
            FloorMap[7, 6] = 'p';
            FloorMap[7, 4] = 'p';
            FloorMap[7, 2] = 'p';
        }
    }
}
