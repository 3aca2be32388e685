/*
 * Base for 3D objects that shows or hides itself by enabling or disabling every Renderer and
 * Collider on it and its children.
 */
using System;

using UnityEngine;
// 3D Object Base
public class SRObject : MonoBehaviour
{
  public void Show()
  {
    Renderer[] rs = GetComponentsInChildren<Renderer>();
    if( rs == null ) return;
    foreach( Renderer r in rs )
      r.enabled = true;
    
    // Colliders are switched along with renderers, so a hidden object also stops taking collisions
    // and raycasts.
    Collider[] cs = GetComponentsInChildren<Collider>();
    foreach( Collider c in cs )
    {
      c.enabled = true;
    }
  }

  public void Hide()
  {
    Renderer[] rs = GetComponentsInChildren<Renderer>();
    if( rs == null ) return;
    foreach( Renderer r in rs )
      r.enabled = false;
    
    Collider[] cs = GetComponentsInChildren<Collider>();
    foreach( Collider c in cs )
    {
      c.enabled = false;
    }
  }

  void Start ()
  {
	}
	
	// Update is called once per frame
	void Update ()
  {
	}
}
