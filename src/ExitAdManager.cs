/*
 * Holds parallel lists of banner image URLs and their links, and shows one picked at random inside
 * a target object through an ExitAd. RandomURLIndex sets the index that GetLink and ClickedBanner
 * then read, so it must run before them; Show calls it first. Awake replaces both lists with new
 * empty ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExitAdManager : MonoBehaviour
{
	public delegate void delegateClickedCancel();
	
  public GameObject target;
  public ExitAd ad;

  private int index = 0;
  public List<string> urls;
  public List<string> links;

  private bool show = false;
	
	delegateClickedCancel function;
	
	public void SetClickedCancel( delegateClickedCancel f )
	{
		function = f;
	}
	
	public void ClickedCancel()
	{
		Hide();
		if( function!= null)
			function();
	}
	
	public void ClickedBanner()
	{
		// Link Web Site
		Application.OpenURL( links[index] );
	}
	
	public void Exit()
	{
		Application.Quit();
	}
	
  public void Show()
  {
    // The show flag stops a repeated Show from picking a new ad until Hide clears it.
    if( show ) return;
    
    target.SetActive( true );
    ad.Show( RandomURLIndex(), GetLink() );
    
    show = true;
  }

  public void Hide()
  {
    target.SetActive( false );
    show = false;
  }

  /// <summary>
  /// URL and link are added together so one index addresses both lists.
  /// </summary>
  public void AddURL( string url, string link )
  {
    urls.Add( url );
    links.Add (link );
  }
	
  public string GetLink()
  {
    if( links.Count == 0 ) return string.Empty;

    return links[index];
  }

  public string RandomURLIndex()
  {
    if( urls.Count == 0 ) return string.Empty;
      
      // Random.Range with int arguments excludes the upper bound, so index runs from 0 to
      // urls.Count - 1.
      index = Random.Range( 0, urls.Count );
    print( "index = " + index );

    return urls[index];
  }

	void Awake()
	{
		urls = new List<string>();
		links = new List<string>();
	}

	void Start () {
		if( target != null )
			Hide();
	}

  void Update () {
	
  }

}
