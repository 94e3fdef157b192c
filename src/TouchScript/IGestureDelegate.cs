using TouchScript.Gestures;

namespace TouchScript
{
    /// <summary>
    /// Protocol for a <see cref="Gesture"/> delegate.
    /// </summary>
    public interface IGestureDelegate
    {
        /// <summary>
        /// Called before <see cref="Gesture"/> will receive a touch.
        /// </summary>
        /// <param name="gesture"><see cref="Gesture"/> instance from which the tocuh will be received.</param>
        /// <param name="touch"><see cref="TouchPoint"/> which will be received.</param>
        /// <returns>True to allow the gesture to receive a touch; false to deny it.</returns>
        bool ShouldReceiveTouch(Gesture gesture, TouchPoint touch);

        /// <summary>
        /// Called before <see cref="Gesture"/> will change state from <c>Possible</c> to <c>Began</c>.
        /// </summary>
        /// <param name="gesture"><see cref="Gesture"/> which will change state.</param>
        /// <returns>True to allow the gesture to change state; false to prevent it.</returns>
        bool ShouldBegin(Gesture gesture);

        /// <summary>
        /// Called before <see cref="Gesture"/> will start recognizing simultaneously with another <see cref="Gesture"/>.
        /// </summary>
        /// <param name="first">First <see cref="Gesture"/>.</param>
        /// <param name="second">Second <see cref="Gesture"/>.</param>
        /// <returns>True to allow simultaneous recognition; false to prevent it.</returns>
        bool ShouldRecognizeSimultaneously(Gesture first, Gesture second);
    }
}
