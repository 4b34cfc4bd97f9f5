/*
 * Marker interface with no members.
 */
namespace Game.TimeCounting.Api
{
    public interface ITimeCounter
    {
    }
}
