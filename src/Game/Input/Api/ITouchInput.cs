/*
 * Declares a touch source with an enable flag, a settable state-change callback, the current
 * two-value state and a position.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Game.Input.Api
{
    public interface ITouchInput
    {
        bool IsEnabled { get; set; }
        UnityAction<TouchState> OnStateChanged { get; set; }
        TouchState State { get; }
        Vector2 Position { get; }
    }

    public enum TouchState
    {
        Pressed,
        Notpressed,
    }
}
