using UnityEngine;

public class CollisionController : MonoBehaviour 
{	
	/// <summary>
	/// Read by CarController; only values above 0 make a trigger contact fail.
	/// </summary>
	public int demage;
	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter(Collider collider)
	{
	}		
}
