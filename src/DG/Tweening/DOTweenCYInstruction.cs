using UnityEngine;
using DG.Tweening;

namespace DG.Tweening
{
    /// <summary>
    /// Coroutine instructions for DOTween animations.<br />
    /// Usage example:<br />
    /// <code>
    /// … // Somewhere inside a Coroutine
    /// yield return transform.DOMoveX(45, 1).WaitForCompletion();
    /// Debug.Log("Tween complete");
    /// </code>
    /// </summary>
    public static class DOTweenCYInstruction
    {
        /// <summary>
        /// While used as yield inside a coroutine stops execution until the tween has finished
        /// </summary>
        public class WaitForCompletion : CustomYieldInstruction
        {
            /// <summary>
            /// The tween must not be null, because keepWaiting reads it every frame.
            /// </summary>
            readonly Tween t;

            /// <inheritdoc />
            public override bool keepWaiting
            {
                // A killed tween is no longer active, so the wait also ends on kill and never
                // blocks forever.
                get { return t.active && !t.IsComplete(); }
            }

            /// <summary/>
            public WaitForCompletion(Tween tween)
            {
                t = tween;
            }
        }

        /// <summary>
        /// While used as yield inside a coroutine stops execution until the tween has been rewinded
        /// (in case of a yoyo, stops at the end of the first cycle and waits for the rewind)
        /// </summary>
        public class WaitForRewind : CustomYieldInstruction
        {
            readonly Tween t;

            /// <inheritdoc />
            public override bool keepWaiting
            {
                // Waits until the tween has played and its position, scaled by loops done plus
                // one, is back to zero. For example, a yoyo rewound to 0 after one loop gives 0 ×
                // 2 = 0.
                get { return t.active && (!t.playedOnce || t.position * (t.CompletedLoops() + 1) > 0); }
            }

            /// <summary/>
            public WaitForRewind(Tween tween)
            {
                t = tween;
            }
        }

        /// <summary>
        /// While used as yield inside a coroutine stops execution until the tween has been killed
        /// </summary>
        public class WaitForKill : CustomYieldInstruction
        {
            readonly Tween t;

            /// <inheritdoc />
            public override bool keepWaiting
            {
                get { return t.active; }
            }

            /// <summary/>
            public WaitForKill(Tween tween)
            {
                t = tween;
            }
        }

        /// <summary>
        /// While used as yield inside a coroutine stops execution until the tween has determinate loops have passed
        /// </summary>
        public class WaitForElapsedLoops : CustomYieldInstruction
        {
            readonly Tween t;

            readonly int elapsedLoops;

            /// <inheritdoc />
            public override bool keepWaiting
            {
                // For example, with elapsedLoops 3 it waits until CompletedLoops reaches 3. A
                // value of 0 or less returns at once.
                get { return t.active && t.CompletedLoops() < elapsedLoops; }
            }

            /// <summary/>
            public WaitForElapsedLoops(Tween tween, int elapsedLoops)
            {
                t = tween;
                this.elapsedLoops = elapsedLoops;
            }
        }

        /// <summary>
        /// While used as yield inside a coroutine stops execution until the tween's animation is at a certain position
        /// </summary>
        public class WaitForPosition : CustomYieldInstruction
        {
            readonly Tween t;
            readonly float position;

            /// <inheritdoc />
            public override bool keepWaiting
            {
                // Position is multiplied by loops done plus one. For example, 0.5 in the second
                // loop reads as 1.0, so the target can lie beyond one loop.
                get { return t.active && t.position * (t.CompletedLoops() + 1) < position; }
            }

            /// <summary/>
            public WaitForPosition(Tween tween, float position)
            {
                t = tween;
                this.position = position;
            }
        }

        /// <summary>
        /// While used as yield inside a coroutine stops execution until the tween is started 
        /// (meaning until it completes its first delay - if any - and eventual onStart delegates have been called)
        /// </summary>
        public class WaitForStart : CustomYieldInstruction
        {
            readonly Tween t;

            /// <inheritdoc />
            public override bool keepWaiting
            {
                // playedOnce turns true only after any first delay and the onStart callbacks.
                get { return t.active && !t.playedOnce; }
            }

            /// <summary/>
            public WaitForStart(Tween tween)
            {
                t = tween;
            }
        }
    }
}
