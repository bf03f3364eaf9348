/*
 * Drives a car made by Sahne.Pist through the stub engine and checks its state: speed, gears,
 * brake lights, steering, anti-roll, traction control, scoring kept in PlayerPrefs, sounds,
 * crashes, drag, and an AI car that follows points. xUnit builds a new instance for every test, so
 * the constructor's Sahne.Pist call runs before each one and fills the fields with that car's
 * object, CarController and Drivetrain. A test presses and releases keys through Engine, advances
 * time with Engine.Run or Engine.Frame, and then asserts on component values. Hold wraps a press,
 * a run and a release, Made picks out sound children by their order, and AiCar builds a second car
 * with its own points for the three AI tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs that drive the example's car on Drivetrain and Wheel: 1, 7, 8, 10, 15, 19, 22, 23.</summary>
public class DrivingTests : SceneTest
{
	readonly GameObject araba;
	readonly CarController car;
	readonly Drivetrain drivetrain;

	public DrivingTests()
	{
		araba = Sahne.Pist();
		car = araba.GetComponent<CarController>();
		drivetrain = araba.GetComponent<Drivetrain>();
	}

	Rigidbody Body { get { return araba.GetComponent<Rigidbody>(); } }
	/// <summary>
	/// Speed along the car's own forward axis: positive when it drives ahead and negative when it
	/// reverses, whichever way the car faces in the world.
	/// </summary>
	float Forward { get { return Vector3.Dot(Body.velocity, araba.transform.forward); } }

	// The sources ArabaSesKontrol makes: skid, two musics, two shift sounds, slow-motion start and end.
	AudioSource Made(int i)
	{
		// Takes the i-th direct child named "audio" in child order, so the indices depend on the
		// order in which those children were added; ElementAt throws if there are fewer than i +
		// 1.
		return araba.transform.Cast<Transform>().Where(t => t.name == "audio").ElementAt(i).GetComponent<AudioSource>();
	}

	void Hold(KeyCode key, float seconds)
	{
		Engine.Press(key);
		Engine.Run(seconds);
		Engine.Release(key);
		// One more frame runs after the release, so the key has been up for a frame before Hold
		// returns.
		Engine.Frame();
	}

	[Fact]
	public void Up_drives_forward_through_the_gears_and_shows_the_speed()
	{
		Engine.Press(KeyCode.UpArrow);
		Engine.Run(8);
		Assert.True(Forward > 25);
		Assert.True(drivetrain.gear >= 4);
		Assert.InRange(drivetrain.rpm, 1000, drivetrain.maxRPM);
		// The shown speed is the velocity's magnitude times 4, rounded: at 12.3 m/s that is 49.2,
		// shown as "49".
		Assert.Equal(Mathf.Round(Body.velocity.magnitude * 4).ToString(), car.HızTextNesnesi.text);
	}

	[Fact]
	public void Down_brakes_with_the_lights_then_reverses_and_Up_goes_forward_again()
	{
		Hold(KeyCode.UpArrow, 4);
		// The first read of materials makes the renderer's own copies, and later reads return
		// those same copies, so this reference sees any recolouring done through materials.
		Material lamba = car.FrenLambasiNesnesi[0].GetComponent<Renderer>().materials[0];
		Engine.Press(KeyCode.DownArrow);
		Engine.Frame();
		Assert.True(car.FrenLambalariLights.activeSelf);
		Assert.Equal(car.FrenLambasiAcikRenk, lamba.color);
		Engine.Run(3.5f);
		// Holding Down after the car has stopped is expected to leave gear 0 with the car moving
		// backward at more than 1 m/s.
		Assert.Equal(0, drivetrain.gear);
		Assert.True(Forward < -1);
		Engine.Release(KeyCode.DownArrow);
		Engine.Frame();
		Assert.False(car.FrenLambalariLights.activeSelf);
		Assert.Equal(car.FrenLambasiKapaliRenk, lamba.color);
		Engine.Press(KeyCode.UpArrow);
		Engine.Run(6);
		Assert.True(drivetrain.gear >= 2 && Forward > 1);
	}

	[Fact]
	public void Arrows_and_tilt_steer_and_A_and_Z_shift()
	{
		Hold(KeyCode.UpArrow, 3);
		Hold(KeyCode.RightArrow, 1);
		float sag = araba.transform.eulerAngles.y;
		// The stub's eulerAngles gives values from 0 to 360, so a right turn from 0 shows as a
		// small positive yaw, not as a negative one.
		Assert.InRange(sag, 10, 180);
		car.SensorAcik = true;
		Engine.acceleration = new Vector3(-0.8f, 0, 0);
		Engine.Run(0.7f);
		// With the sensor on, an x tilt of -0.8 must turn the car left by more than 5 degrees in
		// 0.7 s.
		Assert.True(araba.transform.eulerAngles.y < sag - 5);
		drivetrain.automatic = false;
		int vites = drivetrain.gear;
		Key(KeyCode.A);
		Assert.Equal(vites + 1, drivetrain.gear);
		Key(KeyCode.Z);
		Key(KeyCode.Z);
		// With automatic shifting off, A gives vites + 1 and the two Z presses then give vites -
		// 1.
		Assert.Equal(vites - 1, drivetrain.gear);
	}

	[Fact]
	public void Anti_roll_bar_pushes_the_outer_wheel_back_in_a_turn()
	{
		Hold(KeyCode.UpArrow, 3);
		Engine.Press(KeyCode.RightArrow);
		Engine.Run(1);
		Assert.True(car.wheels[0].compression > car.wheels[1].compression);
		Assert.True(car.wheels[0].suspensionForceInput > 0);
		// In the right turn the first wheel is compressed more, and the two inputs must be exact
		// opposites.
		Assert.Equal(-car.wheels[0].suspensionForceInput, car.wheels[1].suspensionForceInput);
	}

	[Fact]
	public void Drift_button_toggles_traction_control_grip_and_colour()
	{
		DriftButon drift = Add<DriftButon>("Drift", typeof(Button));
		drift.DriftAcikOn = 0.9f;
		drift.DriftAcikArka = 0.6f;
		drift.DriftKapaliOn = drift.DriftKapaliArka = 1;
		drift.Renk = new Color32(255, 0, 0, 255);
		Engine.Frame();
		Down(drift);
		Assert.False(car.tractionControl);
		// The first two wheels take DriftAcikOn and the last two DriftAcikArka.
		Assert.Equal(new[] { 0.9f, 0.9f, 0.6f, 0.6f }, car.wheels.Select(w => w.grip));
		Assert.Equal((Color)drift.Renk, drift.GetComponent<Button>().colors.normalColor);
		Down(drift);
		Assert.True(car.tractionControl);
		Assert.All(car.wheels, w => Assert.Equal(1, w.grip));
		// The expected colour is the Color32 divided by 255, about (0.392, 0.392, 0.392, 0.588),
		// and it must match exactly.
		Assert.Equal((Color)new Color32(100, 100, 100, 150), drift.GetComponent<Button>().colors.normalColor);
	}

	[Fact]
	public void ESP_buttons_switch_traction_control_and_the_lamp_shows_it_cutting_in()
	{
		ESP_Buton esp = Add<ESP_Buton>("ESP", typeof(Button)), off = Add<ESP_Buton>("ESPOff", typeof(Button));
		esp.ESPButon = off.ESPButon = esp.gameObject;
		esp.ESPOFFButon = off.ESPOFFButon = off.gameObject;
		// Both ESP buttons hold the same references to each other and to the car, so either one
		// can switch the other.
		esp.ArabaNesnesi = off.ArabaNesnesi = araba;
		Button lamba = Add<ESPLambası>("ESPLambasi", typeof(Button)).GetComponent<Button>();
		Engine.Frame();
		Down(esp);
		Assert.False(car.tractionControl);
		Assert.Equal(Color.black, esp.GetComponent<Button>().colors.normalColor);
		Down(off);
		Assert.True(car.tractionControl);
		Assert.Equal(Color.black, off.GetComponent<Button>().colors.normalColor);
		Engine.Press(KeyCode.UpArrow);
		Engine.Run(0.5f);
		Assert.True(car.ESP);
		Assert.Equal(Color.yellow, lamba.colors.normalColor);
		Engine.Run(4);
		Assert.False(car.ESP);
		Assert.NotEqual(Color.yellow, lamba.colors.normalColor);
	}

	[Fact]
	public void Speed_over_200_scores_with_its_icon_and_P_adds_10000()
	{
		Engine.Press(KeyCode.UpArrow);
		Engine.Run(22);
		// A shown value above 200 means more than 50 m/s, going by the ×4 rule of the first test.
		Assert.True(int.Parse(car.HızTextNesnesi.text) > 200);
		Assert.True(GameObject.Find("YuksekHizIcon").GetComponent<Image>().enabled);
		int puan = PlayerPrefs.GetInt("Puan");
		Assert.True(puan > 0);
		// Frames of 1/120 s score the same 60 a second.
		for (int i = 0; i < 60; i++)
		{
			Time.timeScale = 0.5f;
			Engine.Frame();
		}
		// 60 frames of 1/120 s make 0.5 s, and at 60 points a second that is 30, give or take one.
		Assert.InRange(PlayerPrefs.GetInt("Puan") - puan, 29, 31);
		puan = PlayerPrefs.GetInt("Puan");
		Engine.Release(KeyCode.UpArrow);
		Key(KeyCode.P);
		// The upper bound leaves room for the few points scored during the frames Key runs.
		Assert.InRange(PlayerPrefs.GetInt("Puan") - puan, 10000, 10003);
		Assert.Equal(PlayerPrefs.GetInt("Puan").ToString(), GameObject.Find("PuanText").GetComponent<Text>().text);
	}

	[Fact]
	public void A_drift_with_the_handbrake_scores_and_shows_the_drift_icon()
	{
		car.tractionControl = false;
		// Traction control off and rear grip cut to 0.6 let the handbrake turn break the rear
		// wheels loose.
		car.wheels[2].grip = car.wheels[3].grip = 0.6f;
		Hold(KeyCode.UpArrow, 4);
		Assert.False(GameObject.Find("DriftIcon").GetComponent<Image>().enabled);
		Engine.Press(KeyCode.RightArrow);
		Engine.Press(KeyCode.Space);
		Engine.Run(1);
		Assert.True(Mathf.Abs(car.wheels[2].KaymaMiktari) > 13);
		Assert.True(GameObject.Find("DriftIcon").GetComponent<Image>().enabled);
		int puan = PlayerPrefs.GetInt("Puan");
		Assert.True(puan > 0);
		// In the drift's slow motion, at 0.5, frames are 1/120 s and still score 60 a second.
		Time.timeScale = 0.5f;
		Engine.Run(0.25f);
		// The expected 15 is 60 points a second times the 0.25 s run.
		Assert.InRange(PlayerPrefs.GetInt("Puan") - puan, 14, 16);
	}

	[Fact]
	public void Engine_shift_music_and_skid_sounds_follow_the_car()
	{
		ArabaSesKontrol ses = araba.GetComponent<ArabaSesKontrol>();
		Engine.Press(KeyCode.UpArrow);
		Engine.Run(0.5f);
		Assert.False(Made(3).isPlaying);
		Assert.Equal(0.25f, Made(1).volume);
		Engine.Run(6);
		// The pitch follows 0.5 + 1.2·rpm/maxRPM: at half of maxRPM that is 1.1; the check uses
		// four decimal places.
		Assert.Equal((.5f + 1.2f * drivetrain.rpm / drivetrain.maxRPM), ses.MotorSesi[0].pitch, 4);
		Assert.True(Made(3).isPlaying && Made(4).isPlaying && ses.EgzosPatlatmaAteş[0].isPlaying);
		Assert.Equal(0, Made(1).volume);
		Assert.Equal(0.25f, Made(2).volume);
		Engine.Release(KeyCode.UpArrow);
		Engine.Press(KeyCode.DownArrow);
		Engine.Press(KeyCode.Space);
		Engine.Run(0.6f);
		Assert.True(Made(0).volume > 0);
	}

	[Fact]
	public void Crash_sound_is_chosen_by_speed_and_slow_motion_plays_its_effects()
	{
		ArabaSesKontrol ses = araba.GetComponent<ArabaSesKontrol>();
		new GameObject("Duvar").AddComponent<BoxCollider>().size = new Vector3(10, 3, 1);
		// The wall is a 10 by 3 by 1 box centred at (0, 1, 5); at 30 m/s the car covers 6 m during
		// the 0.2 s run.
		GameObject.Find("Duvar").transform.position = new Vector3(0, 1, 5);
		Engine.Frame();
		Body.velocity = new Vector3(0, 0, 30);
		Engine.Run(0.2f);
		Assert.True(ses.HızlıÇarpmaSesi.isPlaying);
		Assert.False(ses.ÇokYavaşÇarpmaSesi.isPlaying || ses.YavaşÇarpmaSesi.isPlaying);
		araba.transform.position = new Vector3(0, 0.45f, 0);
		// Moved back and sent off at only 5 m/s, the car's second hit on the wall must choose the
		// slowest crash sound.
		Body.velocity = new Vector3(0, 0, 5);
		Engine.Run(1);
		Assert.True(ses.ÇokYavaşÇarpmaSesi.isPlaying);
		araba.GetComponent<YakıtPuanKontrol>().enabled = false;
		Time.timeScale = 0.4f;
		Engine.Frame();
		Assert.True(Made(5).isPlaying);
		Time.timeScale = 1;
		Engine.Frame();
		Assert.True(Made(6).isPlaying);
		// Dropping timeScale to 0.4 starts source 5, and going back to 1 starts source 6 and stops
		// source 5.
		Assert.False(Made(5).isPlaying);
	}

	ArabaYolTakipDRAVEVIO AiCar(params Vector3[] points)
	{
		Wheel[] wheels;
		ArabaYolTakipDRAVEVIO ai = Sahne.Araba("AI", new Vector3(20, 0.45f, 0), out wheels).AddComponent<ArabaYolTakipDRAVEVIO>();
		ai.wheels = wheels;
		ai.YonBul = new GameObject("YonBul");
		ai.YonBul.transform.parent = ai.transform;
		ai.YonBul.transform.localPosition = Vector3.zero;
		ai.DonusNoktalari = new GameObject("Noktalar").transform;
		foreach (Vector3 p in points)
		{
			GameObject nokta = new GameObject("Nokta");
			nokta.transform.position = p;
			nokta.transform.parent = ai.DonusNoktalari;
		}
		ai.waypoint = new Transform[points.Length];
		return ai;
	}

	[Fact]
	public void AI_car_drives_round_its_points()
	{
		// The four corners of a 60 by 100 rectangle; 120 runs of 0.5 s give the car 60 s to come
		// within 12 of each corner.
		ArabaYolTakipDRAVEVIO ai = AiCar(new Vector3(20, 0, 50), new Vector3(80, 0, 50), new Vector3(80, 0, -50), new Vector3(20, 0, -50));
		float[] nearest = { 1000, 1000, 1000, 1000 };
		for (int i = 0; i < 120; i++)
		{
			Engine.Run(0.5f);
			for (int j = 0; j < 4; j++) nearest[j] = Mathf.Min(nearest[j], Vector3.Distance(ai.transform.position, ai.waypoint[j].position));
		}
		Assert.All(nearest, d => Assert.True(d < 12));
	}

	[Fact]
	public void AI_car_far_from_its_target_for_10_s_is_put_on_it()
	{
		ArabaYolTakipDRAVEVIO ai = AiCar(new Vector3(20, 0, 1000));
		Engine.Run(9.9f);
		Assert.True(ai.transform.position.z < 900);
		Engine.Run(0.2f);
		// The car cannot cover 1000 m in 10 s, so a z from 995 to 1010 just after the 10 s mark
		// means it was put at its target.
		Assert.InRange(ai.transform.position.z, 995, 1010);
	}

	[Fact]
	public void AI_car_steers_the_short_way_across_north_and_drives_on_over_its_point()
	{
		ArabaYolTakipDRAVEVIO ai = AiCar(new Vector3(10, 0, 50));
		// From (20, 0) the point lies 10 to the left and 50 ahead, a heading of about -11.3
		// degrees, or 348.7 degrees; from a heading of 20 the short way turns left by about 31
		// degrees across north, so the steering must be negative, not a right turn of about 329
		// degrees.
		ai.transform.rotation = Quaternion.Euler(0, 20, 0);
		Engine.Frame();
		Assert.True(ai.wheels[0].steering < 0);
		ai.waypoint[0].position = ai.transform.position;
		System.Diagnostics.Stopwatch saat = System.Diagnostics.Stopwatch.StartNew();
		Engine.Run(1);
		// The point now lies on the car; the wall-clock limit fails the test if that makes the
		// one-second run take longer than 2 s.
		Assert.True(saat.ElapsedMilliseconds < 2000);
	}

	[Fact]
	public void Drag_slows_each_local_axis_by_its_own_coefficient()
	{
		Rigidbody body = Add<Rigidbody>("Kutu");
		body.useGravity = false;
		body.mass = 10;
		body.gameObject.AddComponent<AerodynamicResistance>();
		// Turned 90 degrees about y, the body's local z points along world x and its local x along
		// world -z.
		body.transform.rotation = Quaternion.Euler(0, 90, 0);
		body.velocity = new Vector3(10, 0, 10);
		Engine.Run(1);
		Assert.True(body.velocity.x < 10 && body.velocity.z > 0);
		// Going by that mapping, x staying above twice z means the drag on the local z axis is the
		// weaker one.
		Assert.True(body.velocity.x > 2 * body.velocity.z);
		// In slow motion the frames are shorter, and the drag a second of game time stays the same.
		Vector3 hiz = body.velocity;
		body.velocity = new Vector3(10, 0, 10);
		araba.GetComponent<YakıtPuanKontrol>().enabled = false;
		Time.timeScale = 0.5f;
		Engine.Run(1);
		// The slow-motion result must match the normal-speed velocity to three decimal places.
		Assert.Equal(hiz.x, body.velocity.x, 3);
	}
}
