using UnityEngine;

/// <summary>
/// An element that cycles through the textures format 0 to count-1, animateDelta frames a second.
/// </summary>
public class DFSprite : DFElement
{
	Texture[] frames;
	float animateDelta;

	public DFSprite(DFGUI.LayOut layout, Rect rect, string format, int count, float animateDelta) : base(layout, rect)
	{
		frames = new Texture[count];
		for(int i=0;i<count;i++)
		{
			frames[i] = (Texture)Resources.Load(string.Format(format, i));
		}
		this.animateDelta = animateDelta;
	}

	protected override void DrawMe()
	{
		texture = frames[(int)(Time.time * animateDelta) % frames.Length];
		base.DrawMe();
	}
}
