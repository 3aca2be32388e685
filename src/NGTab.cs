using System;
using System.Linq;

using UnityEngine;
using NG;

/// <summary>
/// A tab group of toggle buttons in which exactly one button is on at a time.
/// </summary>
public class NGTab : NGElement
{
  // Tab Instance
  public NGTab( NGGUI.LAYOUT layout, Rect rect ) : base( layout, rect ) { }

  NGElement clickedButton;    // Clicked Button

  // Draw childs of ui
  public override void DrawChilds()
  {
    // The selected button is drawn last so it is painted over the others.
    if( childs.Count > 0 )
    {
      // Draw Unclicked Tab Button
      for( int i = childs.Count - 1 ; 0 <= i ; i-- )
      {
        NGElement el = childs[i];
        if( clickedButton != el ) el.Draw();
      }
      // Draw Clicked Tab Button
      clickedButton.Draw();
    }
  }

  public void Add( NGToggleButton element )
  {
    base.Add( element );

    // Register to UI

    element.function += ClickedTabButton;

    // Every Add re-selects the first child, so after several Adds the first tab is the selected
    // one.
    ClickedTabButton( childs[0] );
  }


  public void ClickTab( int index )
  {
    if( 0 <= index && index < childs.Count )
    {
      ClickedTabButton( childs[index] );
    }
  }

  // Event of Clicked Tab Button
  private void ClickedTabButton( NGElement toggle )
  {
    // Each child is cast to NGToggleButton, so all children must be toggle buttons.
    clickedButton = toggle;
    
    // Turn Off : Elements of Unclicked
    foreach( NGToggleButton button in childs )
    {
      if( button == toggle )
          button.On();
      else
          button.Off();
    }
  }
  
}
