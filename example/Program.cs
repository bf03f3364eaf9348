using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the track scene from the game's own classes on the engine stand-in, as the engine loads
/// it: the Awake of each script waits for the first Engine.Frame().
/// </summary>
public static class Sahne {

	/// <summary>
	/// Starts a new scene: flat ground, a fuel station trigger 400 m down the road, the HUD and the
	/// player's car "Araba1" (PlayerPrefs "Araba"), which it returns, at the origin facing +z.
	/// </summary>
	public static GameObject Pist () {
		Engine.Reset();
		PlayerPrefs.SetString("Araba", "Araba1");
		Kutu(Nesne("Zemin", null, new Vector3(0, -0.5f, 0)), new Vector3(4000, 1, 4000), false);
		GameObject istasyon = Nesne("YakitIstasyonu", null, new Vector3(80, 1, 380));
		istasyon.tag = "YakıtIstasyonu";
		Kutu(istasyon, new Vector3(30, 4, 30), true);

		Wheel[] t;
		GameObject araba = Araba("Araba1", new Vector3(0, 0.45f, 0), out t);
		CarController kontrol = araba.AddComponent<CarController>();
		kontrol.wheels = t;
		kontrol.HızTextNesnesi = Arayuz<Text>("HizText");
		kontrol.FrenLambasiNesnesi = new[] { Lamba(araba, -0.6f), Lamba(araba, 0.6f) };
		kontrol.FrenLambasiKapaliRenk = new Color(0.3f, 0, 0);
		kontrol.FrenLambasiAcikRenk = new Color(1, 0, 0);
		kontrol.FrenLambalariLights = Nesne("FrenLambalariLights", araba.transform, new Vector3(0, 0.5f, -2.2f));
		Nesne("Kaporta", araba.transform, Vector3.zero).AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = "Kaporta" } };
		ParticleSystem[] alev = { Nesne("EgzosAlevi", araba.transform, new Vector3(0.5f, 0.2f, -2.1f)).AddComponent<ParticleSystem>() };

		YakıtPuanKontrol yakit = araba.AddComponent<YakıtPuanKontrol>();
		yakit.ArabaNesnesi = araba;
		yakit.PuanTekerlek1 = t[2].gameObject;
		yakit.PuanTekerlek2 = t[3].gameObject;
		yakit.YakıtGöstergesi = Arayuz<Scrollbar>("YakitGostergesi");
		yakit.YakıtGöstergesi.image = Arayuz<Image>("YakitDolgu");
		yakit.YakıtSembol = Arayuz<Image>("YakitSembol");
		yakit.PuanMetni = Arayuz<Text>("PuanText");
		yakit.YakıtUyarıSesi = Ses(araba);
		yakit.YakıtPompaSesi = Ses(araba);
		yakit.HediyeKazanmaSesEfekti = Ses(araba);
		yakit.Renk = new Color32[] { new Color32(200, 0, 0, 255), new Color32(0, 0, 200, 255), new Color32(20, 20, 20, 255) };
		yakit.PuanEkleAnimasyon = Nesne("PuanEkleAnimasyon", null, Vector3.zero);
		yakit.PuanEkleAnimasyon.AddComponent<Animator>();
		yakit.PuanEkleAnimasyon.SetActive(false);
		Arayuz<Image>("DriftIcon");
		Arayuz<Image>("YuksekHizIcon");

		ArabaSesKontrol ses = araba.AddComponent<ArabaSesKontrol>();
		ses.MotorSesi = new[] { Ses(araba) };
		ses.ÇokYavaşÇarpmaSesi = Ses(araba);
		ses.YavaşÇarpmaSesi = Ses(araba);
		ses.HızlıÇarpmaSesi = Ses(araba);
		ses.EgzosPatlatmaAteş = alev;
		EgzosPatlatma egzos = araba.AddComponent<EgzosPatlatma>();
		egzos.ArabaNesnesi = araba;
		egzos.EgzosPatlatmaEfekti = Ses(araba);
		egzos.EgzosPatlatmaAteş = alev;
		return araba;
	}

	/// <summary>
	/// A car of 1200 kg with no driver: body, Drivetrain, the wheels FLTeker, FRTeker, RLTeker and
	/// RRTeker (in that order in tekerler, the rear two powered), drag and an anti-roll bar an axle.
	/// </summary>
	public static GameObject Araba (string ad, Vector3 konum, out Wheel[] tekerler) {
		GameObject araba = Nesne(ad, null, konum);
		araba.AddComponent<Rigidbody>().mass = 1200;
		// Holds the wheel mounts, so their rays skip it, and stays clear of the road on the springs.
		BoxCollider kutu = Kutu(araba, new Vector3(1.7f, 0.9f, 4.2f), false);
		kutu.center = new Vector3(0, 0.35f, 0);
		string[] adlar = { "FLTeker", "FRTeker", "RLTeker", "RRTeker" };
		tekerler = new Wheel[4];
		for (int i = 0; i < 4; i++) {
			GameObject teker = Nesne(adlar[i], araba.transform, new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0, i < 2 ? 1.3f : -1.3f));
			tekerler[i] = teker.AddComponent<Wheel>();
			tekerler[i].model = Nesne("Model", teker.transform, Vector3.zero).transform;
			tekerler[i].maxSteeringAngle = i < 2 ? 30 : 0;
		}
		araba.AddComponent<Drivetrain>().poweredWheels = new[] { tekerler[2], tekerler[3] };
		araba.AddComponent<AerodynamicResistance>();
		for (int i = 0; i < 4; i += 2) {
			AntiRollBar bar = araba.AddComponent<AntiRollBar>();
			bar.wheel1 = tekerler[i];
			bar.wheel2 = tekerler[i + 1];
		}
		return araba;
	}

	static GameObject Nesne (string ad, Transform ust, Vector3 yer) {
		GameObject nesne = new GameObject(ad);
		nesne.transform.parent = ust;
		nesne.transform.localPosition = yer;
		return nesne;
	}

	static BoxCollider Kutu (GameObject nesne, Vector3 boyut, bool tetik) {
		BoxCollider kutu = nesne.AddComponent<BoxCollider>();
		kutu.size = boyut;
		kutu.isTrigger = tetik;
		return kutu;
	}

	static T Arayuz<T> (string ad) where T : Component {
		return new GameObject(ad, typeof(RectTransform)).AddComponent<T>();
	}

	static AudioSource Ses (GameObject nesne) {
		return nesne.AddComponent<AudioSource>();
	}

	static GameObject Lamba (GameObject araba, float x) {
		GameObject lamba = Nesne("FrenLambasi", araba.transform, new Vector3(x, 0.5f, -2.1f));
		lamba.AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = "FrenLambasiMaterial" } };
		return lamba;
	}
}

/// <summary>
/// Plays the track: Up to speed, a right turn, then the brake to a stop in the fuel station, where
/// it waits. Prints the time, speed text, gear, rpm, fuel and score once a second.
/// </summary>
static class Program {

	static GameObject araba;
	static int yazilan = -1;

	static void Main () {
		araba = Sahne.Pist();
		// Half a tank, so the stop at the station shows the refuelling.
		PlayerPrefs.SetFloat("Yakit", 50);
		Engine.Press(KeyCode.UpArrow);
		Sur(10);
		Engine.Press(KeyCode.RightArrow);
		Sur(3);
		Engine.Release(KeyCode.RightArrow);
		Engine.Release(KeyCode.UpArrow);
		Engine.Press(KeyCode.DownArrow);
		while (araba.GetComponent<Rigidbody>().velocity.magnitude > 1)
			Sur(0);
		Engine.Release(KeyCode.DownArrow);
		Sur(8);
	}

	static void Sur (float saniye) {
		float son = Time.time + saniye - 1e-4f;
		do {
			Engine.Frame();
			if ((int)Time.time == yazilan)
				continue;
			yazilan = (int)Time.time;
			Drivetrain d = araba.GetComponent<Drivetrain>();
			YakıtPuanKontrol y = araba.GetComponent<YakıtPuanKontrol>();
			System.Console.WriteLine("{0,3} s  speed {1,3}  gear {2}  rpm {3,4:0}  fuel {4,5:0.0}  score {5}",
				yazilan, araba.GetComponent<CarController>().HızTextNesnesi.text, d.gear, d.rpm, y.Yakıt, y.PuanMetni.text);
		} while (Time.time < son);
	}
}
