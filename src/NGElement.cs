using System.Collections.Generic;

using UnityEngine;

namespace NG
{
  public class NGGUI
  {
    public enum LAYOUT
    {
      LayoutLT,   // Left Top
      LayoutLB,   // Left Bottom
    }
  }

  /// <summary>
  /// Base of the NG controls: a rect placed by its layout on the DF canvas, and child elements.
  /// </summary>
  public class NGElement
  {
    public delegate void delegateResult( NGElement e );
    public delegateResult function;

    public NGGUI.LAYOUT layout;
    public Rect rect;
    public Rect rtArea;   // Touch area, the rect unless given
    public Texture texture;
    public List<NGElement> childs = new List<NGElement>();

    public NGElement() { }

    public NGElement( NGGUI.LAYOUT layout, Rect rect )
    {
      this.layout = layout;
      this.rect = rect;
      rtArea = rect;
    }

    public NGElement( NGGUI.LAYOUT layout, Rect rect, string textureName ) : this( layout, rect )
    {
      if( textureName != null )
        texture = (Texture)Resources.Load( textureName );
    }

    public void Add( NGElement element )
    {
      childs.Add( element );
    }

    public void Draw()
    {
      DrawMe();
      DrawChilds();
    }

    public virtual void DrawChilds()
    {
      foreach( NGElement el in childs )
        el.Draw();
    }

    public virtual void DrawMe( bool showLog = false )
    {
      if( texture != null )
        NGG.DrawTextureRatio( layout, rect, texture );
    }

    // Top-left rect on the canvas
    public Rect GetPosition()
    {
      return GetPosition( rect );
    }

    public Rect GetPosition( Rect rt )
    {
      return NGG.Position( layout, rt );
    }
  }
}
