using UnityEngine;

/// <summary>
/// Engine and gearbox of a car. The engine's torque, through the gear and final drive ratios,
/// drives the powered wheels, and its rpm follows their spin. Gear 0 is reverse, 1 neutral, 2 first
/// and up.
/// </summary>
public class Drivetrain : MonoBehaviour {

	public Wheel[] poweredWheels = new Wheel[0];
	public float[] gearRatios = { -3.2f, 0, 3.2f, 2.1f, 1.5f, 1.2f };
	public float finalDriveRatio = 3.4f;
	public float maxTorque = 350;
	public float minRPM = 1000;
	public float maxRPM = 7000;
	public int gear = 2;
	public bool automatic = true;

	// Set by the driver every frame: throttle 0..1, and throttleInput -1..1, below 0 while braking.
	public float throttle;
	public float throttleInput;

	public float rpm = 1000;
	// How much the powered wheels spin faster than the road: about 0 rolling, 0.1 and up spinning.
	public float slipRatio;

	const float engineInertia = 0.1f;
	bool switched;

	void FixedUpdate () {
		float ratio = gearRatios[gear] * finalDriveRatio, spin = 0, n = poweredWheels.Length;
		slipRatio = 0;
		foreach (Wheel w in poweredWheels) {
			spin += w.angularVelocity / n;
			slipRatio += w.slipRatio / n;
		}
		if (ratio == 0)
			rpm = Mathf.Lerp(rpm, minRPM + throttle * (maxRPM - minRPM), Time.deltaTime * 5);
		else
			rpm = Mathf.Clamp(spin * ratio * 30 / Mathf.PI, minRPM, maxRPM);
		// Highest at 4500 rpm, cut off at maxRPM.
		float x = rpm / 4500 - 1;
		float torque = rpm < maxRPM ? throttle * maxTorque * (1 - 0.3f * x * x) : 0;
		foreach (Wheel w in poweredWheels) {
			w.driveTorque = torque * ratio / n;
			w.driveInertia = engineInertia * ratio * ratio / n;
		}
		if (!automatic)
			return;
		// About stopped with the brake held, switch between first and reverse, once until it is let go.
		if (throttleInput >= 0)
			switched = false;
		else if (!switched && gear != 1 && gear < 3 && GetComponent<Rigidbody>().velocity.magnitude < 0.5f) {
			gear = 2 - gear;
			switched = true;
		}
		if (gear >= 2 && gear < gearRatios.Length - 1 && rpm > maxRPM * 0.93f && slipRatio < 0.1f)
			gear++;
		else if (gear > 2 && rpm < maxRPM * 0.45f)
			gear--;
	}

	public void ShiftUp () {
		if (gear < gearRatios.Length - 1)
			gear++;
	}

	public void ShiftDown () {
		if (gear > 0)
			gear--;
	}
}
