/*
 * Draws a time held in centiseconds as a row of digit textures: minutes:seconds, optionally
 * followed by :centiseconds. The constructor loads eleven textures by formatting the given name
 * with 0 to 10, where index 10 is the colon image. DrawMe splits the stored time and places each
 * texture from left to right.
 */
using System;

using UnityEngine;
using NG;

/// <summary>
/// Time display
/// </summary>
public class NGTime : NGElement 
{
	public NGTime( NGGUI.LAYOUT layout, Rect rect, string format, int centiSecond, int gap = 0, bool showCentisecond = true ) 
		: base( layout, rect, null )
	{
		this.centiSecond = centiSecond;
		this.gap = gap;
		this.showCentisecond = showCentisecond;

		// Load Time Number Sprite (0~9, :)

		txNum = new Texture[11]; // 0 ... 9 + :
		// Each i fills the format string's first placeholder, so format needs a {0} to get
		// distinct names.
		for( int i = 0 ; i < 11 ; i++ )
			txNum[i] = (Texture2D)Resources.Load( string.Format( format, i ), typeof( Texture2D ) );

	}

	// Update Time
	public void ChangeTime( int centiSecond )
	{ this.centiSecond = centiSecond; }

	/// <summary>
	/// Total time in centiseconds; ChangeTime replaces it and the next DrawMe shows the new value.
	/// </summary>
	int centiSecond;
	int gap;
	bool showCentisecond = true;
	Texture[] txNum;

	/// <summary>
	/// Draw Time String
	/// </summary>
	public override void DrawMe( bool showLog = false )
	{
		// Example: 12345 centiseconds is 123 seconds, so min 2, sec 3, centisec 45, drawn as
		// 02:03:45.
		int min = ( centiSecond / 100 ) / 60;
		int sec = ( centiSecond / 100 ) % 60;
		int centisec = centiSecond % 100;

		Rect pos = GetPosition();
        
		NGGUI.LAYOUT layout = NGGUI.LAYOUT.LayoutLT;
		// The x cursor starts at the element's left edge and advances by each drawn texture's
		// width plus gap, so digits of different widths stay packed. Only two minute digits are
		// drawn, and min / 10 indexes txNum only while it is below 10, that is while the time is
		// under 100 minutes (600000 centiseconds).
		float x = pos.x;
      
		// Minute
		NGG.DrawTextureRatio( layout,  new Rect( x, pos.y, txNum[min / 10].width, txNum[min / 10].height ), txNum[min / 10] );
		x += txNum[min / 10].width + gap;
		NGG.DrawTextureRatio( layout, new Rect( x, pos.y, txNum[min % 10].width, txNum[min % 10].height ), txNum[min % 10] );
        x += txNum[min % 10].width + gap;
		NGG.DrawTextureRatio( layout, new Rect( x, pos.y, txNum[10].width, txNum[10].height ), txNum[10] );
		x += txNum[10].width + gap;

		// Second
		NGG.DrawTextureRatio( layout, new Rect( x, pos.y, txNum[sec / 10].width, txNum[sec / 10].height ), txNum[sec / 10] );
		x += txNum[sec / 10].width + gap;
		NGG.DrawTextureRatio( layout, new Rect( x, pos.y, txNum[sec % 10].width, txNum[sec % 10].height ), txNum[sec % 10] );

		// The cursor moves past the last seconds digit only here, because nothing follows that
		// digit when centiseconds are hidden.
		if( showCentisecond == true )
		{
			// Centi Second
			x += txNum[sec % 10].width + gap;
			NGG.DrawTextureRatio( layout, new Rect( x, pos.y, txNum[10].width, txNum[10].height ), txNum[10] );
			x += txNum[10].width + gap;
			NGG.DrawTextureRatio( layout, new Rect( x, pos.y, txNum[centisec / 10].width, txNum[centisec / 10].height ), txNum[centisec / 10] );
			x += txNum[centisec / 10].width + gap;
			NGG.DrawTextureRatio( layout, new Rect( x, pos.y, txNum[centisec % 10].width, txNum[centisec % 10].height ), txNum[centisec % 10] );
		}

	}
}
