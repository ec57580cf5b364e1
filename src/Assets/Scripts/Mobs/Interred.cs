/*
 * Mob variant that chases only when the player is within three steps.
 */
namespace Mobs
{
    public class Interred  : BaseMob
    {
        public Interred() : base(3){}
    }
}
