/*
 * Two teams, Friend and Enemy, with Friend as the zero default.
 */
namespace Game.Agents
{
    public enum Team
    {
        Friend,
        Enemy
    }
}
