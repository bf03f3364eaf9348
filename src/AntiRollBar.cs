/*
 * Each physics step, feeds coefficient times the two wheels' compression difference into one
 * wheel's suspension input and its negative into the other's.
 */
using UnityEngine;

public class AntiRollBar : MonoBehaviour {

	public Wheel wheel1;
	public Wheel wheel2;
	public float coefficient = 10000;

	void FixedUpdate () {
		float force = (wheel1.compression - wheel2.compression) * coefficient;
		wheel1.suspensionForceInput = force;
		wheel2.suspensionForceInput = -force;
	}
}
