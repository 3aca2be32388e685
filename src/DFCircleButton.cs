/*
 * A rotary dial: a touch beginning inside the circle of the given radius is tracked by id, its
 * drags turn the texture by the swept angle, and its release fires the up callback. With no touch
 * held, the angle eases back to zero at aps degrees per second, and drags and easing both report
 * the angle through the SetChangedAngle callback.
 */
using UnityEngine;

public class DFCircleButton : DFButton
{
	public delegate void delChangedAngle(float angle);
	private delClicked delUp;
	private delClicked delDown;
	private delClicked delMove;
	private delChangedAngle ChangedAngle;
	
	int radius;

	float angle=0;
	float aps=360;
	
	Vector3 oldPosition;
	
	public DFCircleButton(DFGUI.LayOut layout, Rect rect, int radius, string imageName, delClicked delDown, delClicked delUp, delClicked delMove, delClicked function=null) : base(layout, rect, imageName, function,DFButton.Phase.Click)
	{
		this.delUp = delUp;
		this.delDown = delDown;
		this.delMove = delMove;
		
		this.radius = radius;
	}
	
	public void ChangeAngle(float angle)
	{
		this.angle = angle;
	}
	public void ChangeAPS(float aps)
	{
		this.aps = aps;
	}
	
	public void SetChangedAngle(delChangedAngle function)
	{
		ChangedAngle = function;
	}
	
	protected override void DrawMe()
	{
		if(false == show) return;
		
		if(null != texture)
		{
			Rect rt = DFGUI.ToReal(GetDrawRect());
			Vector2 center = new Vector2(rt.x+rt.width/2-0.5f, rt.y+rt.height/2-0.5f);
			// The GUI matrix is rotated about the centre for this draw only; the second call
			// restores it for the elements drawn afterwards.
			GUIUtility.RotateAroundPivot(angle, center);
			GUI.DrawTexture(GetDrawRect(), texture);
			GUIUtility.RotateAroundPivot(-angle, center);
		}
	}
	
	
	protected override bool UpdateMe()
	{
		Vector3 center = new Vector3(rtDraw.x+rtDraw.width/2,rtDraw.y+rtDraw.height/2, 0);
		for(int i=0;i<DFInput.GetCount();i++)
		{
			DFTouch touch = DFInput.GetTouch(i);
			
			Vector3 pos = new Vector3(touch.position.x, touch.position.y, 0);
			Vector3 delta = center - pos;
			if(delta.magnitude <= radius) // ( center - pos )というのは像と円の中心の距離も
			{
				if(touch.phase == DFTouch.TouchPhase.Began)
				{
					bMouseDown = true;
					id = touch.id;
					delDown(this);
					oldPosition = pos;
				}

				if(touch.id == id && touch.phase == DFTouch.TouchPhase.Ended)
				{
					if(phase == Phase.Click && bMouseDown == true) 
					{
						delUp(this);
						Clicked();
					}
					bMouseDown = false;
					id = -1;
					return true;
				}
			}
			
			// A tracked touch released outside the circle still fires the up callback, but not
			// Clicked.
			if(touch.id == id && touch.phase == DFTouch.TouchPhase.Ended)
			{
					delUp(this);
					bMouseDown = false;
					id = -1;
					return true;
			}
			
			if(touch.id == id && touch.phase == DFTouch.TouchPhase.Moved)
			{
					Vector3 v1 = oldPosition-center;
					Vector3 v2 = new Vector3(touch.position.x, touch.position.y) - center;
					v1.Normalize(); 
					v2.Normalize();
					
					
					Vector3 cross = Vector3.Cross(v2, v1);
					float dot = Vector3.Dot(v1, v2);
					// Acos gives the unsigned angle between the directions, and the cross
					// product's z gives its sign: from (1,0) to (0,1), dot is 0 and cross z is -1,
					// so 90 degrees is added. Rounding can push dot past ±1, where Acos is NaN.
					float radian = Mathf.Acos(dot) * Mathf.Sign(-cross.z);
					if(float.IsNaN(radian)) radian = 0.0f;
					angle += radian * 180/Mathf.PI;
					angle = Mathf.Min(Mathf.Max(angle, -360), 360);
					
					oldPosition = pos;

					if(ChangedAngle != null) ChangedAngle(angle);
					return true;
			}
		}
		
		if((false == bMouseDown) && (0 != angle))
		{
			// With aps 360 and deltaTime 0.05, an angle of 100 becomes 82; from 10 the step would
			// give -8, so the sign change snaps it to 0.
			float newAngle = angle - Mathf.Sign(angle)*aps*Time.deltaTime;
			if(Mathf.Sign(angle)!=Mathf.Sign(newAngle))
			{
				angle = 0;	
			}
			else
			{
				angle = newAngle;
			}
			if(ChangedAngle != null) ChangedAngle(angle);
		}
		return false;
	}
}
