/*
 * Survives scene changes and loads a named scene after a half-second wait, calling a stored
 * callback first. LoadScene stores the callback and starts the Load coroutine. GetView builds a
 * loading background with an animated icon once and reuses it afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


// Process Loading Scene
public class SceneManager : MonoBehaviour
{
	public delegate void delLoaded();
	delLoaded function;
	
	DFElement eBG;
	public DFElement GetView()
	{
		if( eBG == null)
		{
			eBG = new DFElement( DFGUI.LayOut.Center, new Rect (0,0,451,102),"SkyRacing-main/LoadingBG",null);
			DFSprite es = new DFSprite( DFGUI.LayOut.LeftTop, new Rect(52,23,56,56),"SkyRacing-main/LoadingIcon{0}", 8 , animateDelta:20f);
			es.ShowDebug( true );
			eBG.Add( es);
		}
		return eBG;
	}
	
	
  public void LoadScene( string sceneName, delLoaded function )
  {
    this.function = function;
    StartCoroutine( Load( sceneName ) );
  }
  
  void Start()
  {
    // DontDestroyOnLoad keeps this object, and the coroutine it runs, alive across the level load.
    DontDestroyOnLoad(this);
  }
  
  IEnumerator Load( string name )
  {
    Debug.Log( "SceneManager::LoadScene : " + name );
    // The callback runs at the start of loading, half a second before Application.LoadLevel is
    // called.
    EndedLoading();
    yield return new WaitForSeconds(0.5f);
    Application.LoadLevel( name );
  }


	void EndedLoading(  )
	{
		Debug.Log( "EndedLoading" );
        if( function!= null )
		function();
	}
}
