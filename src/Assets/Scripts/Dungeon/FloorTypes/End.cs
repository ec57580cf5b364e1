/*
 * Final-floor layout: it turns the base '>' into wall, leaving no stairs down, and adds a switch,
 * a throne, an altar and urns.
 */
namespace Dungeon.FloorTypes
{
    public class End : BaseFloorType
    {
        public End(char[,] floorMap) : base(floorMap)
        {

            FloorMap[5, 10] = 'w';

            FloorMap[5, 9] = '/';
            FloorMap[5, 8] = 't';
            FloorMap[4, 6] = 'u';
            FloorMap[5, 6] = 'A';
            FloorMap[6, 6] = 'u';
        }
    }
}
