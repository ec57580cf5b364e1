/*
 * Base for floor layouts: it writes an 11 by 11 wall border and both stair markers into a shared
 * character grid, and gives subclasses helpers to draw their features.
 */
namespace Dungeon.FloorTypes
{
    public class BaseFloorType
    {
        public readonly char[,] FloorMap;
        protected BaseFloorType(char[,] floorMap)
        {
            // Keeps the caller's array, so every write lands in the Floor's own grid; the grid
            // must be at least 11 by 11 or writes throw IndexOutOfRangeException.
            FloorMap = floorMap;
            DrawRect(0,0,11,11,'w');
            FloorMap[5, 10] = '>';
            FloorMap[5, 0] = '<';
        }

        /// <summary>
        /// Outline only: a cell is written when it is on the first or last column or row, e.g. (0,
        /// 0, 11, 11) covers indices 0 and 10.
        /// </summary>
        public void DrawRect(int x, int y, int w, int h, char c)
        {
            for (var i = 0; i < w; i++)
            {
                for (var j = 0; j < h; j++)
                {
                    if (i != 0 && i != w - 1 && j != 0 && j != h - 1) continue;
                    FloorMap[x + i, y + j] = c;
                }
            }
        }
        public void DrawFilledRect(int x, int y, int w, int h, char c)
        {
            for (var i = 0; i < w; i++)
            {
                for (var j = 0; j < h; j++)
                {
                    FloorMap[x + i, y + j] = c;
                }
            }
        }

        /// <summary>
        /// 'x' steps along the first index and 'y' along the second; any other direction draws
        /// nothing.
        /// </summary>
        public void DrawLine(int x, int y, int l, char direction, char c)
        {
            if(direction.Equals('x'))
            {
                for (var i = 0; i < l; i++)
                {
                    FloorMap[x + i, y] = c;
                }
            }
            else if (direction.Equals('y'))
            {
                for (var j = 0; j < l; j++)
                {
                    FloorMap[x, y + j] = c;
                }
            }
        }
    }
}
