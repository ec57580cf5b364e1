/*
 * Mob variant with the base behaviour and a vision range of 5.
 */
namespace Mobs
{
    public class Creature : BaseMob
    {
        public Creature() : base(5){}
    }
}
