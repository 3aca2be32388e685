/*
 * A textured element that draws through NGG.ButtonRatio and calls its function when a touch ends
 * inside its touch area, which the longer constructor sets apart from the drawn rect.
 */
using UnityEngine;

namespace NG
{
  /// <summary>
  /// A button that calls function when a touch ends inside its area.
  /// </summary>
  public class NGButton : NGElement
  {
    public NGButton() : base() { }

    public NGButton( NGGUI.LAYOUT layout, Rect rect, string textureName, delegateResult function = null, bool debug = false )
      : base( layout, rect, textureName )
    {
      this.function = function;
    }

    public NGButton( NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string textureName, delegateResult function )
      : base( layout, rect, textureName )
    {
      this.rtArea = rtArea;
      this.function = function;
    }

    public override void DrawMe( bool showLog = false )
    {
      // Both rects go through the same layout, so a LayoutLB area moves with the drawing.
      if( NGG.ButtonRatio( layout, GetPosition(), GetPosition( rtArea ), texture, true ) && function != null )
        function( this );
    }
  }
}
