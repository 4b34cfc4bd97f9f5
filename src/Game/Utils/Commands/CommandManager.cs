/*
 * Runs commands at once; Fire<T> builds a new T through its parameterless constructor and executes
 * it.
 */
namespace Game.Utils.Commands
{
    public static class CommandManager
    {
        public static void Fire<T>() where T : ICommand, new()
        {
            new T().Execute();
        }

        public static void Fire(ICommand command)
        {
            command.Execute();
        }
    }
}
