/*
 * Turns keyboard keys, device tilt and public flags (Gaz, Fren, HandBrakeKey, VitesArti,
 * VitesEksi) into smoothed steering, throttle, brake and handbrake values each frame. Throttle and
 * throttle input go to the Drivetrain, and brake, handbrake and steering go to every Wheel. The
 * same pass recolours the matching lamp materials, toggles FrenLambalariLights and writes the
 * speed to a Text. Start must run first, because it caches the drivetrain that Update reads.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(Drivetrain))]
public class CarController : MonoBehaviour {

	public Wheel[] wheels;
	public Transform centerOfMass;

    private float brake = 0f;
    public float throttle = 0f;
    /// <summary>
    /// Target values set by the arrow keys. Releasing a key zeroes ThrottleDegeri, while
    /// ThrottleInputDegeri stays 1 once any key has been pressed.
    /// </summary>
    public float ThrottleDegeri = 0;
    public float throttleInput = 0f;
    public float ThrottleInputDegeri = 0;
    private float steering = 0f;
    private float handbrake = 0f;
    public bool HandBrakeKey;
    public bool Gaz;
    public bool Fren;
    private bool accelKey = false;
    public bool brakeKey = false;
    public float steerInput = 0f;

    public GameObject[] FrenLambasiNesnesi;
    public Color FrenLambasiKapaliRenk;
    public Color FrenLambasiAcikRenk;
    public GameObject FrenLambalariLights;

	public bool VitesArti;
	public bool VitesEksi;
    public Text HızTextNesnesi;
    public bool ESP;
    public bool SensorAcik;

    Drivetrain drivetrain;
    /// <summary>
    /// Starting at -1 makes shiftThrottleFade at time 0 equal to 1/0.8, clamped to 1, so full
    /// throttle is available from the first frame.
    /// </summary>
    private float lastShiftTime = -1f;
    /// <summary>
    /// Multiplies the velocity magnitude for the speed text: 10 becomes "40".
    /// </summary>
    public float HizCarpani = 4; 

	// Settings.
	public float inertiaFactor  = 1.5f;
	/// <summary>
	/// Seconds after a shift over which drivetrain throttle ramps from 0 back to full.
	/// </summary>
	public float shiftSpeed     = 0.8f;
	/// <summary>
	/// Besides their names, these four also set how fast brake rises (throttleTime*) and falls
	/// (throttleRelease*).
	/// </summary>
	public float throttleTime = 1f;
	public float throttleTimeTraction = 10f;
	public float throttleReleaseTime = .5f;
	public float throttleReleaseTimeTraction = .1f;
	public bool tractionControl = true;
	/// <summary>
	/// Full steering travel takes steerTime + veloSteerTime·speed, halved by the ×2 in Update: at
	/// speed 10, 1/2.2·2 ≈ 0.91 per second.
	/// </summary>
	public float steerTime = 1.2f;
	public float veloSteerTime = 0.1f;
	public float steerReleaseTime = 0.6f;
	public float veloSteerReleaseTime = 0;
	public float steerCorrectionFactor = 4;
    /// <summary>
    /// Latch set in automatic gear 0 at low speed, which swaps the gaz and fren roles; Gaz clears
    /// it.
    /// </summary>
    private bool GeriGidebilir;
	/// <summary>
	/// Average wheel slipVelo offset by -0.9. With no wheels the loop never runs and the result is
	/// -0.9.
	/// </summary>
	public float slipVelo {
		get {
			float slp = -0.9f;
			foreach (Wheel wheel in wheels) slp += (wheel.slipVelo / wheels.Length);
			return slp;
		}
	}

	void  Start () {
		// The marker's localPosition is used directly as the body-space centre of mass.
		if (centerOfMass != null) GetComponent<Rigidbody>().centerOfMass = centerOfMass.localPosition;
		GetComponent<Rigidbody>().inertiaTensor *= inertiaFactor;
		drivetrain = GetComponent<Drivetrain>();

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        FrenLambalariLights.SetActive(false);
    }

	void  Update () {
        Vector3 fwd = transform.forward;
        float velo = GetComponent<Rigidbody>().velocity.magnitude;

        // Unit direction of travel.
        Vector3 vel = GetComponent<Rigidbody>().velocity * (1 / velo);

        // For horizontal vectors, the y of the cross product is the sine of the angle between
        // travel and facing. The clamp keeps Asin inside its domain despite rounding. The result
        // is in radians.
        float sideSlip = -Mathf.Asin(Mathf.Clamp(Vector3.Cross(vel, fwd).y, -1, 1));

        // Slip expressed as a fraction of wheel 0's full lock: 10° of slip with a 30° maximum
        // gives 0.33.
        float idealSteering = sideSlip / (wheels[0].maxSteeringAngle * Mathf.Deg2Rad);
        
        if (velo < 1)
            idealSteering = 0;

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            steerInput = -1;
           
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            steerInput = 1;
            
        }

        // Releasing either key zeroes the input, even while the other key is still held.
        if(Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            steerInput = 0;
            
        }

        if (SensorAcik)
        {
            // Tilt maps x² · 1.8 to a target (x = -0.5 gives -0.45), eased toward at a rate of
            // deltaTime·10. steerInput is ignored in this mode.
            if (Input.acceleration.x < 0f)
                steering = Mathf.Lerp(steering, Mathf.Clamp(-(Input.acceleration.x * Input.acceleration.x * 1.8f), -1f, 0f), Time.deltaTime * 10);

            if (Input.acceleration.x > 0f)
                steering = Mathf.Lerp(steering, Mathf.Clamp((Input.acceleration.x * Input.acceleration.x * 1.8f), 0f, 1f), Time.deltaTime * 10);

        }

        if (!SensorAcik)
        {
            if (steerInput < steering)
            {
                // Moving back toward centre uses the release times, and moving outward or past
                // zero uses the steer times.
                float speedFactor = steering > 0 ? (1f / (steerReleaseTime + veloSteerReleaseTime * velo))
                                                 : (1f / (steerTime + veloSteerTime * velo));
                if (steering > idealSteering)
                {
                    // Steering beyond the slip-matching value speeds up the move: a difference of
                    // 0.5 with factor 4 makes it 3× faster.
                    speedFactor *= 1f + (steering - idealSteering) * steerCorrectionFactor;
                }
                steering -= speedFactor * Time.deltaTime * 2f;
                // Stops at steerInput so the step never overshoots it.
                if (steerInput > steering)
                {
                    steering = steerInput;
                }
            }
            else if (steerInput > steering)
            {
                float speedFactor = steering < 0 ? (1f / (steerReleaseTime + veloSteerReleaseTime * velo))
                                                 : (1f / (steerTime + veloSteerTime * velo));
                if (steering < idealSteering)
                {
                    speedFactor *= 1f + (idealSteering - steering) * steerCorrectionFactor;
                }
                steering += speedFactor * Time.deltaTime * 2f;
                if (steerInput < steering)
                {
                    steering = steerInput;
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.UpArrow)) { 
            Gaz = true;
            ThrottleDegeri = 1;
            ThrottleInputDegeri = 1;
        }

        if (Input.GetKeyDown(KeyCode.DownArrow)) { 
            Fren = true;
            ThrottleDegeri = 1;
            ThrottleInputDegeri = 1;
        }

        if (Input.GetKeyUp(KeyCode.UpArrow)) { 
            Gaz = false;
            ThrottleDegeri = 0;
            ThrottleInputDegeri = 1;
        }

        if (Input.GetKeyUp(KeyCode.DownArrow)) { 
            Fren = false;
            ThrottleDegeri = 0;
            ThrottleInputDegeri = 1;
        }

        // Local copies let the reverse swap change roles without touching the public flags.
        bool gaz = Gaz;
        bool fren = Fren;

        if (drivetrain.automatic && drivetrain.gear == 0)
        {
            // Round(speed·4.5) < 20 holds below about 4.33 speed. Then Fren drives and Gaz brakes.
            if (Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude * 4.5f) < 20) {
                GeriGidebilir = true;
            }
            if (GeriGidebilir) { 
                gaz = Fren; 
                fren = Gaz; 
            }
            if (Gaz)
            {
                GeriGidebilir = false;
                // Gaz in gear 0 always brakes, and the latch re-arms next frame if speed is still
                // low.
                fren = Gaz;
            }
        }

        if (gaz) {
            ESP = false;
            // Without slip, or with traction control off, throttle jumps straight to the target.
            // Otherwise it falls by 1/(2·throttleReleaseTime) per second (1/s by default) and ESP
            // is raised.
            if (drivetrain.slipRatio < 0.1f) {
                throttle = ThrottleDegeri;
                throttleInput = ThrottleInputDegeri * ThrottleDegeri;
                ESP = false;
            } else if(!tractionControl) {
                throttle = ThrottleDegeri;
                throttleInput = ThrottleInputDegeri * ThrottleDegeri;
                ESP = false;
            } else { 
                // Control throttle when wheels slip:
                throttle -= Time.deltaTime / (throttleReleaseTime * 2f);
                ESP = true;

            }
            // A negative throttleInput left over from braking snaps to 1, and any brake is
            // cancelled.
            if (throttleInput < 0f) throttleInput = 1f;
            this.brake = 0f;
        }else{
            ESP = false;
            // With no gaz, throttle decays over throttleReleaseTime, or far quicker (0.1 s) when
            // slip is 0.2 or more.
            if (drivetrain.slipRatio < 0.2f) {
                throttle -= Time.deltaTime / throttleReleaseTime;
            } else {
                throttle -= Time.deltaTime / throttleReleaseTimeTraction;
            }
        }
        throttle = Mathf.Clamp01(throttle);

        // Brake reaches full in throttleTime seconds, or throttleTimeTraction while slipping.
        // Throttle is cut, and throttleInput slides toward -1 at the same rate.
        if (fren) {
            if (drivetrain.slipRatio < 0.2f) {
                this.brake += Time.deltaTime / throttleTime;
            } else {
                this.brake += Time.deltaTime / throttleTimeTraction;
            }
            throttle = 0f;
            throttleInput -= Time.deltaTime / throttleTime;
            foreach (GameObject fr in FrenLambasiNesnesi){
                // Renderer.materials hands back instanced copies, whose names carry the "
                // (Instance)" suffix that this check matches.
                for (int j = 0; j < fr.gameObject.GetComponent<Renderer>().materials.Length; j++){
                    if (fr.gameObject.GetComponent<Renderer>().materials[j].name == "FrenLambasiMaterial (Instance)") {
                        fr.gameObject.GetComponent<Renderer>().materials[j].color = FrenLambasiAcikRenk;
                    }
                }
            }
            FrenLambalariLights.SetActive(true);
        }else {
            if (drivetrain.slipRatio < 0.2f) {
                this.brake -= Time.deltaTime / throttleReleaseTime;
            } else {
                this.brake -= Time.deltaTime / throttleReleaseTimeTraction;
            }
            foreach (GameObject fr in FrenLambasiNesnesi){
                for (int j = 0; j < fr.gameObject.GetComponent<Renderer>().materials.Length; j++){
                    if (fr.gameObject.GetComponent<Renderer>().materials[j].name == "FrenLambasiMaterial (Instance)") {
                        fr.gameObject.GetComponent<Renderer>().materials[j].color = FrenLambasiKapaliRenk;
                    }
                }
            }
            FrenLambalariLights.SetActive(false);
        }
        this.brake = Mathf.Clamp01(this.brake);

        throttleInput = Mathf.Clamp(throttleInput, -1f, 1f);

        if (Input.GetKeyDown(KeyCode.Space)){ 
            // HandBrakeKey is true only from press to release, though other code may also set it.
            HandBrakeKey = Input.GetKey (KeyCode.Space);
        }


        if (Input.GetKeyUp(KeyCode.Space)) { 
            HandBrakeKey = false;
        }



        // Handbrake ramps 0→1 over one second while held, and back down over one second.
        handbrake = Mathf.Clamp01(handbrake + (HandBrakeKey ? 1 : -1) * Time.deltaTime);

        // Avoid shifting<->throttle bounce:
        float shiftThrottleFade = Mathf.Clamp01((Time.time - lastShiftTime) / shiftSpeed);

        // The fade limits throttle after a shift: 0.4 s after one, with shiftSpeed 0.8, only half
        // the throttle is passed on.
        drivetrain.throttle = throttle * shiftThrottleFade;
        drivetrain.throttleInput = throttleInput;

        // VitesArti is checked every frame, unlike the key, so whatever sets it must clear it or a
        // shift happens each frame.
        if (Input.GetKeyDown (KeyCode.A) || VitesArti) {
            // This frame's throttle is already sent, so the fade takes effect from the next frame.
            lastShiftTime = Time.time;
            drivetrain.ShiftUp();
        }


        if (Input.GetKeyDown (KeyCode.Z) || VitesEksi) {
            lastShiftTime = Time.time;
            drivetrain.ShiftDown();
        }

        // Every wheel receives identical brake, handbrake and steering.
        foreach (Wheel wheel in wheels) {
            wheel.brake = this.brake;
            wheel.handbrake = handbrake;
            wheel.steering = steering;
            }
        HızTextNesnesi.text = Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude * HizCarpani).ToString();
    }
}
