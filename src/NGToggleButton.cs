/*
 * A button that draws its base texture while on and a separately loaded off texture while off.
 * When pressed, it flips state and calls its delegate with itself. On, Off and IsOn let a
 * container such as NGTab set the state directly.
 */
using UnityEngine;
using NG;

public class NGToggleButton : NGButton
{
  public NGToggleButton() : base() { }

  public NGToggleButton( NGGUI.LAYOUT layout, Rect rect, string onTextureName, string offTextureName, delegateResult function = null, bool debug = false )
    : base( layout, rect, onTextureName, function, debug )
  {
    this.layout = layout;
    // onTextureName goes to the base constructor, so only the off texture is loaded here.
    txOff = (Texture2D)Resources.Load( offTextureName, typeof( Texture2D ) );
    this.function = function;
  }

  public NGToggleButton( NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string onTextureName, string offTextureName, delegateResult function ) 
    : base( layout, rect, rtArea, onTextureName, function )
  {
    this.layout = layout;
    txOff = (Texture2D)Resources.Load( offTextureName, typeof( Texture2D ) );
    this.function = function;
  }
  
  private string onTextureName;
  private string offTextureName;
  private Texture txOff;
  
  /// <summary>
  /// Starts on, so a new button shows the on texture until Off is called.
  /// </summary>
  private bool clicked = true;
  public bool showtest = false;
  // On/Off
  public void On() { clicked = true; }
  public void Off() { clicked = false; }
  public bool IsOn() { return clicked; }
  
  public override void DrawMe( bool showLog = false )
  {
    if( clicked )
    {
      // A press while on switches off before the delegate runs, so the delegate sees the new state
      // through IsOn. With no delegate set, presses leave the state unchanged.
      if( NGG.ButtonRatio( layout, GetPosition(),GetPosition(rtArea), texture, true ) && function != null )
      {
        Off();
        function( this );
      }
    }
    else
    {
      if( NGG.ButtonRatio( layout, GetPosition(), GetPosition(rtArea), txOff, true ) && function != null )
      {
        On();
        function( this );
      }
    }
  }
  
}
