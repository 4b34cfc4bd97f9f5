/*
 * A one-method contract that turns shooting on or off with a bool.
 */
namespace Game.ObjectManagement.Api
{
    public interface IShootingEnabler
    {
        void EnableShooting(bool isEnabled);
    }
}
