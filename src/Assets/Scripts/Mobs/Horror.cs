/*
 * Mob variant with the base behaviour and a vision range of 5.
 */
namespace Mobs
{
    public class Horror : BaseMob
    {
        public Horror() : base(5){}
    }
}
