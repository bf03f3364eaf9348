/*
 * Applies quadratic drag each physics step: the rigidbody velocity is taken into local axes, each
 * axis is opposed by 2·coefficient·v·|v|, and the force is turned back into world space.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour {

	public Vector3 coefficients = new Vector3(3f, 4f, 0.5f);

	void FixedUpdate () {
		Vector3 relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
		Vector3 absV = new Vector3(Mathf.Abs(relativeVelocity.x), Mathf.Abs(relativeVelocity.y), Mathf.Abs(relativeVelocity.z));

		// v·|v| keeps v's sign: local z speed -10 with z coefficient 0.5 gives -2·0.5·(-100) =
		// +100, pushing against the motion.
		Vector3 forceInLocalSpace = Vector3.Scale(Vector3.Scale(relativeVelocity, absV), -2.0f * coefficients);
		GetComponent<Rigidbody>().AddForce(transform.TransformDirection(forceInLocalSpace));
	}
}
