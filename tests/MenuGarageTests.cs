/*
 * Tests for the main menu and the garage, each driven through pointer events, direct handler
 * calls, keys, touches and mouse-ups on components built in an empty scene. Scene changes are
 * checked through the list of scenes the Engine records as loaded. Score and owned items go
 * through PlayerPrefs under "Puan" and "Araba". Tests that loop call Engine.Reset at the start of
 * each pass, so every way of triggering an action starts from a clean scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 30-39: the main menu and the garage.</summary>
public class MenuGarageTests : SceneTest
{
	/// <summary>
	/// The loading overlay is an Image that starts inactive, so tests can see it being switched on
	/// or its alpha blinking.
	/// </summary>
	static GameObject Loading()
	{
		GameObject g = Add<Image>("Yukleniyor").gameObject;
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Names run stem1 to stemN. A negative active index leaves every object active, while any
	/// other index leaves only that one active.
	/// </summary>
	static GameObject[] Objects(string stem, int active, int count = 3)
	{
		GameObject[] list = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			list[i] = new GameObject(stem + (i + 1));
			list[i].SetActive(active < 0 || i == active);
		}
		return list;
	}

	/// <summary>
	/// A car changer with three cars priced 1000, 3000 and 5000, a buy icon that carries a SatınAl
	/// component, and no panels to hide unless a test adds one.
	/// </summary>
	static GarajArabaDegistir Changer(int active)
	{
		GarajArabaDegistir d = Add<GarajArabaDegistir>("Degistir", typeof(Image));
		d.Araba = Objects("Araba", active);
		d.SecenekPuanı = new[] { 1000, 3000, 5000 };
		d.PasifYapılacakNesneler = new GameObject[0];
		d.SatınAlSimgesi = Add<SatınAl>("SatinAl").gameObject;
		d.FiyatMetni = Add<Text>("Fiyat");
		d.SecenekResmiGostermeNesnesi = Add<Image>("Resim");
		return d;
	}

	static void Finger(float x, float y)
	{
		// The single touch moves 10 pixels to the right. The list is emptied after one frame, so
		// later frames see no finger.
		Engine.touches = new[] { new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(10, 0) } };
		Engine.Frame();
		Engine.touches = new Touch[0];
	}

	static float Yaw(Component c)
	{
		return c.transform.eulerAngles.y;
	}

	[Fact]
	public void StartButtonShowsLoadingAndLoadsActiveOptionScene()
	{
		// Pass 0 presses the button with a pointer-down and pass 1 calls Tiklandiginda directly.
		// Both must show the overlay and load scene 2, the option active at index 1.
		for (int i = 0; i < 2; i++)
		{
			Engine.Reset();
			BaslaButon b = Add<BaslaButon>("Basla");
			b.Secenekler = Objects("Secenek", 1);
			b.YukleniyorNesnesi = Loading();
			Engine.Frame();
			if (i == 0) Down(b); else b.Tiklandiginda();
			Engine.Run(0.1f);
			Assert.True(b.YukleniyorNesnesi.activeSelf);
			Assert.Equal(new[] { 2 }, Engine.LoadedScenes);
		}
	}

	[Fact]
	public void TrackLoadingBlinksAndLoadsActiveTrackAfterThreeSeconds()
	{
		for (int i = 0; i < 2; i++)
		{
			Engine.Reset();
			Yükleniyor y = Add<Yükleniyor>("Pist");
			y.PistAktifNesneleri = Objects("Pist", 1);
			y.YukleniyorNesnesi = Loading();
			Engine.Frame();
			// Loading waits 3 s in both passes: nothing is loaded at 2.9 s while the overlay's
			// alpha is partly faded, and scene 2 has loaded by 3.1 s.
			if (i == 0) Down(y); else y.OnTouchDown();
			Engine.Run(2.9f);
			Assert.Empty(Engine.LoadedScenes);
			Assert.InRange(y.YukleniyorNesnesi.GetComponent<Image>().color.a, 0.01f, 0.99f);
			Engine.Run(0.2f);
			Assert.Equal(new[] { 2 }, Engine.LoadedScenes);
		}
	}

	[Fact]
	public void TapEscapeOrBackOpensGarageScene()
	{
		for (int i = 0; i < 3; i++)
		{
			Engine.Reset();
			GarajSahnesiniAc g = Add<GarajSahnesiniAc>("Garaj");
			g.SahneNumarasi = 5;
			g.YukleniyorNesnesi = Loading();
			Engine.Frame();
			// The three passes use a pointer-down, a direct onBackPressed call and an Escape key
			// press, and each must load scene 5.
			if (i == 0) Down(g); else if (i == 1) g.onBackPressed(); else Key(KeyCode.Escape);
			Engine.Run(0.1f);
			Assert.True(g.YukleniyorNesnesi.activeSelf);
			Assert.Equal(new[] { 5 }, Engine.LoadedScenes);
		}
	}

	[Fact]
	public void RewardedVideoAdds2000OnceOnEachMenuVisit()
	{
		PlayerPrefs.SetInt("Puan", 500);
		VideoReklamGoster v = Add<VideoReklamGoster>("Video");
		GarajSahnesiniAc garaj = Add<GarajSahnesiniAc>("Garaj");
		garaj.SahneNumarasi = 1;
		garaj.YukleniyorNesnesi = Loading();
		Engine.Frame();
		Down(v);
		// One watched video adds 2000, taking 500 to 2500.
		Assert.Equal(2500, PlayerPrefs.GetInt("Puan"));
		Down(garaj);
		Engine.Run(0.1f);
		GarajAnaMenuyeDon geri = Add<GarajAnaMenuyeDon>("Geri");
		geri.YukleniyorNesnesi = Loading();
		Down(geri);
		Engine.Run(0.1f);
		// A menu to garage to menu round trip loads scene 1 and then scene 0. A new
		// VideoReklamGoster created afterwards pays again, taking the score to 4500.
		Assert.Equal(new[] { 1, 0 }, Engine.LoadedScenes);
		v = Add<VideoReklamGoster>("Video");
		Engine.Frame();
		Down(v);
		Assert.Equal(4500, PlayerPrefs.GetInt("Puan"));
	}

	[Fact]
	public void TapEscapeOrBackInGarageBlinksAndLoadsMenuScene()
	{
		for (int i = 0; i < 3; i++)
		{
			Engine.Reset();
			GarajAnaMenuyeDon g = Add<GarajAnaMenuyeDon>("Geri");
			g.YukleniyorNesnesi = Loading();
			Engine.Frame();
			if (i == 0) Down(g); else if (i == 1) g.onBackPressed(); else Key(KeyCode.Escape);
			// Half a second in, the overlay is mid-blink and scene 0 has already been loaded.
			Engine.Run(0.5f);
			Assert.InRange(g.YukleniyorNesnesi.GetComponent<Image>().color.a, 0.01f, 0.99f);
			Assert.Equal(new[] { 0 }, Engine.LoadedScenes);
		}
	}

	[Fact]
	public void ChangingCarShowsNextWithPriceAndBuyingSavesIt()
	{
		PlayerPrefs.SetInt("Puan", 5000);
		GarajArabaDegistir d = Changer(0);
		d.PasifYapılacakNesneler = new[] { new GameObject("Panel") };
		// Tapping the changer moves from car 0 to car 1, hides the extra panel and shows the price
		// as "-3000".
		Down(d);
		Assert.False(d.PasifYapılacakNesneler[0].activeSelf);
		Assert.False(d.Araba[0].activeSelf);
		Assert.True(d.Araba[1].activeSelf);
		Assert.Equal("-3000", d.FiyatMetni.text);
		Down(d.SatınAlSimgesi.transform);
		// Buying takes 3000 from 5000 and saves the car's name, "Araba2".
		Assert.Equal(2000, PlayerPrefs.GetInt("Puan"));
		Assert.Equal("Araba2", PlayerPrefs.GetString("Araba"));
	}

	[Fact]
	public void BuyingNeedsScoreCoveringPrice()
	{
		PlayerPrefs.SetInt("Puan", 2999);
		GarajArabaDegistir d = Changer(0);
		Down(d);
		// 2999 is one short of the 3000 price, so nothing is spent or saved.
		Down(d.SatınAlSimgesi.transform);
		Assert.Equal(2999, PlayerPrefs.GetInt("Puan"));
		Assert.False(PlayerPrefs.HasKey("Araba"));
		PlayerPrefs.SetInt("Puan", 3000);
		Down(d.SatınAlSimgesi.transform);
		// An exact balance is enough, leaving 0.
		Assert.Equal(0, PlayerPrefs.GetInt("Puan"));
		PlayerPrefs.SetInt("Puan", 3000);
		// The car is now the saved one, so buying it again costs nothing and the 3000 is kept.
		Down(d.SatınAlSimgesi.transform);
		Assert.Equal(3000, PlayerPrefs.GetInt("Puan"));
		Assert.Equal("Araba2", PlayerPrefs.GetString("Araba"));
	}

	[Fact]
	public void LastCarWrapsToFirstAndSavedCarCostsNothing()
	{
		PlayerPrefs.SetString("Araba", "Araba1");
		GarajArabaDegistir d = Changer(2);
		SatınAl s = d.SatınAlSimgesi.GetComponent<SatınAl>();
		// The active car is the last of three, so one tap wraps to the first. Because that car is
		// the saved "Araba1", its price is shown as "-0" and the buy icon is given a price of 0.
		Down(d);
		Assert.Equal(new[] { true, false, false }, d.Araba.Select(a => a.activeSelf));
		Assert.Equal("-0", d.FiyatMetni.text);
		Assert.Equal(0, s.SecenekPuanı);
		Assert.Equal("Araba1", s.SecenekAdi);
		PlayerPrefs.SetString("Araba", "Araba2");
		// With "Araba2" saved, the next tap lands on it and it is free as well.
		Down(d);
		Assert.Equal("-0", d.FiyatMetni.text);
		Assert.Equal(0, s.SecenekPuanı);
		Assert.Equal("Araba", s.SecenekTuru);
	}

	[Fact]
	public void TurntableSpinsDragsStopsAndRestarts()
	{
		GarajArabaDondur t = Add<GarajArabaDondur>("Araba");
		Engine.Run(1);
		// Left alone the car spins 3 degrees in one second. A one-frame drag turns it back 15
		// degrees and stops the spin, so it still reads 348 a second later. A mouse-up at the
		// centre restarts the spin, reaching 351.
		Assert.Equal(3, Yaw(t), 0.01f);
		Finger(640, 360);
		Engine.Run(1);
		Assert.Equal(348, Yaw(t), 0.01f);
		Engine.MouseUp(1, new Vector3(640, 360, 0));
		Engine.Run(1);
		Assert.Equal(351, Yaw(t), 0.01f);
	}

	[Fact]
	public void TurntableStopBoxIsNarrowerThanDragBox()
	{
		GarajArabaDondur t = Add<GarajArabaDondur>("Araba");
		// A drag at x 350 still counts as inside the drag area: it sets ButonSağ and turns the car
		// from 0 to 345.
		Finger(350, 360);
		Assert.True(t.ButonSağ);
		Assert.Equal(345, Yaw(t), 0.01f);
		// Drags at y 600 and y 100 leave the flag set and move the car by only 0.1 degrees.
		Finger(640, 600);
		Finger(640, 100);
		Assert.True(t.ButonSağ);
		Assert.Equal(345.1f, Yaw(t), 0.01f);
		// A mouse-up at x 1000 is outside the stop area, so the spin stays stopped. A mouse-up at
		// the centre clears the flag.
		Engine.MouseUp(0, new Vector3(1000, 360, 0));
		Engine.Frame();
		Assert.True(t.ButonSağ);
		Engine.MouseUp(0, new Vector3(640, 360, 0));
		Engine.Frame();
		Assert.False(t.ButonSağ);
		// Only the second touch is at the centre, and it still sets the flag.
		Engine.touches = new[] { new Touch(), new Touch { position = new Vector2(640, 360) } };
		Engine.Frame();
		Assert.True(t.ButonSağ);
	}

	[Fact]
	public void PartMenuSlidesInAndListedMenusOut()
	{
		RectTransform k = (RectTransform)new GameObject("Kanvas", typeof(RectTransform)).transform;
		k.sizeDelta = new Vector2(1920, 1080);
		GarajSlaytAnimasyonluGetirGotur[] m = new GarajSlaytAnimasyonluGetirGotur[2];
		for (int i = 0; i < 2; i++)
		{
			m[i] = Add<GarajSlaytAnimasyonluGetirGotur>("Menu" + i, typeof(RectTransform));
			m[i].Kanvas = k;
			((RectTransform)m[i].transform).sizeDelta = new Vector2(400, 192);
			m[i].transform.localPosition = new Vector3(0, 640 - 200 * i, 0);
		}
		// The menu at y 440 starts out marked as shown, and the one at y 640 is opened.
		m[1].Aktif = true;
		GarajParcaMenuAc a = Add<GarajParcaMenuAc>("Ac");
		a.AcilacakMenu = m[0].gameObject;
		a.KapatılacakMenuler = new[] { m[1].gameObject };
		Engine.Frame();
		Down(a);
		Engine.Run(0.5f);
		// After 0.5 s each menu has moved 150 towards the other's starting height. A second later
		// they have roughly swapped places.
		Assert.Equal(490, m[0].transform.localPosition.y, 0.1f);
		Assert.Equal(590, m[1].transform.localPosition.y, 0.1f);
		Engine.Run(1);
		Assert.InRange(m[0].transform.localPosition.y, 434.9f, 440.1f);
		Assert.InRange(m[1].transform.localPosition.y, 639.9f, 645.1f);
	}

	[Fact]
	public void OwnedPartsSeedDefaultsAndShowSavedPartOnly()
	{
		PlayerPrefs.SetString("Araba", "Araba2");
		GameObject[][] parts = { Objects("Teker", -1), Objects("Spoiler", -1), Objects("Araba", -1) };
		Add<SahipOlunanParcalariGoster>("Garaj");
		Engine.Frame();
		// With nothing saved, the first wheel and the first spoiler become the defaults.
		Assert.Equal("Teker1", PlayerPrefs.GetString("Tekerlek"));
		Assert.Equal("Spoiler1", PlayerPrefs.GetString("Spoiler"));
		Assert.Equal(new[] { true, false, false }, parts[0].Select(g => g.activeSelf));
		Assert.Equal(new[] { true, false, false }, parts[1].Select(g => g.activeSelf));
		// Only saved parts stay active: wheel 1, spoiler 1, and car 2 because "Araba2" is saved.
		Assert.Equal(new[] { false, true, false }, parts[2].Select(g => g.activeSelf));
	}

	[Fact]
	public void PanelSwitchHidesShowsAndWritesScore()
	{
		PlayerPrefs.SetInt("Puan", 1234);
		TuningOyunGecisYap p = Add<TuningOyunGecisYap>("Gecis");
		GameObject[] o = Objects("Panel", 0);
		p.GizlenecekNesneler = new[] { o[0], o[2] };
		p.GosterilecekNesneler = new[] { o[1], o[2] };
		p.PuanMetinleri = new[] { Add<Text>("Puan1"), Add<Text>("Puan2") };
		Down(p);
		// Panel 2 is in both lists and ends up active, because showing happens after hiding.
		Assert.Equal(new[] { false, true, true }, o.Select(g => g.activeSelf));
		Assert.All(p.PuanMetinleri, t => Assert.Equal("1234", t.text));
	}
}
