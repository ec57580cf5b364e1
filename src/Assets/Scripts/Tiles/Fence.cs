/*
 * Wall variant that replaces the inherited environment with the Exterior sprite set.
 */
using Managers;
using Utils;

namespace Tiles
{
    public class Fence : Wall
    {
        public Fence()
        {
            Environment = EnvironmentManager.GetTileSet(Environments.Exterior);
        }
    }
}
