using UnityEngine;

public class ArabaKontrol_DRAVEVIO : MonoBehaviour {

	public Transform TekerNesne_OSol, TekerNesne_OSag;
    public Transform TekerNesne_ASag, TekerNesne_ASol;
    public float MotorGucu;
    public float YonlendirmeGucu;

    public WheelCollider TekerCollider_OSag;

    public WheelCollider TekerCollider_OSol;
    public WheelCollider TekerCollider_ASag;
    public WheelCollider TekerCollider_ASol;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        //Bu satır W tuşuna basınca motor Torque'u verir.
        float motor = Input.GetAxis("Vertical") * -MotorGucu;
        float diren = Input.GetAxis("Horizontal") * YonlendirmeGucu;

        TekerCollider_OSag.motorTorque = motor;
        TekerCollider_OSol.motorTorque = motor;

        TekerCollider_OSag.steerAngle = diren;
        TekerCollider_OSol.steerAngle = diren;

        // rpm × 2π/60 gives rad/s, and × Rad2Deg turns it into degrees; this comes to rpm × 6 ×
        // dt, e.g. 100 rpm at 1/60 s turns 10°.
        TekerNesne_OSol.Rotate(Vector3.right * TekerCollider_OSol.rpm * 2 * Mathf.PI / 60 * Time.deltaTime * Mathf.Rad2Deg);
        TekerNesne_OSag.Rotate(Vector3.right * TekerCollider_OSag.rpm * 2 * Mathf.PI / 60 * Time.deltaTime * Mathf.Rad2Deg);
        TekerNesne_ASag.Rotate(Vector3.right * TekerCollider_ASag.rpm * 2 * Mathf.PI / 60 * Time.deltaTime * Mathf.Rad2Deg);
        TekerNesne_ASol.Rotate(Vector3.right * TekerCollider_ASol.rpm * 2 * Mathf.PI / 60 * Time.deltaTime * Mathf.Rad2Deg);


        // Space brakes only the rear wheels; the torque is cleared when released, or it would stay
        // on.
        if (Input.GetKey(KeyCode.Space))
        {
            TekerCollider_ASag.brakeTorque = 20;
            TekerCollider_ASol.brakeTorque = 20;
        }
        else
        {
            TekerCollider_ASag.brakeTorque = 0;
            TekerCollider_ASol.brakeTorque = 0;
        }
    }
}
