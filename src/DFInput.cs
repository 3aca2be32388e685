using UnityEngine;

public class DFTouch
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public int id;
	public TouchPhase phase;
	public Vector2 position;
}

/// <summary>
/// The device's touches on the canvas: top-left origin, scaled like the draws.
/// </summary>
public class DFInput
{
	public static int GetCount()
	{
		return Input.touchCount;
	}

	public static DFTouch GetTouch(int index)
	{
		Touch t = Input.GetTouch(index);
		DFTouch touch = new DFTouch();
		touch.id = t.fingerId;
		touch.phase = (DFTouch.TouchPhase)t.phase;
		touch.position = new Vector2(t.position.x / DFGUI.scale, (Screen.height - t.position.y) / DFGUI.scale);
		return touch;
	}
}
