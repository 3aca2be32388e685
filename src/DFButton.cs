/*
 * An image button driven by touches: each update scans active touches over its draw rectangle and
 * fires Clicked on press, on release, or on a press followed by a release, as chosen by Phase.
 */
using UnityEngine;

public class DFButton : DFImage
{
	public enum Phase
	{
		Down,
		Up,
		Click
	}
	protected Phase phase;
	public DFButton(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function=null, Phase phase=Phase.Click)
					:base(layout, rect, imageName, function)
	{
		this.phase = phase;
	}

	protected override bool UpdateMe()
	{
		
		for(int i=0;i<DFInput.GetCount();i++)
		{
			DFTouch touch = DFInput.GetTouch(i);

			if(rtDraw.Contains(touch.position) == true)
			{
				if(touch.phase == DFTouch.TouchPhase.Began)
				{
					bMouseDown = true;
					if(phase == Phase.Down)
					{
						Clicked();
					}
				}
				
				if(touch.phase == DFTouch.TouchPhase.Ended)
				{
					if(phase == Phase.Up)
					{
						Clicked();
					}else if(phase == Phase.Click && bMouseDown == true)
					{
						Clicked();
					}
					bMouseDown = false;
					// A release inside the rectangle reports the input as handled and ends the
					// scan.
					return true;
				}
			}
		}
		return false;
	}
}
