/*
 * The six kinds of mob the game tells apart.
 */
namespace Mobs
{
	public enum MobType
	{
		Wraith,
		Shambler,
		Creature,
		Abomination,
		Horror,
		Interred
	}
}
