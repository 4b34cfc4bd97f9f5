/*
 * Up casts to 1 and Down to -1, and no member is zero.
 */
namespace Game.Movement.Api
{
    public enum MovementDirection 
    {
        Up = 1,
        Down = -1
    }
}
