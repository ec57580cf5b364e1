/*
 * A mob kind that passes 5 to the BaseMob constructor.
 */
namespace Mobs
{
    public class Abomination : BaseMob
    {
        public Abomination() : base(5)
        {
        }
    }
}
