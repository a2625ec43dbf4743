/*
 * Drives a chase camera for a selected train. Start activates the environment and train picked by
 * PlayerPrefs indices and takes the train's first child as the target. FixedUpdate computes a goal
 * yaw and a speed-based field of view, and LateUpdate eases the camera toward that yaw and height
 * behind the target until "finish" becomes nonzero. PlayerPrefs keys carry the state shared
 * between these steps.
 */
using System;
using UnityEngine;

[Serializable]
public partial class CarCameraScript : MonoBehaviour
{
	public float distance, height, rotationDamping, heightDamping, zoomRacio;
	public int DefaultFOV;
	public bool rotate;
	public Transform _Environment;
	public Transform[] trains;
	public AudioClip adiocountdown;
	Transform car;
	float side;
	Vector3 rotationVector;
	bool countdownPending;

	public CarCameraScript() {
		this.distance = 6.4f;
		this.height = 1.4f;
		this.rotationDamping = 3f;
		this.heightDamping = 2f;
		this.zoomRacio = 0.5f;
		this.DefaultFOV = 60;
		this.rotate = true;
		this.countdownPending = true;
	}
	
	public virtual void Awake()
	{
		PlayerPrefs.SetFloat("zoom", 0);
	}

	public virtual void Start()
	{
		this._Environment.GetChild(PlayerPrefs.GetInt("Environment")).gameObject.SetActive(true);
		this.trains[PlayerPrefs.GetInt("trainnumber")].gameObject.SetActive(true);
		PlayerPrefs.SetFloat("side", -360);
		// The followed transform is the chosen train's first child, and it must be set here before
		// FixedUpdate or LateUpdate dereference it.
		this.car = this.trains[PlayerPrefs.GetInt("trainnumber")].transform.GetChild(0).transform;
		PlayerPrefs.SetInt("startCounting", 0);
	}

	public virtual void LateUpdate()
	{
		// The countdown sound plays at most once per camera instance: countdownPending is cleared before
		// playing, so later frames with startCounting still 1 skip it.
		if (this.countdownPending && (PlayerPrefs.GetInt("startCounting") == 1))
		{
			this.countdownPending = false;
			this.GetComponent<AudioSource>().PlayOneShot(this.adiocountdown);
		}

		if (PlayerPrefs.GetInt("finish") == 0)
		{
			// Side is added both here and in FixedUpdate; with car yaw 90 and side -360,
			// rotationVector.y is -290 and the target is -650, which is 70 degrees.
			float targetAngle = rotationVector.y + side;
			float targetHeight = car.position.y + height;
			float currentAngle = this.transform.eulerAngles.y;
			float currentHeight = this.transform.position.y;
			currentAngle = Mathf.LerpAngle(currentAngle, targetAngle, rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, targetHeight, heightDamping * Time.deltaTime);
			Quaternion rotation;
			rotation = Quaternion.Euler(0, currentAngle, 0);
			this.transform.position = car.position;
			this.transform.position -= rotation * Vector3.forward * distance;
			Vector3 position = this.transform.position;
			position.y = currentHeight;
			this.transform.position = position;
			this.transform.LookAt(car);
		}
	}

	public virtual void FixedUpdate()
	{
		side = PlayerPrefs.GetFloat("side");
		if ((car.InverseTransformDirection(car.GetComponent<Rigidbody>().velocity).z >= -0.5f) || !rotate)
		{
			// Time.time is never negative, so the clamp yields -20.
			rotationVector.y = car.eulerAngles.y + Mathf.Clamp(Time.time, -30, -20) + side;
		}
		else
		{
			// When the car reverses faster than 0.5 along its local z, the camera swings to face
			// its front.
			rotationVector.y = car.eulerAngles.y + 180;
		}

		float speed;
		speed = car.GetComponent<Rigidbody>().velocity.magnitude;
		// With the default settings and a speed of 20, the field of view is 60 + 10 + 0 = 70.
		this.GetComponent<Camera>().fieldOfView = DefaultFOV + (speed * zoomRacio) + (PlayerPrefs.GetFloat("zoom"));
	}

	public virtual void Main()
	{
	}
}
