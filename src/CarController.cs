/*
 * Steers a car by device tilt and reports trigger outcomes to the on-screen GUI. Every frame
 * schedules a gyroscope read that turns the attitude into a clamped steering value on the sibling
 * Car, while OnGUI polls the keyboard for throttle. Start enables the gyroscope and scales the car
 * and the camera follow distance by EasyRatio. Triggers tagged Out or Finish call ShowFail or
 * ShowSuccess on the GameGUI found on the Main Camera.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	
	Gyroscope gyro;
	Quaternion transquat;
	
	public bool useKeyboard;
	public bool useKeyHandler;
	
	public float maxSteer = 0.5f;
	public float steerLength = 0.3f;
	public float EasyRatio = 0.8f;
	
	public string debugText = "test";
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Out")
		{
			int demage = 0; 
			var collisionController = collider.gameObject.GetComponent(typeof(CollisionController)) as CollisionController;
			if(collisionController)
			{
				demage = collisionController.demage;
			}
			// An Out trigger without a CollisionController leaves demage at 0, so only a positive
			// demage ends the run.
			if(0 < demage)
			{
			GameObject camera=GameObject.Find("Main Camera");
			if(camera != null)
			{
				GameGUI gameGUI = camera.GetComponent<GameGUI>();
				if(gameGUI != null)
				{
					gameGUI.ShowFail();
				}
			}
			}
		}else if(collider.tag == "Finish")
		{
		Debug.Log ("Success");	
		GameObject camera=GameObject.Find("Main Camera");
		if(camera != null)
		{
			GameGUI gameGUI = camera.GetComponent<GameGUI>();
			if(gameGUI != null)
			{
				gameGUI.ShowSuccess();
			}
		}	
	}	
}
	
	public void OnCollisionEnter(Collision collisionInfo)
	{	

		int demage = 0; 
		var collisionController = collisionInfo.gameObject.GetComponent(typeof(CollisionController)) as CollisionController;
		if(collisionController)
		{
			demage = collisionController.demage;
		}
	}
	
	void GetInput()
	{
		var physModel = GetComponent<Car>();
		var accelInput = transquat.x;
		var throttleInput = 0.0f;
		
		if (useKeyboard)
		{
			throttleInput = Input.GetAxis("Vertical");
			// The axis snaps to full throttle with a 0.01 dead zone: 0.3 becomes 1, -0.6 becomes
			// -1, and 0.005 becomes 0.
			if (Mathf.Abs(throttleInput) > 0.01f)
				throttleInput = 1.0f*Mathf.Sign(throttleInput);
			else
				throttleInput = 0.0f;
		}
		
		if (physModel != null && useKeyboard)
		{
			physModel.throttle = throttleInput;
		}
	}
	
	void OnGUI()
	{
		GUI.depth = -3;
		// Get Input
		GetInput();
	}
	
	void Start()
	{
		useKeyboard = false;
		useKeyHandler = false;
		
		gyro = Input.gyro;
		gyro.enabled = true;
		
		var car = GetComponent<Car>();
		if(car != null)
		{
			// CAR Scale Setting
			car.transform.localScale = car.transform.localScale * EasyRatio;
		}
		
		// Camera Setting
		GameObject camera=GameObject.Find("Main Camera");
		if(camera != null)
		{
			SmoothFollow smFollow = camera.GetComponent<SmoothFollow>();
			smFollow.ChangeDistance(smFollow.distance*EasyRatio);
		}
	}
	
	void gyroupdate()
	{
		debugText = "gyroupdate";
		transquat = Quaternion.identity;
		transquat.w = gyro.attitude.w;
        transquat.x = -gyro.attitude.x;
        transquat.y = -gyro.attitude.y;
        transquat.z = gyro.attitude.z;
		
		// The attitude is a unit quaternion, so p keeps length steerLength; with the defaults p.z
		// stays within ±0.3, and the ±0.5 clamp only binds if steerLength exceeds maxSteer.
		Vector3 p = new Vector3(steerLength, 0, 0);
		p = transquat * p;
		
		var car = GetComponent<Car>();
		car.steer = Mathf.Max(-maxSteer, Mathf.Min(maxSteer, p.z));
		debugText = "asteer = " +car.steer;
		debugText = debugText + "\np = " + p.ToString();
		
	}
	void Update()
	{
		// A new gyroupdate is queued 0.1 seconds ahead on every frame, so steering trails the tilt
		// by that delay.
		Invoke("gyroupdate",0.1f);
	}
}
