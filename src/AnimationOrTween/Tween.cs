/*
 * Enumerations for when a tween fires, which way it plays, and whether its object is disabled
 * after playing or enabled before it.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
	
	public enum Direction
	{
		Reverse = -1,
		/// <summary>
		/// Toggle takes the implicit value 0, between Reverse (-1) and Forward (1).
		/// </summary>
		Toggle,
        Forward = 1,
	}
	
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable,
        DisableAfterForward,
    }
	
  public enum EnableCondition
  {
    DoNothing,
    EnableThenPlay,
  }
}
