// Stand-in for TouchScript, the gesture library the table's camera control uses: gestures with
// their states and state-change events, with only the members the game's scripts call. Tap and
// Pinch are how a host delivers a touch. Not TouchScript itself; see README.
using System;
using TouchScript.Events;
using UnityEngine;

namespace TouchScript
{
	public class TouchPoint
	{
	}
}

namespace TouchScript.Events
{
	/// <summary>A handler may set State (to Cancelled) to change the gesture's state.</summary>
	public class GestureStateChangeEventArgs : EventArgs
	{
		public Gestures.Gesture.GestureState State { get; set; }

		public GestureStateChangeEventArgs(Gestures.Gesture.GestureState state)
		{
			State = state;
		}
	}
}

namespace TouchScript.Gestures
{
	public abstract class Gesture : MonoBehaviour
	{
		public enum GestureState
		{
			Possible,
			Began,
			Changed,
			Ended,
			Cancelled,
			Failed
		}

		public event EventHandler<GestureStateChangeEventArgs> StateChanged;

		public GestureState State { get; private set; }

		/// <summary>Moves to the state and tells the handlers; what a handler leaves in the event stays.</summary>
		protected void SetState(GestureState state)
		{
			GestureStateChangeEventArgs e = new GestureStateChangeEventArgs(state);
			State = state;
			if (StateChanged != null) StateChanged(this, e);
			State = e.State;
		}
	}

	public class TapGesture : Gesture
	{
		Vector3 punto;

		public bool GetTargetHitResult(out RaycastHit hit)
		{
			hit = new RaycastHit { point = punto };
			return true;
		}

		/// <summary>A tap that hits the object at a world point.</summary>
		public void Tap(Vector3 worldPoint)
		{
			punto = worldPoint;
			SetState(GestureState.Ended);
			SetState(GestureState.Possible);
		}
	}

	public class PinchGesture : Gesture
	{
		/// <summary>How far the two touches moved apart, on the screen.</summary>
		public Vector2 Pinch { get; private set; }
		/// <summary>How far the touches' centre moved, in the world.</summary>
		public Vector3 WorldDeltaPosition { get; private set; }

		/// <summary>A two-finger touch that pinches and moves by the given amounts, then lifts.</summary>
		public void Move(Vector2 pinch, Vector3 worldDelta)
		{
			Pinch = pinch;
			WorldDeltaPosition = worldDelta;
			SetState(GestureState.Began);
			Pinch = Vector2.zero;
			WorldDeltaPosition = Vector3.zero;
			if (State != GestureState.Cancelled) SetState(GestureState.Ended);
			SetState(GestureState.Possible);
		}
	}

	public class PanGesture : Gesture
	{
		public Vector3 WorldDeltaPosition { get; private set; }
	}

	public class ScaleGesture : Gesture
	{
		readonly Vector2[] actuales = new Vector2[2];
		readonly Vector2[] previos = new Vector2[2];

		public Vector2 PointScreenPosition(int index) { return actuales[index]; }
		public Vector2 PointPreviousScreenPosition(int index) { return previos[index]; }
	}
}
