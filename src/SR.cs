/*
 * Static shared values for track and stage, plus cached lookups of the Config, Updater and
 * AdMobManager components. Each property finds its GameObject by name on first access and keeps
 * the component it finds.
 */
using UnityEngine;

public class SR
{
public 	static bool createdMain;
  public static int currentTrack = 1;
  public static int maxTrack = 1;
  
  public static int currentStage = 1;

  static Config config = null;
  static Updater updater = null;
	static AdMobManager admobManager = null;
	
  public static Config Config
  {
    get
    {
      if( config == null )
      {
        GameObject g = GameObject.Find("UpdateManager");
        // When the object is absent, null is returned and nothing is cached, so the search repeats
        // on the next access.
        if( g == null ){
          return null;
        }
        // A null from GetComponent also leaves the cache empty, so later reads search again.
        config = g.GetComponent<Config>();
        
      }
      
      return config;
    }
  }
  
  public static Updater Updater
  {
    get
    {
      if( updater == null )
      {
        GameObject g = GameObject.Find("UpdateManager");
        if( g == null ){
          return null;
        }
        updater = g.GetComponent<Updater>();
      }
      
      return updater;
    }
  }

	public static AdMobManager AdMobManager
	{
		get
		{
			if( admobManager == null )
			{
				GameObject g = GameObject.Find("AdMobPlugin");
				if( g == null ){
					return null;
				}
				admobManager = g.GetComponent<AdMobManager>();
			}
			
			return admobManager;
		}
	}

}
