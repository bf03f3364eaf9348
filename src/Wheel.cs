using UnityEngine;

/// <summary>
/// One wheel of a Rigidbody car, on an object under the car at the suspension mount. A ray down
/// from the mount is the suspension, and the tyre pushes the body at the contact point. Steering
/// sets the object's local rotation; the model, if any, is a child that turns with the spin.
/// </summary>
public class Wheel : MonoBehaviour {

	public float radius = 0.34f;
	public float suspensionTravel = 0.2f;
	public float spring = 30000;
	public float damper = 3000;
	public float brakeTorque = 2500;
	public float grip = 1;
	public float maxSteeringAngle = 30;
	public Transform model;

	// Set by the driver every frame.
	public float brake;
	public float handbrake;
	public float steering;
	// Extra upward force from an AntiRollBar.
	public float suspensionForceInput;

	// How far the spring is pressed, 0 fully out to 1 fully in.
	public float compression;
	// Speed in m/s at which the tyre slides over the road.
	public float slipVelo;
	// Side slip angle in degrees.
	public float KaymaMiktari;

	// The Drivetrain sets the drive torque and its inertia on powered wheels and reads the spin back.
	internal float driveTorque, driveInertia, angularVelocity, slipRatio;

	const float inertia = 1.2f, peakSlip = 0.08f, peakAngle = 0.12f, minSlide = 0.5f;
	Rigidbody body;
	bool rear;
	float spin;

	void Start () {
		body = GetComponentInParent<Rigidbody>();
		// Only the wheels behind the body's origin have the handbrake.
		rear = Vector3.Dot(transform.position - body.transform.position, body.transform.forward) < 0;
	}

	void FixedUpdate () {
		float dt = Time.deltaTime, I = inertia + driveInertia, vz = 0, vx = 0, load = 0;
		transform.localRotation = Quaternion.Euler(0, steering * maxSteeringAngle, 0);
		Vector3 up = transform.up, fwd = transform.forward, right = transform.right;
		float w = angularVelocity + driveTorque / I * dt;
		RaycastHit hit;
		compression = 0;
		if (Physics.Raycast(transform.position, -up, out hit, radius + suspensionTravel)) {
			compression = 1 - (hit.distance - radius) / suspensionTravel;
			Vector3 v = body.GetPointVelocity(hit.point);
			vz = Vector3.Dot(v, fwd);
			vx = Vector3.Dot(v, right);
			load = Mathf.Max(0, compression * suspensionTravel * spring - Vector3.Dot(v, hit.normal) * damper + suspensionForceInput);
			// Force grows with slip up to grip x load, reached at peakSlip along and peakAngle across.
			float max = load * grip;
			float kz = max / Mathf.Max(Mathf.Abs(vz) * peakSlip, minSlide);
			float kx = max / Mathf.Max(Mathf.Abs(vz) * peakAngle, minSlide);
			// The spin the tyre would reach this step, solved implicitly so the stiff tyre stays stable.
			float c = dt / I * radius * kz;
			float fz = kz * ((w + c * vz) / (1 + c * radius) * radius - vz), fx = -kx * vx;
			float f = Mathf.Sqrt(fz * fz + fx * fx);
			if (f > max && fz * vz > 0) {
				// A driven wheel keeps its side grip first and spins.
				fx = Mathf.Clamp(fx, -max, max);
				fz = Mathf.Sign(fz) * Mathf.Sqrt(max * max - fx * fx);
			} else if (f > max) {
				// A braked or locked wheel slides along its slip.
				fz *= max / f;
				fx *= max / f;
			}
			w -= dt / I * radius * fz;
			body.AddForceAtPosition(up * load + fwd * fz + right * fx, hit.point);
		}
		// Brakes, and a little rolling resistance, hold the spin back down to a stop.
		float stop = (brakeTorque * Mathf.Max(brake, rear ? handbrake : 0) + load * radius * 0.015f) / I * dt;
		w = Mathf.Abs(w) > stop ? w - Mathf.Sign(w) * stop : 0;
		angularVelocity = w;
		float sz = w * radius - vz;
		slipRatio = Mathf.Abs(sz) / Mathf.Max(Mathf.Abs(vz), minSlide / peakSlip);
		slipVelo = compression > 0 ? Mathf.Sqrt(sz * sz + vx * vx) : 0;
		KaymaMiktari = vz * vz + vx * vx > 1 ? Mathf.Atan2(vx, Mathf.Abs(vz)) * Mathf.Rad2Deg : 0;
		if (model != null) {
			spin = (spin + w * dt * Mathf.Rad2Deg) % 360;
			model.localRotation = Quaternion.Euler(spin, 0, 0);
			model.localPosition = new Vector3(0, (compression - 1) * suspensionTravel, 0);
		}
	}
}
