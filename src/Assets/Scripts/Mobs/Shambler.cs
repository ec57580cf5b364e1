/*
 * Mob variant that chases only when the player is within two steps.
 */
namespace Mobs
{
    public class Shambler : BaseMob
    {
        public Shambler() : base(2){}
    }
}
