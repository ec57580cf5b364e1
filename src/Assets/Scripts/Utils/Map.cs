/*
 * Shifts coordinates by (-6, -7); for example, O(6, 7) gives (0, 0, 0).
 */
using UnityEngine;
using UnityEngine.Tilemaps;
namespace Utils
{
	public static class Map
	{
		public static Vector3Int O(int x = 0, int y = 0, int z = 0)
		{
			return new Vector3Int( x - 6, y - 7, z);
		}
	}
}
