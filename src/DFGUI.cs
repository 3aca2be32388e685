using UnityEngine;

/// <summary>
/// The canvas that DF elements are laid out on: a reference size scaled to the screen.
/// </summary>
public class DFGUI
{
	public enum LayOut
	{
		LeftTop,
		CenterTop,
		Center
	}
	public enum FixedType
	{
		Vertical
	}

	public static float scale = 1;
	public static Matrix4x4 mat = Matrix4x4.identity;

	/// <summary>
	/// Vertical keeps the reference height on screen; the canvas width follows the screen.
	/// </summary>
	public static void Init(Vector2 size, FixedType type)
	{
		scale = Screen.height / size.y;
		mat = Matrix4x4.Scale(new Vector3(scale, scale, 1));
	}

	public static Rect ToAbsolute(Rect rt)
	{
		return new Rect(rt.x / scale, rt.y / scale, rt.width / scale, rt.height / scale);
	}

	public static Rect ToReal(Rect rt)
	{
		return new Rect(rt.x * scale, rt.y * scale, rt.width * scale, rt.height * scale);
	}
}
