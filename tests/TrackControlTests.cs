/*
 * Tests for the track's controls and helpers: gear and pedal buttons, the throttle slider and
 * pressure pedal, exhaust pops, slow motion, respawn, a waypoint mover, a wheel-collider car,
 * traffic lights, the minimap, screenshots, the touch log, quitting and ads. Most tests build a
 * minimal car with Car(), whose own components are off, so each control's effect on CarController
 * and Drivetrain fields can be read directly. Others build just the objects a single component
 * uses, then step frames or send pointer events and check positions, flags, time scale, files or
 * ad state. Ads are checked through InterstitialAd.IsLoaded and BannerView.Shown.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 2-6, 16-18, 20, 21, 24-29 of shared/JOBS.md: the track's controls, helpers and ads.</summary>
public class TrackControlTests : SceneTest
{
	// The car as the controls see it; its own messages are off, as it has no wheels or HUD here.
	static CarController Car(float rpm = 0)
	{
		// The saved car name and the object's name are both "Araba1", so the two stay in step.
		PlayerPrefs.SetString("Araba", "Araba1");
		CarController c = Add<CarController>("Araba1", typeof(AudioSource), typeof(ParticleSystem));
		Drivetrain d = c.GetComponent<Drivetrain>();
		// The Drivetrain's rpm is set by hand, which controls whether the exhaust pops.
		c.enabled = d.enabled = false;
		d.rpm = rpm;
		EgzosPatlatma e = c.gameObject.AddComponent<EgzosPatlatma>();
		e.ArabaNesnesi = c.gameObject;
		e.EgzosPatlatmaEfekti = c.GetComponent<AudioSource>();
		e.EgzosPatlatmaAteş = new[] { c.GetComponent<ParticleSystem>() };
		return c;
	}

	static bool Popped(Component c)
	{
		// A pop means both the sound and the flame particles are playing.
		return c.GetComponent<AudioSource>().isPlaying && c.GetComponent<ParticleSystem>().isPlaying;
	}

	static GameObject At(string name, float x, float y, float z, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		// The parent is set after the world position, which keeps that position when the object is
		// placed under the parent.
		g.transform.parent = parent;
		return g;
	}

	[Fact]
	public void GearButtonsSwitchManualAndShift()
	{
		Drivetrain d = Car().GetComponent<Drivetrain>();
		VitesCanvasScript[] b = new[] { "A", "M", "+", "-" }.Select(n => Add<VitesCanvasScript>(n)).ToArray();
		foreach (VitesCanvasScript v in b)
		{
			v.AButon = b[0].gameObject; v.MButon = b[1].gameObject; v.ArtıButon = b[2].gameObject; v.EksiButon = b[3].gameObject;
		}
		// Joins the names of the active buttons, so "M+-" means manual mode with both shift
		// buttons showing.
		Func<string> shown = () => string.Concat(b.Where(v => v.gameObject.activeSelf).Select(v => v.name));
		Engine.Frame();
		Assert.Equal("A", shown());
		// Pressing A switches to manual, which hides A and shows M, + and -.
		Down(b[0]);
		Assert.False(d.automatic);
		Assert.Equal("M+-", shown());
		int gear = d.gear;
		Down(b[2]);
		Assert.Equal(gear + 1, d.gear);
		Down(b[3]);
		Down(b[3]);
		// One up-shift and two down-shifts leave the gear one below where it started.
		Assert.Equal(gear - 1, d.gear);
		Down(b[1]);
		Assert.True(d.automatic);
		Assert.Equal("A", shown());
	}

	[Fact]
	public void OnScreenButtonsDriveAndSetTheCarControls()
	{
		CarController c = Sahne.Pist().GetComponent<CarController>();
		Rigidbody body = c.GetComponent<Rigidbody>();
		ButtonKontrol[] b = new[] { "GazPedalı", "FrenPedalı", "SagYon", "SolYon", "ElFreni" }.Select(n =>
		{
			ButtonKontrol k = Add<ButtonKontrol>(n);
			k.ButonAdı = n;
			return k;
		}).ToArray();
		Engine.Frame();
		Down(b[0]);
		// Three seconds of gas push the track car above 5.
		Engine.Run(3);
		Assert.True(body.velocity.magnitude > 5);
		Up(b[0]);
		// Releasing either pedal sets the input value back to 1, while pressing the brake sets it
		// to -1.
		Assert.True(!c.Gaz && c.ThrottleDegeri == 0 && c.ThrottleInputDegeri == 1);
		Down(b[1]);
		Assert.True(c.Fren && c.ThrottleDegeri == 1 && c.ThrottleInputDegeri == -1);
		Up(b[1]);
		Assert.True(!c.Fren && c.ThrottleDegeri == 0 && c.ThrottleInputDegeri == 1);
		float speed = body.velocity.magnitude;
		// A drag onto the gas button counts as pressing it, adding more than 3 to the speed over 2
		// s.
		Drag(b[0]);
		Engine.Run(2);
		Assert.True(body.velocity.magnitude > speed + 3);
		Down(b[2]);
		Assert.Equal(1, c.steerInput);
		// Dragging onto the left button flips steering from 1 to -1, and releasing it sets
		// steering to 0.
		Drag(b[3]);
		Assert.Equal(-1, c.steerInput);
		Up(b[3]);
		Assert.Equal(0, c.steerInput);
		Down(b[4]);
		Assert.True(c.HandBrakeKey);
		Up(b[4]);
		Assert.False(c.HandBrakeKey);
	}

	[Fact]
	public void SliderThrottleFollowsSliderThenDrainsAndPops()
	{
		CarController c = Car(6000);
		GazPedalSlider p = Add<GazPedalSlider>("Gaz", typeof(Slider));
		Slider s = p.GazPedalSliderNesnesi = p.GetComponent<Slider>();
		Engine.Frame();
		s.value = 0.8f;
		Down(p);
		Engine.Frame();
		Assert.True(c.Gaz);
		// The throttle copies the slider's value while the pedal is held.
		Assert.Equal(0.8f, c.ThrottleDegeri);
		Assert.Equal(0.8f, s.value);
		s.value = 0.6f;
		Drag(p);
		Engine.Frame();
		Assert.Equal(0.6f, c.ThrottleDegeri);
		Up(p);
		// Letting go at 6000 rpm cuts the gas and pops the exhaust.
		Assert.True(!c.Gaz && c.ThrottleDegeri == 0 && Popped(c));
		Engine.Run(0.2f);
		// The slider then drains from 0.6 to 0.2 in 0.2 s.
		Assert.Equal(0.2f, s.value, 3);
	}

	static GazPedalHassasiyet Pedal()
	{
		GazPedalHassasiyet p = Add<GazPedalHassasiyet>("Pedal", typeof(RectTransform), typeof(Image));
		p.transform.position = new Vector3(600, 300, 0);
		// The start marker is at y 400 and the end marker at y 100, a gap of 300.
		p.BaslangicNoktasiNesnesi = At("Bas", 600, 400, 0);
		p.SonNoktaNesnesi = At("Son", 600, 100, 0);
		Engine.Frame();
		return p;
	}

	[Fact]
	public void PressurePedalThrottleFollowsFingerHeight()
	{
		CarController c = Car(6000);
		GazPedalHassasiyet p = Pedal();
		// 225 below the start marker, on a 300 marker gap: 225 / 3 / 1.5 = 50 %.
		Down(p, 600, 175);
		Engine.Frame();
		Assert.True(c.Gaz);
		Assert.Equal(0.5f, c.ThrottleDegeri, 4);
		Up(p);
		Assert.True(!c.Gaz && c.ThrottleDegeri == 0 && Popped(c));
	}

	[Fact]
	public void PressurePedalThrottleIsClampedToZeroAndOne()
	{
		CarController c = Car();
		GazPedalHassasiyet p = Pedal();
		// A touch far below the end marker gives full throttle, and one at the start marker gives
		// none.
		Down(p, 600, -500);
		Engine.Frame();
		Assert.Equal(1, c.ThrottleDegeri);
		Drag(p, 600, 400);
		Engine.Frame();
		Assert.Equal(0, c.ThrottleDegeri);
	}

	[Fact]
	public void BrakePedalEnterBrakesAndLiftsGas()
	{
		CarController c = Car();
		FrenPedalScript f = Add<FrenPedalScript>("Fren", typeof(EventTrigger));
		f.ArabaNesnesi = c.gameObject;
		Engine.Frame();
		c.Gaz = true;
		// Entering the brake pedal is enough to brake, with no press needed, and it also lifts the
		// gas.
		Engine.Send<IPointerEnterHandler>(f.gameObject, h => h.OnPointerEnter(new PointerEventData()));
		Assert.True(c.Fren);
		Assert.False(c.Gaz);
	}

	[Fact]
	public void ExhaustPopsAboveItsRpm()
	{
		// 5001 is just above the limit, so the pop plays its sound and flames.
		CarController c = Car(5001);
		Engine.Frame();
		c.GetComponent<EgzosPatlatma>().Patlat();
		Assert.True(Popped(c));
	}

	[Fact]
	public void ExhaustStaysSilentAtItsRpmAndFlamesStartStopped()
	{
		CarController c = Car(5000);
		ParticleSystem fire = c.GetComponent<ParticleSystem>();
		// Flames already playing are stopped on the first frame, and at exactly 5000 rpm no pop
		// happens.
		fire.Play();
		Engine.Frame();
		Assert.False(fire.isPlaying);
		c.GetComponent<EgzosPatlatma>().Patlat();
		Assert.False(c.GetComponent<AudioSource>().isPlaying || fire.isPlaying);
	}

	// Time scale after a frame of a car at that height and speed; the drift slow motion is off,
	// since it overrides the jump (see the report on ZamanYavaslat).
	static Func<float, float, float> SlowMotion(out ZamanYavaslat z, out Image icon)
	{
		Rigidbody r = Add<Rigidbody>("Araba1");
		r.isKinematic = true;
		z = r.gameObject.AddComponent<ZamanYavaslat>();
		z.Tekerlek = At("Teker", 0, 0, 0, r.transform);
		z.YavaşlamaGörseli = new GameObject("Yavas");
		z.DriftYavaslatmaDurumu = false;
		icon = Add<Image>("DriftIcon");
		icon.enabled = false;
		// Each call places the car at height y with forward speed v, runs one frame and returns
		// Time.timeScale.
		return (y, v) =>
		{
			r.transform.position = new Vector3(0, y, 0);
			r.velocity = new Vector3(0, 0, v);
			Engine.Frame();
			return Time.timeScale;
		};
	}

	[Fact]
	public void SlowMotionWhenFastAndAirborneOrDrifting()
	{
		ZamanYavaslat z;
		Image icon;
		Func<float, float, float> run = SlowMotion(out z, out icon);
		// At height 5 and speed 13 the game slows to 0.4 and shows the slow-motion image.
		Assert.Equal(0.4f, run(5, 13));
		Assert.True(z.YavaşlamaGörseli.activeSelf);
		z.DriftYavaslatmaDurumu = icon.enabled = true;
		// Drifting with the drift icon shown gives 0.5 even at rest. With the icon hidden, time
		// runs at normal speed again and the image is hidden.
		Assert.Equal(0.5f, run(0, 0));
		icon.enabled = false;
		Assert.Equal(1, run(0, 0));
		Assert.False(z.YavaşlamaGörseli.activeSelf);
	}

	[Fact]
	public void NoSlowMotionWhenSlowLowOrOverGround()
	{
		ZamanYavaslat z;
		Image icon;
		Func<float, float, float> run = SlowMotion(out z, out icon);
		// A speed of 12 is not enough and a height of 1 is too low. Ground at y 3 under a car at
		// height 5 also cancels the slowdown.
		Assert.Equal(1, run(5, 12));
		Assert.Equal(1, run(1, 13));
		At("Yol", 0, 3, 0).AddComponent<BoxCollider>();
		Assert.Equal(1, run(5, 13));
		Assert.False(z.YavaşlamaGörseli.activeSelf);
	}

	[Fact]
	public void RespawnPutsCarUprightAboveNearestPointAndShowsAd()
	{
		PlayerPrefs.SetString("Araba", "Araba1");
		Rigidbody car = Add<Rigidbody>("Araba1");
		ArabaYenile points = Add<ArabaYenile>("Noktalar");
		points.transform.position = new Vector3(26, 9, 3);
		// The points sit at x 0, 20 and 50, each at height 2. The car at (26, 9, 3) is nearest to
		// the one at x 20.
		foreach (float x in new[] { 0f, 20f, 50f }) At("N", x, 2, 0, points.transform);
		YenileButon b = Add<YenileButon>("Yenile");
		b.YenilemeNoktaları = points.gameObject;
		Engine.Frame();
		InterstitialAd ad = b.interstitial;
		car.transform.position = new Vector3(26, 9, 3);
		car.transform.rotation = Quaternion.Euler(40, 90, 30);
		car.velocity = new Vector3(5, -3, 1);
		Down(b);
		// The car is placed 1.5 above the nearest point, at (20, 3.5, 0), with its velocity
		// cleared and its up axis pointing straight up.
		Assert.Equal(new Vector3(20, 3.5f, 0), car.transform.position);
		Assert.Equal(Vector3.zero, car.velocity);
		Vector3 up = car.transform.up;
		Assert.True(Math.Abs(up.x) < 1e-4 && Math.Abs(up.z) < 1e-4 && up.y > 0);
		// The ad loaded at start has been used, and a new loaded one has taken its place.
		Assert.False(ad.IsLoaded());
		Assert.True(b.interstitial.IsLoaded());
	}

	[Fact]
	public void WaypointMoverGoesRoundItsPointsAtTenASecond()
	{
		YolTakipDRAVEVIO m = Add<YolTakipDRAVEVIO>("Araba");
		m.DonusNoktalari = new GameObject("Noktalar").transform;
		Vector3[] p = { new Vector3(0, 0, 20), new Vector3(20, 0, 20), new Vector3(20, 0, 0) };
		foreach (Vector3 v in p) At("N", v.x, v.y, v.z, m.DonusNoktalari);
		m.waypoint = new Transform[3];
		string seen = "";
		float path = 0;
		// From the origin the legs are 20, 20 and 20, then about 28.3 back to the first point,
		// 88.3 in all. The remaining 11.7 of the 100 units does not reach the second point again,
		// which gives "0120".
		for (int f = 0; f < 600; f++)
		{
			Vector3 last = m.transform.position;
			Engine.Frame();
			path += Vector3.Distance(last, m.transform.position);
			for (int i = 0; i < 3; i++)
				if (Vector3.Distance(m.transform.position, p[i]) < 1 && !seen.EndsWith("" + i)) seen += i;
		}
		Assert.Equal("0120", seen);
		Assert.Equal(100, path, 1);
	}

	[Fact]
	public void SimpleCarDrivesSteersAndBrakesOnWheelColliders()
	{
		Rigidbody r = Add<Rigidbody>("Araba");
		r.mass = 1000;
		r.inertiaTensor = new Vector3(1500, 1700, 400);
		r.transform.position = new Vector3(0, 1, 0);
		At("Yol", 0, -0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		ArabaKontrol_DRAVEVIO k = r.gameObject.AddComponent<ArabaKontrol_DRAVEVIO>();
		k.MotorGucu = 500;
		k.YonlendirmeGucu = 30;
		Func<float, float, WheelCollider> wheel = (x, z) => At("W", x, 0.7f, z, r.transform).AddComponent<WheelCollider>();
		k.TekerCollider_OSol = wheel(-1, 1.5f);
		k.TekerCollider_OSag = wheel(1, 1.5f);
		k.TekerCollider_ASol = wheel(-1, -1.5f);
		k.TekerCollider_ASag = wheel(1, -1.5f);
		k.TekerNesne_OSol = At("M", 0, 0, 0).transform;
		k.TekerNesne_OSag = At("M", 0, 0, 0).transform;
		k.TekerNesne_ASol = At("M", 0, 0, 0).transform;
		k.TekerNesne_ASag = At("M", 0, 0, 0).transform;
		Engine.Press(KeyCode.W);
		Engine.Press(KeyCode.D);
		Engine.Run(1);
		// W drives with the full 500 torque and D steers by the full 30 degrees.
		Assert.Equal(500, Math.Abs(k.TekerCollider_OSol.motorTorque));
		Assert.Equal(30, k.TekerCollider_OSag.steerAngle);
		Assert.True(r.velocity.magnitude > 1);
		Assert.NotEqual(Quaternion.identity, k.TekerNesne_ASol.rotation);
		Engine.Press(KeyCode.Space);
		Engine.Frame();
		// Space puts 20 of brake torque on the rear wheels and none on the front wheels. Releasing
		// it clears the brake torque.
		Assert.True(k.TekerCollider_ASag.brakeTorque == 20 && k.TekerCollider_OSag.brakeTorque == 0);
		Engine.Release(KeyCode.Space);
		Engine.Frame();
		Assert.Equal(0, k.TekerCollider_ASag.brakeTorque);
	}

	[Fact]
	public void TrafficLightCyclesRedYellowGreenYellow()
	{
		TrafikIsikKontrol t = Add<TrafikIsikKontrol>("Isik");
		t.KırmızıIşıklar = new[] { new GameObject("K") };
		t.SarıIşıklar = new[] { new GameObject("S") };
		t.YeşilIşıklar = new[] { new GameObject("Y") };
		Func<string> lit = () => string.Concat(new[] { t.KırmızıIşıklar[0], t.SarıIşıklar[0], t.YeşilIşıklar[0] }.Where(g => g.activeSelf).Select(g => g.name));
		string seen = "";
		// The checks fall at 0.1, 9.9, 10.1, 10.9, 11.1, 20.9, 21.1, 21.9 and 22.1 s, so red and
		// green each last about 10 s, with about 1 s of yellow between them.
		foreach (float s in new[] { 0.1f, 9.8f, 0.2f, 0.8f, 0.2f, 9.8f, 0.2f, 0.8f, 0.2f })
		{
			Engine.Run(s);
			seen += lit();
		}
		Assert.Equal("KKSSYYSSK", seen);
	}

	[Fact]
	public void MinimapKeepsOverTargetAtItsHeight()
	{
		HaritaNesneTakipEt m = Add<HaritaNesneTakipEt>("Harita");
		m.yPozisyonu = 50;
		m.TakipEdilecekNesne = At("Araba", 3, 7, -4);
		Engine.Frame();
		m.TakipEdilecekNesne.transform.position = new Vector3(10, 2, 5);
		Engine.Frame();
		// The minimap takes x and z from the target and keeps its own height of 50.
		Assert.Equal(new Vector3(10, 50, 5), m.transform.position);
	}

	[Fact]
	public void FKeySavesOneScreenshot()
	{
		Add<EkranYakala>("Kamera");
		Engine.Frame();
		Engine.Press(KeyCode.F);
		Engine.Frame();
		// The expected name uses the time of the frame after the key press, and the file is taken
		// on the next frame.
		string name = "FAD_ASTON_" + Time.time + ".png";
		Engine.Frame();
		string[] files = Directory.GetFiles(".", "FAD_ASTON_*.png");
		// The files are deleted before the assert, so they are removed even when the assert fails.
		foreach (string f in files) File.Delete(f);
		Assert.Equal(new[] { Path.Combine(".", name) }, files);
	}

	[Fact]
	public void TouchLogNamesGasButtonHits()
	{
		TiklandiScript t = Add<TiklandiScript>("Log");
		t.GasButton = Add<GUIElement>("GasButton");
		t.GasButton.screenRect = new Rect(0, 0, 100, 100);
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		// Console output is captured and restored in the finally block, so a failure cannot leave
		// it redirected.
		Console.SetOut(log);
		try
		{
			foreach (float x in new[] { 50f, 150f })
			{
				Engine.touches = new[] { new Touch { position = new Vector2(x, 50), phase = TouchPhase.Began } };
				Engine.Frame();
			}
			Engine.touches = new[] { new Touch { phase = TouchPhase.Ended } };
			Engine.Frame();
		}
		finally
		{
			Console.SetOut(old);
		}
		// Each touch that begins writes one line, a touch inside the gas button's rect writes one
		// more, and the ended touch writes a final line.
		Assert.Equal("Dokundu|Gaza bastıı|Dokundu|Bıraktııııı|", log.ToString().Replace(Environment.NewLine, "|"));
	}

	[Fact]
	public void EscapeQuitsAndBackQuitsWhenTheLoadedAdIsClosed()
	{
		CIKIS_TAM c = Add<CIKIS_TAM>("Cikis");
		Engine.Frame();
		InterstitialAd ad = c.interstitial;
		// Escape quits at once and leaves the loaded ad unused.
		Key(KeyCode.Escape);
		Assert.True(Engine.QuitCalled && ad.IsLoaded());
		Engine.QuitCalled = false;
		// Back with a loaded ad shows the ad instead of quitting, and closing the ad quits.
		c.onBackPressed();
		Assert.False(ad.IsLoaded());
		Assert.False(Engine.QuitCalled);
		ad.Close();
		Assert.True(Engine.QuitCalled);
		Engine.QuitCalled = false;
		// Once the ad has been used, back quits at once.
		c.onBackPressed();
		Assert.True(Engine.QuitCalled);
	}

	[Fact]
	public void BannerIsShownAtTheBottom()
	{
		Add<BannerReklam>("Reklam");
		Engine.Frame();
		Assert.Equal(AdPosition.Bottom, BannerView.Shown.Position);
	}
}
