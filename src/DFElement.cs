using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A node of the screen tree: its rect is placed in the parent's by its layout, and it draws
/// before its children and takes touches after them.
/// </summary>
public class DFElement
{
	public delegate void delClicked(DFElement e);

	protected DFGUI.LayOut layout;
	protected Rect rect;
	protected Rect rtDraw;
	protected Texture texture;
	protected bool show = true;
	protected bool bMouseDown;
	protected int id = -1;
	protected delClicked function;

	List<DFElement> childs = new List<DFElement>();
	bool showDebug;

	public DFElement(DFGUI.LayOut layout, Rect rect)
	{
		this.layout = layout;
		this.rect = rect;
		rtDraw = rect;
	}

	public DFElement(DFGUI.LayOut layout, Rect rect, string imageName, delClicked function=null) : this(layout, rect)
	{
		texture = (Texture)Resources.Load(imageName);
		this.function = function;
	}

	public DFElement Add(DFElement e)
	{
		childs.Add(e);
		e.Place(rtDraw);
		return e;
	}

	/// <summary>
	/// Center and CenterTop put the rect's centre at the parent's centre plus rect.x; CenterTop
	/// keeps y from the parent's top.
	/// </summary>
	void Place(Rect parent)
	{
		rtDraw = new Rect(parent.x + rect.x, parent.y + rect.y, rect.width, rect.height);
		if(layout != DFGUI.LayOut.LeftTop)
		{
			rtDraw.x += (parent.width - rect.width) / 2;
		}
		if(layout == DFGUI.LayOut.Center)
		{
			rtDraw.y += (parent.height - rect.height) / 2;
		}
		foreach(DFElement e in childs)
		{
			e.Place(rtDraw);
		}
	}

	public void Show(bool show)
	{
		this.show = show;
	}

	public void ShowDebug(bool show)
	{
		showDebug = show;
	}

	/// <summary>
	/// The last-added child takes touches first; the first one that uses them ends the pass.
	/// </summary>
	public bool Update()
	{
		if(false == show) return false;

		for(int i=childs.Count-1;0<=i;i--)
		{
			if(childs[i].Update()) return true;
		}
		return UpdateMe();
	}

	public void Draw()
	{
		if(false == show) return;

		DrawMe();
		if(showDebug)
		{
			GUI.Label(rtDraw, rtDraw.ToString(), new GUIStyle());
		}
		foreach(DFElement e in childs)
		{
			e.Draw();
		}
	}

	protected virtual bool UpdateMe()
	{
		return false;
	}

	protected virtual void DrawMe()
	{
		if(null != texture)
		{
			GUI.DrawTexture(rtDraw, texture);
		}
	}

	protected Rect GetDrawRect()
	{
		return rtDraw;
	}

	protected void Clicked()
	{
		if(function != null) function(this);
	}
}
