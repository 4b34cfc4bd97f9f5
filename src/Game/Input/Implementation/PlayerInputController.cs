/*
 * Turns mouse-button or touch drags into a play-area Position that a mover reads each frame.
 * Update polls button 0: a press records the screen point and the current Position, and while held
 * the screen delta is turned into inches, scaled and added to that start, then clamped to the
 * track boundary. State changes fire OnStateChanged and tween a vertical offset between the
 * unpressed and pressed values, which feeds the base y of every Position. Losing focus or pausing
 * ends the press, and the Simulate methods drive the same handlers as real input.
 */
using Game.Core;
using Game.Input.Api;
using Game.Track.Api;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Game.Input.Implementation
{
    public class PlayerInputController : MonoBehaviour, ITouchInput
    {
        [SerializeField]
        private PlayerInputConfig inputConfig;

        /// <summary>
        /// Starts unpressed; the setter only reacts to a real change, so repeated end events
        /// neither refire the callback nor restart the offset tween.
        /// </summary>
        private TouchState state = TouchState.Notpressed;
        private float touchOffset;

        private Vector2 startPosition;
        private Vector2 startScreenPosition;
        private Vector2 lastScreenPosition;
        private Tween offsetTween;

        public UnityAction<TouchState> OnStateChanged { get; set; }

        public TouchState State
        {
            get => state;

            private set
            {
                if (state != value)
                {
                    state = value;
                    OnStateChanged?.Invoke(value);

                    // Tweened rather than set, so the object glides between the pressed and
                    // unpressed heights over yOffsetDuration.
                    UpdateYOffset(false);
                }
            }
        }

        public Vector2 Position { get; private set; }
        public bool IsEnabled { get; set; } = true;

        public void SimulateTouchEvent(Vector2 position) => OnTouch(position);
        public void SimulateTouchUpEvent() => OnTouchEnd();
        public void SimulateTouchStartEvent(Vector2 position) => OnTouchStart(position);

        private void Start()
        {
            // Tells listeners the initial state, since the setter never fires for the starting
            // value.
            OnStateChanged?.Invoke(State);
            // Immediate so the first frames already use the resting offset instead of tweening up
            // from zero.
            UpdateYOffset(true);
        }

        private void Update()
        {
            if (UnityEngine.Input.GetMouseButtonDown(0))
            {
                OnTouchStart(UnityEngine.Input.mousePosition);
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0))
            {
                OnTouchEnd();
            }

            if (UnityEngine.Input.GetMouseButton(0))
            {
                // Pixel delta from the press point, so the drag is relative rather than jumping to
                // the finger.
                Vector2 position = (Vector2)UnityEngine.Input.mousePosition - startScreenPosition;
                // Pixels become inches through Screen.dpi, with 160 used when the platform reports
                // no dpi. Example: a 160 px drag at 320 dpi is 0.5 in, times movementPerInch 5
                // gives 2.5 units, then times the sensitivity setting.
                OnTouch(position / (Screen.dpi > 0f ? Screen.dpi : 160f) * inputConfig.movementPerInch * global::Core.Application.App.PlayerProfile.SettingsData.InputSensitivity);
            }
            else
            {
                // Recomputed even with no drag, so the offset tween keeps moving y after release
                // while x stays at the last drag value.
                UpdatePosition(lastScreenPosition);
            }
        }

        private void OnTouchStart(Vector2 position)
        {
            startScreenPosition = position;
            // The drag is added to the Position held at press time, so each new press continues
            // from where the last one left off.
            startPosition = Position;
            State = TouchState.Pressed;
        }

        private void OnTouch(Vector2 position)
        {
            lastScreenPosition = position;
            UpdatePosition(lastScreenPosition);
        }

        private void OnTouchEnd() => State = TouchState.Notpressed;

        private void UpdatePosition(Vector2 newPosition)
        {
            Boundary boundary = GameplayCore.Track.GetBoundary();

            // y starts at the track bottom plus the current offset; it is replaced only when
            // vertical movement is allowed.
            var updatedPosition = GetStartPosition();
            updatedPosition.x = Mathf.Clamp(startPosition.x + newPosition.x, boundary.left, boundary.right);

            if (inputConfig.allowVerticalMovement)
            {
                // In this mode y comes from the press-time Position, which already included the
                // offset at that moment, so later offset changes don't affect y during the drag.
                updatedPosition.y = Mathf.Clamp(startPosition.y + newPosition.y, boundary.bottom, boundary.top);
            }

            Position = updatedPosition;
        }

        private Vector3 GetStartPosition()
        {
            Vector3 position = Vector3.zero;
            position.y = GameplayCore.Track.GetBoundary().bottom + touchOffset;
            return position;
        }

        private void UpdateYOffset(bool immediate)
        {
            var newOffset = state == TouchState.Notpressed ? inputConfig.yOffsetNotPressed : inputConfig.yOffsetPressed;
            // Stops any running offset tween so two tweens never write touchOffset at the same
            // time.
            offsetTween?.Kill();

            if (immediate)
            {
                touchOffset = newOffset;
            }
            else
            {
                offsetTween = DOTween.To(() => touchOffset, x => touchOffset = x, newOffset, inputConfig.yOffsetDuration);
            }
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            if (!hasFocus)
            {
                // Ends the press when focus is lost, because the button-up event may never arrive.
                OnTouchEnd();
            }
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                // Same for pausing: without it the state could stay Pressed after resume.
                OnTouchEnd();
            }
        }
    }
}
