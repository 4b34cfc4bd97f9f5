using System.Collections.Generic;
using UnityEngine.Events;

namespace Core.DevPanel.Initialization
{
    /// <summary>
    /// The dev panel's named actions; adding a name again replaces its action.
    /// </summary>
    public static class DevActions
    {
        private static readonly Dictionary<string, UnityAction> actions = new Dictionary<string, UnityAction>();

        public static IEnumerable<string> Names => actions.Keys;

        public static void AddCustomAction(string name, UnityAction action, string category)
        {
            actions[name] = action;
        }

        public static void RemoveCustomAction(string name)
        {
            actions.Remove(name);
        }

        /// <summary>
        /// Returns false when no action has this name.
        /// </summary>
        public static bool Run(string name)
        {
            if (!actions.TryGetValue(name, out var action))
            {
                return false;
            }

            action();
            return true;
        }
    }
}
