/*
 * Six game states, with Intro as the zero default.
 */
namespace Game.Core.Managers
{
    public enum GameState
    {
        Intro, 
        Playing,
        Portal,
        Finished,
        Paused,
        Continue
    }
}
