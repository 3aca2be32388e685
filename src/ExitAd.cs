/*
 * Shows a banner image downloaded from a URL on the attached UITexture and opens a stored link
 * when clicked. Show hides the texture until the download coroutine finishes without error.
 */
using UnityEngine;
using System.Collections;

public class ExitAd : MonoBehaviour
{
	
	public string link;
	
	public void Clicked()
	{
		Application.OpenURL( link );
	}
	
  public void Show( string url,string link )
  {
	  this.link = link;
	  UITexture t = GetComponent<UITexture>();
	  t.enabled = false;
      StartCoroutine( DownloadAd( url ) );
  }
  
  IEnumerator DownloadAd( string url )
  {
    WWW www = new WWW( url );
    yield return www;
    
    // On error the texture stays disabled and only a message is printed.
    if( www.error == null )
    {
      UITexture t = gameObject.GetComponent<UITexture>();
      t.mainTexture = www.texture;
      
	  t.enabled = true;
    }
    else
    {
      print( "DownloadAd : " + www.error );
    }
  }
  
	
	void Start () {
		
	}
	
	void Update () {	
	}
}
