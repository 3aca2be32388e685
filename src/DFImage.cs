/*
 * An image element that calls its click function when a touch ends inside its drawn rect, and then
 * ends the touch pass for the whole tree.
 */
using UnityEngine;

/// <summary>
/// An image that is clicked when a touch ends inside it.
/// </summary>
public class DFImage : DFElement
{
	public DFImage(DFGUI.LayOut layout, Rect rect) : base(layout, rect)
	{
	}

	public DFImage(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function=null) : base(layout, rect, imageName, function)
	{
	}

	public DFImage(DFGUI.LayOut layout, Rect rect, Texture texture, delClicked function) : base(layout, rect)
	{
		this.texture = texture;
		this.function = function;
	}

	protected override bool UpdateMe()
	{
		for(int i=0;i<DFInput.GetCount();i++)
		{
			DFTouch touch = DFInput.GetTouch(i);
			// rtDraw and touch positions are both canvas units, because DFInput divides by
			// DFGUI.scale.
			if(touch.phase == DFTouch.TouchPhase.Ended && rtDraw.Contains(touch.position))
			{
				Clicked();
				return true;
			}
		}
		return false;
	}
}
