/*
 * Drives a car along a loop of waypoints. Start copies the children of DonusNoktalari into
 * waypoint and sets the centre of mass and inertia. Each Update turns the body toward the current
 * waypoint and derives a steering target from the yaw gap to YonBul, which is aimed at that
 * waypoint. Steering, throttle and brake are then ramped over time and written to the drivetrain
 * and wheels. The index moves on within 9 units and wraps to the start. A car stuck more than 10
 * units away for 10 seconds is moved to the waypoint. Some keys also add throttle, reverse,
 * handbrake or shift.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ArabaYolTakipDRAVEVIO : MonoBehaviour
{
	public GameObject YonBul;
	public Transform DonusNoktalari;  //GameObjectleri içeren kategori
	public Transform[] waypoint;
	private float mesafe;
	private int sayac;
	private float Sure;
	public Wheel[] wheels;
	public Transform centerOfMass;
	private float brake;
	private float throttle;
	private float throttleInput;
	private float steering;
	private float handbrake;
	private Drivetrain drivetrain;
	public float veloSteerReleaseTime;
	public float inertiaFactor = 1.5f;
	float lastShiftTime = -1;
	public float shiftSpeed = 0.8f;
	public float throttleTime = 0.4f;
	public float throttleTimeTraction = 5.0f;
	public float throttleReleaseTime = 0.5f;
	public float throttleReleaseTimeTraction = 0.1f;
	public bool tractionControl = true;
	public float steerTime = 1.2f;
	public float veloSteerTime = 0.1f;
	public float steerReleaseTime = 0.6f;
	public float steerCorrectionFactor = 4.0f;
	void Start()
	{
		int i = 0;
		foreach (Transform child in DonusNoktalari)
		{
			// The waypoint array must already have at least as many slots as DonusNoktalari has
			// children.
			waypoint[i] = child;
			i++;
		}
		if (centerOfMass != null)
			GetComponent<Rigidbody>().centerOfMass = centerOfMass.localPosition;

		GetComponent<Rigidbody>().inertiaTensor *= inertiaFactor;

		drivetrain = GetComponent<Drivetrain>();
	}
	public float slipVelo
	{
		get
		{
			// The result is the wheels' average slip plus 0.1; with no wheels it is 0.1.
			float slip = 0.1f;
			foreach (Wheel wheel in wheels)
			{
				slip += wheel.slipVelo / wheels.Length;
			}
			return slip;
		}
	}
	void Update()
	{
		mesafe = Vector3.Distance(transform.position, waypoint[sayac].position);
		YonBul.transform.LookAt(waypoint[sayac]);
		Quaternion targetRotation = Quaternion.LookRotation(waypoint[sayac].position - transform.position);
		// The body is turned directly toward the waypoint here, apart from the wheel steering
		// computed below.
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 7f);
		Vector3 tF = transform.forward;
		float velo = GetComponent<Rigidbody>().velocity.magnitude;
		Vector3 veloDir = GetComponent<Rigidbody>().velocity * (1f / velo);
		// cAngle is the signed angle in radians between the velocity direction and the facing
		// direction. corr expresses it as a fraction of the first wheel's full lock. Below speed 1
		// the velocity direction means little, so corr is zeroed.
		float cAngle = -Mathf.Asin(Mathf.Clamp(Vector3.Cross(veloDir, tF).y, -1f, 1f));

		float corr = cAngle / (wheels[0].maxSteeringAngle * Mathf.Deg2Rad);
		if (velo < 1.0f)
			corr = 0;

		float DirSteer = 0;
		// Yaw differences from 0 to 1 degree leave the steering target at 0. The difference is
		// taken the short way round, across 0/360 too.
		if ((Mathf.DeltaAngle(transform.eulerAngles.y, YonBul.transform.eulerAngles.y) < 0))
		{
			DirSteer = -1;
		}
		if ((Mathf.DeltaAngle(transform.eulerAngles.y, YonBul.transform.eulerAngles.y) > 1.0f))
		{
			DirSteer = 1;
		}

		if (DirSteer < steering)
		{
			// Moving back toward centre uses the release times and moving outward uses the steer
			// times, both slower as speed grows. With steerTime 1.2, veloSteerTime 0.1 and speed
			// 10, the rate is 1/2.2 ≈ 0.45 per second. Steering further from corr speeds the
			// change, and the step is clamped so it never passes the target.
			float stSpd = (steering > 0f) ? 1f / (steerReleaseTime + veloSteerReleaseTime * velo) : 1f / (steerTime + veloSteerTime * velo);
			if (steering > corr)
				stSpd *= 1f + (steering - corr) * steerCorrectionFactor;
			steering -= stSpd * Time.deltaTime;
			if (DirSteer > steering)
				steering = DirSteer;
		}
		else if (DirSteer > steering)
		{
			float stSpd = (steering < 0f) ? 1f / (steerReleaseTime + veloSteerReleaseTime * velo) : 1f / (steerTime + veloSteerTime * velo);
			if (steering < corr)
				stSpd *= 1f + (corr - steering) * steerCorrectionFactor;
			steering += stSpd * Time.deltaTime;
			if (DirSteer < steering)
				steering = DirSteer;
		}
		bool DirReverse = false;     // geri
		bool DirAccelerate;  // hizlan
		// The car accelerates while more than 5 units from the current waypoint and coasts when
		// nearer.
		if (mesafe > 5)
		{
			DirAccelerate = true;
		}
		else
		{
			DirAccelerate = false;
		}

		// In automatic neutral, the arrow keys replace that choice: Down accelerates and Up
		// reverses.
		if (drivetrain.automatic && drivetrain.gear == 0)
		{
			DirAccelerate = Input.GetKey(KeyCode.DownArrow);
			DirReverse = Input.GetKey(KeyCode.UpArrow);
		}
		if (Input.GetKey(KeyCode.LeftShift))
		{
			throttle += Time.deltaTime / throttleTime;
			throttleInput += Time.deltaTime / throttleTime;
		}
		else if (DirAccelerate)
		{
			// With slip under 0.1, throttle rises at half the normal rate. With more slip it rises
			// slowly when traction control is off, and falls when it is on.
			if (drivetrain.slipRatio < 0.1f)
			{
				throttle += Time.deltaTime / throttleTime / 2;
			}
			else if (!tractionControl)
			{
				throttle += Time.deltaTime / throttleTimeTraction;
			}
			else
			{
				throttle -= Time.deltaTime / throttleReleaseTime;
			}
			if (throttleInput < 0)
			{
				throttleInput = 0;
			}
			throttleInput += Time.deltaTime / throttleTime;
			brake = 0;
		}
		else if (drivetrain.slipRatio < 0.2f)
		{
			throttle -= Time.deltaTime / throttleReleaseTime;
		}
		else
		{
			throttle -= Time.deltaTime / throttleReleaseTimeTraction;
		}
		throttle = Mathf.Clamp01(throttle);
		if (DirReverse)
		{
			if (drivetrain.slipRatio < 0.2f)
			{
				brake += Time.deltaTime / throttleTime;
			}
			else
			{
				brake += Time.deltaTime / throttleTimeTraction;
			}
			throttle = 0;
			throttleInput -= Time.deltaTime / throttleTime;
		}
		else if (drivetrain.slipRatio < 0.2f)
		{
			brake -= Time.deltaTime / throttleReleaseTime;
		}
		else
		{
			brake -= Time.deltaTime / throttleReleaseTimeTraction;
		}

		brake = Mathf.Clamp01(brake);
		throttleInput = Mathf.Clamp(throttleInput, -1f, 1f);

		handbrake = Mathf.Clamp01(handbrake + (Input.GetKey(KeyCode.Space) ? Time.deltaTime
							: -Time.deltaTime));
		// After a shift, the throttle passed on ramps from 0 to full over shiftSpeed seconds. The
		// initial −1 means no cut at start: at time 0 the ratio is 1/0.8, which clamps to 1.
		float shiftMultiplier = Mathf.Clamp01((Time.time - lastShiftTime) / shiftSpeed);
		drivetrain.throttle = throttle * shiftMultiplier;
		drivetrain.throttleInput = throttleInput;
		if (Input.GetKeyDown(KeyCode.A))
		{
			lastShiftTime = Time.time;
			drivetrain.ShiftUp();
		}
		if (Input.GetKeyDown(KeyCode.Z))
		{
			lastShiftTime = Time.time;
			drivetrain.ShiftDown();
		}
		foreach (Wheel wheel in wheels)
		{
			wheel.brake = brake;
			wheel.handbrake = handbrake;
			wheel.steering = steering;
		}

		// A waypoint counts as reached within 9 units, and the index wraps to 0 so the route
		// loops.
		if (mesafe <= 9)
		{
			sayac++;
		}
		if (sayac >= waypoint.Length)
		{
			sayac = 0;
		}
		// The timer runs only beyond 10 units and resets otherwise. After 10 seconds the car is
		// placed 5 units above the waypoint, which brings it within range and resets the timer on
		// the next frame.
		if (mesafe > 10)
		{
			Sure = Sure + Time.deltaTime;
			if (Sure >= 10)
			{
				transform.position = new Vector3(waypoint[sayac].position.x, waypoint[sayac].position.y + 5, waypoint[sayac].position.z);
			}
		}
		else
		{
			Sure = 0;
		}
	}

}
