/*
 * Moves the main camera over the game table in response to TouchScript gestures. The gesture
 * handlers change only targetPosition, which is clamped between AppScript.posCamMin and
 * AppScript.posCamMax, and Update eases the camera toward it each frame. Every handler cancels its
 * gesture unless AppScript.appMode is Game. Start seeds targetPosition and subscribes the pinch
 * and tap handlers when those components are present.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Events;
using TouchScript;

public class Tapete : MonoBehaviour
{
	/// <summary>
	/// Scales the per-frame interpolation factor used in Update.
	/// </summary>
	public float Speed = 10f;
	public Vector3 startPosition;
	public Vector3 targetPosition;
	private float minPointsDistanceAnterior = 0f;
	/// <summary>
	/// Time of the previous ended tap, which is used to detect a second tap within 0.7 seconds.
	/// </summary>
	private float tiempoTapAnterior = 0f;

	void Start()
	{
		// Seeding both positions with the current camera position keeps Update from moving the
		// camera until a gesture sets a new target. If camGame is null, both keep their current
		// values.
		if(AppScript.camGame != null)
		{
			startPosition = targetPosition = AppScript.camGame.transform.localPosition;
		}
		if (GetComponent<PinchGesture>() != null)
		{
			GetComponent<PinchGesture>().StateChanged += HandlePinchStateChanged;
		}
		if (GetComponent<TapGesture>() != null)
		{
			GetComponent<TapGesture>().StateChanged += HandleTapStateChanged;
		}
	}

	void Update()
	{
		if (AppScript.appMode == AppMode.Game)
		{
			// With Speed 10 and a frame of 0.016 seconds, the factor is 0.16, so each frame the
			// camera covers 16% of the remaining gap. A factor of 1 or more makes Lerp land
			// exactly on the target.
			var step = Speed * Time.deltaTime;
			Camera.main.transform.localPosition = Vector3.Lerp(Camera.main.transform.localPosition, targetPosition, step);
		}
	}

	void HandlePanStateChanged(object sender, GestureStateChangeEventArgs e)
	{
		if (AppScript.appMode != AppMode.Game)
		{
			e.State = Gesture.GestureState.Cancelled;
		}
		else
		{
			switch (e.State)
			{
			case Gesture.GestureState.Began:
			case Gesture.GestureState.Changed:
				var p = sender as PanGesture;
				var vector = new Vector3(-Camera.main.transform.InverseTransformDirection(p.WorldDeltaPosition).x, -Camera.main.transform.InverseTransformDirection(p.WorldDeltaPosition).y, 0f);
				targetPosition += Camera.main.transform.TransformDirection(vector);
				if(targetPosition.x > AppScript.posCamMax.x)
				{
					targetPosition.x = AppScript.posCamMax.x;
				}
				if(targetPosition.x < AppScript.posCamMin.x)
				{
					targetPosition.x = AppScript.posCamMin.x;
				}
				if(targetPosition.z > AppScript.posCamMax.z)
				{
					targetPosition.z = AppScript.posCamMax.z;
				}
				if(targetPosition.z < AppScript.posCamMin.z)
				{
					targetPosition.z = AppScript.posCamMin.z;
				}
				break;
			}
		}
	}

	/// <summary>
	/// A double tap re-centres the camera on the tapped point of the table and steps the camera
	/// height through three levels.
	/// </summary>
	void HandleTapStateChanged(object sender, GestureStateChangeEventArgs e)
	{
		if (AppScript.appMode != AppMode.Game)
		{
			e.State = Gesture.GestureState.Cancelled;
		}
		else
		{
			if (e.State == Gesture.GestureState.Ended)
			{
				var tapGesture = sender as TapGesture;
				RaycastHit hit;
				// The time is compared with the previous ended tap, so a third quick tap also
				// counts as a double tap against the second.
				if(Time.time - tiempoTapAnterior < 0.7f)
				{
					tapGesture.GetTargetHitResult(out hit);
					targetPosition = new Vector3(hit.point.x, Camera.main.transform.position.y, hit.point.z);
					if(targetPosition.x > AppScript.posCamMax.x)
					{
						targetPosition.x = AppScript.posCamMax.x;
					}
					if(targetPosition.x < AppScript.posCamMin.x)
					{
						targetPosition.x = AppScript.posCamMin.x;
					}
					if(targetPosition.z > AppScript.posCamMax.z)
					{
						targetPosition.z = AppScript.posCamMax.z;
					}
					if(targetPosition.z < AppScript.posCamMin.z)
					{
						targetPosition.z = AppScript.posCamMin.z;
					}
					// The height is set after the clamping, so it can end 0.1 below posCamMin.y.
					// Once the camera settles there, it is no longer above posCamMin.y, and the
					// next double tap picks posCamMax.y. Settling at startPosition.y minus 0.1
					// likewise sends the next double tap to the middle branch, provided that
					// height is still above posCamMin.y.
					if(Camera.main.transform.position.y > startPosition.y)
					{
						targetPosition.y = startPosition.y - 0.1f;
					}
					else if(Camera.main.transform.position.y > AppScript.posCamMin.y)
					{
						targetPosition.y = AppScript.posCamMin.y - 0.1f;
					}
					else
					{
						targetPosition.y = AppScript.posCamMax.y;
					}
				}
				// This is updated on every ended tap, whether or not it completed a double tap.
				tiempoTapAnterior = Time.time;
			}
		}
	}

	void HandleScaleStateChanged(object sender, GestureStateChangeEventArgs e)
	{
		if (AppScript.appMode != AppMode.Game)
		{
			e.State = Gesture.GestureState.Cancelled;
		}
		else
		{
			var p = sender as ScaleGesture;
			switch (e.State)
			{
			case Gesture.GestureState.Began:
				break;
			case Gesture.GestureState.Changed:
				var minPointsDistance = new Vector2((p.PointPreviousScreenPosition(0).x - p.PointPreviousScreenPosition(1).x)-(p.PointScreenPosition(0).x - p.PointScreenPosition(1).x), (p.PointPreviousScreenPosition(0).y - p.PointPreviousScreenPosition(1).y)-(p.PointScreenPosition(0).y - p.PointScreenPosition(1).y));
				var vector = new Vector3(0f,0f,(Camera.main.transform.InverseTransformDirection(minPointsDistance).y + Camera.main.transform.InverseTransformDirection(minPointsDistance).x)*0.15f);
				targetPosition += Camera.main.transform.TransformDirection(vector);
				if(targetPosition.y > AppScript.posCamMax.y)
				{
					targetPosition.y = AppScript.posCamMax.y;
				}
				if(targetPosition.y < AppScript.posCamMin.y)
				{
					targetPosition.y = AppScript.posCamMin.y;
				}
				break;
			}
		}
	}

	/// <summary>
	/// A pinch either pans the view or zooms and pans together, depending on whether a pinch amount
	/// is present.
	/// </summary>
	void HandlePinchStateChanged(object sender, GestureStateChangeEventArgs e)
	{
		if (AppScript.appMode != AppMode.Game)
		{
			e.State = Gesture.GestureState.Cancelled;
		}
		else
		{
			switch (e.State)
			{
			case Gesture.GestureState.Began:
			case Gesture.GestureState.Changed:
				var p = sender as PinchGesture;
				// A zero Pinch means the fingers only moved together, so only x and z change.
				if(p.Pinch == Vector2.zero)
				{
					var vector = new Vector3(-Camera.main.transform.TransformDirection(p.WorldDeltaPosition).x, Camera.main.transform.TransformDirection(p.WorldDeltaPosition).y, 0f);
					targetPosition += Camera.main.transform.TransformDirection(vector);
					if(targetPosition.x > AppScript.posCamMax.x)
					{
						targetPosition.x = AppScript.posCamMax.x;
					}
					if(targetPosition.x < AppScript.posCamMin.x)
					{
						targetPosition.x = AppScript.posCamMin.x;
					}
					if(targetPosition.z > AppScript.posCamMax.z)
					{
						targetPosition.z = AppScript.posCamMax.z;
					}
					if(targetPosition.z < AppScript.posCamMin.z)
					{
						targetPosition.z = AppScript.posCamMin.z;
					}
				}
				else
				{
					// The zoom moves the target along the camera's local forward axis. For
					// example, a pinch that is (2, 3) in camera space moves it 5 × 0.15 = 0.75
					// units. Only the height is clamped before the pan step adds its own movement.
					var vectorZoom = new Vector3(0f,0f,(Camera.main.transform.InverseTransformDirection(p.Pinch).y + Camera.main.transform.InverseTransformDirection(p.Pinch).x)*0.15f);
					targetPosition += Camera.main.transform.TransformDirection(vectorZoom);
					if(targetPosition.y > AppScript.posCamMax.y)
					{
						targetPosition.y = AppScript.posCamMax.y;
					}
					if(targetPosition.y < AppScript.posCamMin.y)
					{
						targetPosition.y = AppScript.posCamMin.y;
					}
					var vector = new Vector3(-Camera.main.transform.TransformDirection(p.WorldDeltaPosition).x, Camera.main.transform.TransformDirection(p.WorldDeltaPosition).y, 0f);
					targetPosition += Camera.main.transform.TransformDirection(vector);
					if(targetPosition.x > AppScript.posCamMax.x)
					{
						targetPosition.x = AppScript.posCamMax.x;
					}
					if(targetPosition.x < AppScript.posCamMin.x)
					{
						targetPosition.x = AppScript.posCamMin.x;
					}
					if(targetPosition.z > AppScript.posCamMax.z)
					{
						targetPosition.z = AppScript.posCamMax.z;
					}
					if(targetPosition.z < AppScript.posCamMin.z)
					{
						targetPosition.z = AppScript.posCamMin.z;
					}
				}
				break;
			}
		}
	}
}
