using UnityEngine;
using NG;

/// <summary>
/// Draws and buttons on the DF canvas, scaled by DFGUI.mat; touches are read through DFInput.
/// </summary>
public class NGG
{
  // LayoutLB counts y from the canvas's bottom edge.
  public static Rect Position( NGGUI.LAYOUT layout, Rect rect )
  {
    if( layout == NGGUI.LAYOUT.LayoutLB )
      rect.y += Screen.height / DFGUI.scale;
    return rect;
  }

  public static void DrawTextureRatio( NGGUI.LAYOUT layout, Rect rect, Texture texture )
  {
    GUI.matrix = DFGUI.mat;
    GUI.DrawTexture( Position( layout, rect ), texture );
  }

  /// <summary>
  /// True when a touch ends inside area.
  /// </summary>
  public static bool ButtonRatio( NGGUI.LAYOUT layout, Rect rect, Rect area, Texture texture, bool draw )
  {
    if( draw )
      DrawTextureRatio( layout, rect, texture );

    Rect rtArea = Position( layout, area );
    for( int i = 0 ; i < DFInput.GetCount() ; i++ )
    {
      DFTouch t = DFInput.GetTouch( i );
      if( t.phase == DFTouch.TouchPhase.Ended && rtArea.Contains( t.position ) )
        return true;
    }
    return false;
  }

  public static void Label( NGGUI.LAYOUT layout, Rect rect, string text, GUIStyle style )
  {
    GUI.matrix = DFGUI.mat;
    GUI.Label( Position( layout, rect ), text, style );
  }
}
