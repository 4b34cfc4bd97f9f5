/*
 * A GameObjectView for the high score with no behaviour of its own.
 */
using Shared.WindowSystem.Views;

namespace Game.Score.Implementation
{
    public class HighscoreWidget : GameObjectView
    {
    }
}
