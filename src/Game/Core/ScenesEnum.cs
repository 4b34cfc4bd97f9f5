/*
 * Holds a single scene value, Gameplay, which is also its default.
 */
namespace Game.Core
{
    public enum ScenesEnum
    {
        Gameplay
    }
}
