/*
 * Mob variant with the base behaviour and a vision range of 5.
 */
namespace Mobs
{
    public class Wraith: BaseMob
    {
        public Wraith() : base(5){}
    }
}
