/*
 * Plays a looping engine clip on an AudioSource it adds in Awake, and lets callers set that
 * source's pitch. Update reads the car's speed only while the sound flag is set, and stops before
 * the gear step while a gear shift is flagged.
 */
using UnityEngine;


// Sound Controller
public class SoundController : MonoBehaviour {
	private Car car;
	private bool sound = false;
	private bool bgm = false;

	public AudioClip D;
	public float DVolume = 0.4f;

	public AudioSource DAudio;

	private bool shiftingGear = false;
	private int topGear = 6;

	private void Awake() {
		car = (Car)transform.GetComponent( typeof( Car ) );
		// The AudioSource is created here, replacing any value assigned to the public DAudio
		// field.
		this.DAudio = (AudioSource)gameObject.AddComponent( typeof( AudioSource ) );
		this.DAudio.loop = true;
		this.DAudio.playOnAwake = true;
		this.DAudio.clip = this.D;
		this.DAudio.volume = this.DVolume;
		this.DAudio.Play();
	}

	private void Start() {
	}

	private void Update() {
		if( !sound )
			return;

		float magnitude = car.rigidbody.velocity.magnitude;
		// Speed becomes a fraction of car.topSpeed, clamped so that speeds above the top still
		// read 1.
		float value = Mathf.Clamp( magnitude / car.topSpeed, 0f, 1f );

		if(shiftingGear) {
			return;
		}

		// Example: at value 0.5, Sinerp gives sin(π/4)·6 ≈ 4.24. gear is 4 and the fraction left
		// is 0.24.
		float gearPosition = Sinerp( 0f, topGear, value );
		int gear = (int)gearPosition;
		gearPosition -= gear;
		float gearFraction = gearPosition;
		// The gear fraction always keeps 30% of its weight and gains up to 70% more from throttle,
		// which reaches full weight at throttle 0.5; with fraction 0.24 and throttle 0.5 the
		// result is 0.072 + 0.168 = 0.24.
		gearPosition *= 0.3f;
		gearPosition += gearFraction * 0.7f * Mathf.Clamp( car.throttle * 2f, 0f, 1f );
	}

	private float Coserp( float start, float end, float value ) {
		// Eases in: value 0 gives start, 1 gives end, and the change is slow near 0.
		return Mathf.Lerp( start, end, 1f - Mathf.Cos( ( ( value * Mathf.PI ) * 0.5f ) ) );
	}

	private float Sinerp( float start, float end, float value ) {
		// Eases out: the change is fast near 0 and slows as value approaches 1.
		return Mathf.Lerp( start, end, Mathf.Sin( ( ( value * Mathf.PI ) * 0.5f ) ) );
	}

	public void SetPitch( float pitch )
	{
		this.DAudio.pitch = pitch;
	}

	public void SetVolume( float volume )
	{
	}
}
