/*
 * Tests on the track scene's car covering fuel burn, low-fuel warnings, refuelling at the station,
 * paint zones and gift zones, checked through the YakıtPuanKontrol component and the values it
 * saves with PlayerPrefs. Each test seeds PlayerPrefs before the scene's first frame, so the
 * component reads those values when it starts. Zones are bare trigger boxes that are moved onto
 * the car and away again to count one visit each. Time passes only through Engine.Run and
 * Engine.Frame, so every assertion follows a set amount of simulated time.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 9 to 14: fuel, refuelling, the paint zones and the gifts, on the example's car.</summary>
public class FuelScoreTests : SceneTest
{
	readonly GameObject araba;

	/// <summary>
	/// The base constructor runs first and resets the Engine, so each test gets its car from a
	/// freshly built track scene.
	/// </summary>
	public FuelScoreTests() { araba = Sahne.Pist(); }

	/// <summary>
	/// Looked up on every access rather than cached.
	/// </summary>
	YakıtPuanKontrol Yakit { get { return araba.GetComponent<YakıtPuanKontrol>(); } }

	// Drives the zone onto the car and off again, n times.
	void Enter(GameObject zone, int n)
	{
		// Each pass parks the zone on the car and then moves it far away, with 0.05 s of
		// simulation after each move, so every pass counts as a separate entry rather than one
		// long stay.
		for (int i = 0; i < n; i++)
		{
			zone.transform.position = araba.transform.position;
			Engine.Run(0.05f);
			zone.transform.position = new Vector3(0, 0, -500);
			Engine.Run(0.05f);
		}
	}

	// Puts the car at rest inside the fuel station's trigger.
	void ParkAtStation()
	{
		araba.transform.position = GameObject.Find("YakitIstasyonu").transform.position - new Vector3(0, 0.55f, 0);
	}

	GameObject Zone(string tag)
	{
		// The object's tag matches its name, so Zone("Boya") gives a trigger tagged "Boya".
		GameObject zone = new GameObject(tag) { tag = tag };
		// It starts far from the car so that creating it is not counted as an entry.
		zone.transform.position = new Vector3(0, 0, -500);
		zone.AddComponent<BoxCollider>().isTrigger = true;
		return zone;
	}

	[Fact]
	public void Fuel_burns_with_rpm_and_is_shown_and_saved()
	{
		// After 6 s of idling, fuel has dropped only a little from a full 100, to between 99.7 and
		// 99.95.
		Engine.Run(6);
		Assert.InRange(Yakit.Yakıt, 99.7f, 99.95f);
		// The saved "Yakit" value tracks the live value, and the gauge size is fuel divided by
		// 100, for example 99.8 gives 0.998.
		Assert.Equal(Yakit.Yakıt, PlayerPrefs.GetFloat("Yakit"), 3);
		Assert.Equal(Yakit.Yakıt / 100, Yakit.YakıtGöstergesi.size, 3);
		Assert.False(Yakit.YakıtUyarıSesi.isPlaying);
	}

	[Fact]
	public void Low_fuel_blinks_and_warns_and_an_empty_tank_lets_go_of_the_pedals_at_high_rpm()
	{
		// Starting at 10 is enough to trigger the warning sound and the blinking symbol within
		// half a second.
		PlayerPrefs.SetFloat("Yakit", 10);
		Engine.Run(0.5f);
		Assert.True(Yakit.YakıtUyarıSesi.isPlaying);
		// The symbol's alpha follows Mathf.PingPong of the current time over a period of 1.
		Assert.Equal(Mathf.PingPong(Time.time, 1), Yakit.YakıtSembol.color.a, 3);
		CarController car = araba.GetComponent<CarController>();
		car.Gaz = true;
		car.ThrottleDegeri = 1;
		araba.GetComponent<Drivetrain>().gear = 1;
		// A negative tank does not release the pedal in the same frame, but it has done so within
		// 2 s while first gear and full throttle push the rpm up.
		Yakit.Yakıt = -1;
		Engine.Frame();
		Assert.True(car.Gaz);
		Engine.Run(2);
		Assert.False(car.Gaz);
	}

	[Fact]
	public void Stopped_in_the_station_the_tank_fills_for_points_with_the_pump_sound()
	{
		PlayerPrefs.SetFloat("Yakit", 50);
		PlayerPrefs.SetInt("Puan", 100);
		ParkAtStation();
		// The first 2 s let the car settle and the pump start, so the next 2 s measure steady
		// refuelling: 5.5 to 6 fuel bought for 10 to 14 points.
		Engine.Run(2);
		float yakit = Yakit.Yakıt, puan = PlayerPrefs.GetInt("Puan");
		Engine.Run(2);
		Assert.InRange(Yakit.Yakıt - yakit, 5.5f, 6);
		Assert.InRange(puan - PlayerPrefs.GetInt("Puan"), 10, 14);
		Assert.True(Yakit.YakıtPompaSesi.isPlaying);
	}

	[Fact]
	public void Refuelling_needs_points_and_a_stop()
	{
		PlayerPrefs.SetFloat("Yakit", 50);
		PlayerPrefs.SetInt("Puan", 5);
		ParkAtStation();
		// With only 5 points the pump stays off and idling keeps burning fuel, so the tank ends
		// below its starting 50.
		Engine.Run(3);
		Assert.True(Yakit.Yakıt < 50);
		Assert.False(Yakit.YakıtPompaSesi.isPlaying);
		PlayerPrefs.SetInt("Puan", 100);
		Engine.Run(0.5f);
		Assert.True(Yakit.YakıtPompaSesi.isPlaying);
		// Any speed, even 1 along z, stops the pump within a 0.04 s step.
		araba.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
		Engine.Run(0.04f);
		Assert.False(Yakit.YakıtPompaSesi.isPlaying);
	}

	[Fact]
	public void Every_fifth_paint_zone_repaints_the_body_for_200_points()
	{
		PlayerPrefs.SetInt("Puan", 1000);
		GameObject boya = Zone("Boya");
		Engine.Frame();
		Material kaporta = GameObject.Find("Kaporta").GetComponent<Renderer>().materials[0];
		// The first four entries leave the body white, and the fifth repaints it.
		Enter(boya, 4);
		Assert.Equal(Color.white, kaporta.color);
		Enter(boya, 1);
		// The fifth entry moves from colour index 0 to 1, costs 200 of the 1000 points and saves
		// the new index under "Renk".
		Assert.Equal((Color)Yakit.Renk[1], kaporta.color);
		Assert.Equal(800, PlayerPrefs.GetInt("Puan"));
		Assert.Equal(1, PlayerPrefs.GetInt("Renk"));
	}

	[Fact]
	public void Saved_colour_is_applied_at_load_and_the_last_colour_wraps_to_the_first()
	{
		PlayerPrefs.SetInt("Renk", 2);
		PlayerPrefs.SetInt("Puan", 1000);
		GameObject boya = Zone("Boya");
		// This first frame applies the saved index 2 before the material is read.
		Engine.Frame();
		Material kaporta = GameObject.Find("Kaporta").GetComponent<Renderer>().materials[0];
		Assert.Equal((Color)Yakit.Renk[2], kaporta.color);
		// Five entries from the last colour, index 2, wrap around to index 0.
		Enter(boya, 5);
		Assert.Equal((Color)Yakit.Renk[0], kaporta.color);
		Assert.Equal(800, PlayerPrefs.GetInt("Puan"));
	}

	[Fact]
	public void Boyama_cycles_the_second_material_for_50_points()
	{
		PlayerPrefs.SetInt("Puan", 100);
		Boyama boyama = araba.AddComponent<Boyama>();
		boyama.Renk = new Color32[] { new Color32(1, 1, 1, 255), new Color32(0, 200, 0, 255) };
		Renderer parca = new GameObject("Parca").AddComponent<Renderer>();
		parca.sharedMaterials = new[] { new Material(), new Material() };
		boyama.BoyanacakParcalar = new[] { parca.gameObject };
		Enter(Zone("Boya"), 1);
		// One entry sets element 1 of the part's materials to colour 1 and charges 50 of the 100
		// points.
		Assert.Equal((Color)boyama.Renk[1], parca.materials[1].color);
		Assert.Equal(50, PlayerPrefs.GetInt("Puan"));
	}

	[Fact]
	public void Every_fifth_gift_plays_the_animation_and_adds_200_a_second_later()
	{
		PlayerPrefs.SetInt("Puan", 100);
		GameObject puan = Zone("Puan");
		// After five gift entries the animation is running, but the points are still 100 because
		// the reward comes later.
		Enter(puan, 5);
		Assert.True(Yakit.PuanEkleAnimasyon.activeSelf);
		Assert.True(Yakit.PuanEkleAnimasyon.GetComponent<Animator>().isPlaying);
		Assert.Equal(100, PlayerPrefs.GetInt("Puan"));
		// One second later the animation object is hidden, 200 has been added (100 to 300), and
		// the win sound is playing.
		Engine.Run(1);
		Assert.False(Yakit.PuanEkleAnimasyon.activeSelf);
		Assert.Equal(300, PlayerPrefs.GetInt("Puan"));
		Assert.True(Yakit.HediyeKazanmaSesEfekti.isPlaying);
	}
}
