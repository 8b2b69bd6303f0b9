using UnityEngine;

/// <summary>
/// Turns a touch into left and right swipes for CarControlNew and SpiderManPlayerController. A
/// swipe is set in the Update of the frame the finger lifts and cleared in the next Update, so
/// every reader's Update sees it exactly once, whichever runs first.
/// </summary>
public class MobileInputScript : MonoBehaviour
{
	public static MobileInputScript instance;
	public bool SwipeLeft;
	public bool SwipeRight;

	/// <summary>
	/// Drags shorter than this many pixels sideways are taps, not swipes.
	/// </summary>
	const float deadZone = 50f;
	Vector3 startTouch;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		SwipeLeft = false;
		SwipeRight = false;
		if (Input.GetMouseButtonDown(0))
		{
			startTouch = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0))
		{
			Vector3 delta = Input.mousePosition - startTouch;
			// Only a drag that is mostly sideways counts.
			if (Mathf.Abs(delta.x) > deadZone && Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
			{
				SwipeLeft = delta.x < 0;
				SwipeRight = delta.x > 0;
			}
		}
	}
}
