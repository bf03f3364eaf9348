/*
 * Drives a car's sounds from its Drivetrain and CarController. Start builds child audio sources:
 * looping ones for skid and two music tracks, and one-shot ones for two gear-shift clips and the
 * slow-motion start and end effects. Each Update sets engine pitch and volume from rpm and
 * throttle, and skid volume and pitch from slip velocity. It also plays shift sounds and exhaust
 * flames on upshifts, swaps the music by speed and scales pitches by Time.timeScale. On a
 * collision, the current speed picks one of three impact sources.
 */
using UnityEngine;
[RequireComponent(typeof(Drivetrain))]
[RequireComponent(typeof(CarController))]
public class ArabaSesKontrol : MonoBehaviour
{
	public AudioClip KaymaSesi;
	public AudioClip NormalMuzik;
	public AudioClip CanliMuzik;
	public AudioSource[] MotorSesi;
	public AudioSource YavaşÇarpmaSesi;
	public AudioSource ÇokYavaşÇarpmaSesi;
	public AudioSource HızlıÇarpmaSesi;
	AudioSource KaymaSesiKaynak;
	AudioSource NormalMuzikKaynak;
	AudioSource CanliMuzikKaynak;
	CarController car;
	Drivetrain drivetrain;
	public AudioClip VitesSesi;
	public AudioClip VitesSesi2;
	public AudioClip AgirCekimBaslangicEfekti;
	public AudioClip AgirCekimBitisEfekti;
	AudioSource VitesDegisimSesi;
	AudioSource VitesDegisimSesi2;
	AudioSource AgirCekimBaslangicSesi;
	AudioSource AgirCekimBitisSesi;
	int SonVites;
	public ParticleSystem[] EgzosPatlatmaAteş;
	public float MotorSesiFrekansCarpani = 1.2f;
	public float MotorSesiSeviyeCarpani = 0.4f;
	float SonZamanOlcusu = 1f;
	/// <summary>
	/// Makes a child object at the car's origin holding an AudioSource that loops and starts
	/// playing at volume 0, so a looping source is made audible by volume alone. Start turns
	/// looping off and stops the one-shot sources afterwards.
	/// </summary>
	AudioSource CreateAudioSource(AudioClip clip)
	{
		GameObject g = new GameObject("audio");
		g.transform.parent = transform;
		g.transform.localPosition = Vector3.zero;
		g.transform.localRotation = Quaternion.identity;
		g.AddComponent(typeof(AudioSource));
		g.GetComponent<AudioSource>().clip = clip;
		g.GetComponent<AudioSource>().loop = true;
		g.GetComponent<AudioSource>().volume = 0;
		g.GetComponent<AudioSource>().Play();
		return g.GetComponent<AudioSource>();
	}
	void Start()
	{
		KaymaSesiKaynak = CreateAudioSource(KaymaSesi);
		NormalMuzikKaynak = CreateAudioSource(NormalMuzik);
		CanliMuzikKaynak = CreateAudioSource(CanliMuzik);
		car = GetComponent<CarController>();
		drivetrain = GetComponent<Drivetrain>();
		VitesDegisimSesi = CreateAudioSource(VitesSesi);
		VitesDegisimSesi2 = CreateAudioSource(VitesSesi2);
		VitesDegisimSesi.volume = .3f;
		VitesDegisimSesi.pitch = .9f;
		VitesDegisimSesi.playOnAwake = false;
		VitesDegisimSesi.loop = false;
		VitesDegisimSesi.Stop();
		VitesDegisimSesi2.volume = .4f;
		VitesDegisimSesi2.pitch = 1f;
		VitesDegisimSesi2.playOnAwake = false;
		VitesDegisimSesi2.loop = false;
		VitesDegisimSesi2.Stop();
		AgirCekimBaslangicSesi = CreateAudioSource(AgirCekimBaslangicEfekti);
		AgirCekimBaslangicSesi.volume = 2f;
		AgirCekimBaslangicSesi.playOnAwake = false;
		AgirCekimBaslangicSesi.loop = false;
		AgirCekimBaslangicSesi.Stop();
		AgirCekimBitisSesi = CreateAudioSource(AgirCekimBitisEfekti);
		AgirCekimBitisSesi.volume = 2f;
		AgirCekimBitisSesi.playOnAwake = false;
		AgirCekimBitisSesi.loop = false;
		AgirCekimBitisSesi.Stop();
		// Seeding with the current gear keeps the first Update from reading the starting gear as
		// an upshift.
		SonVites = drivetrain.gear;
		for (int i = 0; i < EgzosPatlatmaAteş.Length; i++)
		{
			EgzosPatlatmaAteş[i].Stop();
		}
		NormalMuzikKaynak.Play();
		CanliMuzikKaynak.Play();
		NormalMuzikKaynak.volume = 0.2f;
		CanliMuzikKaynak.volume = 0f;
	}
	void Update()
	{
		// Compares last frame's timeScale with this one. A rise plays the end effect, a drop plays
		// the start effect, and an unchanged value plays neither. The field starts at 1, so a game
		// running at normal speed triggers nothing on the first frame.
		if (SonZamanOlcusu < Time.timeScale)
		{
			AgirCekimBitisSesi.Play();
			AgirCekimBaslangicSesi.Stop();
		}
		if (SonZamanOlcusu > Time.timeScale)
		{
			AgirCekimBaslangicSesi.Play();
			AgirCekimBitisSesi.Stop();
		}
		SonZamanOlcusu = Time.timeScale;
		for (int i = 0; i < MotorSesi.Length; i++)
		{
			// With rpm at half of maxRPM and the multiplier at 1.2, pitch is (0.5 + 0.6) ×
			// timeScale = 1.1 at normal speed.
			MotorSesi[i].pitch = (.5f + MotorSesiFrekansCarpani * (drivetrain.rpm / drivetrain.maxRPM)) * Time.timeScale;
			MotorSesi[i].volume = .5f + MotorSesiSeviyeCarpani * drivetrain.throttle * Time.timeScale;
		}
		// Skid stays silent until |slipVelo| × 0.7 passes 6, so slip above about 8.6, and it is at
		// full volume from about 10. For example, slip 9 gives 6.3 − 6 = 0.3.
		KaymaSesiKaynak.volume = Mathf.Clamp01(Mathf.Abs(car.slipVelo) * .7f - 6) * Time.timeScale;
		KaymaSesiKaynak.pitch = (Mathf.Clamp01(Mathf.Abs(car.slipVelo) * Mathf.Abs(car.slipVelo)) + .5f) * Time.timeScale;
		// Only a rise into gear 3 or higher fires the shift clips and flames; downshifts and
		// shifts into lower gears stay quiet.
		if (drivetrain.gear > 2 && drivetrain.gear > SonVites)
		{
			VitesDegisimSesi.Play();
			VitesDegisimSesi2.Play();
			for (int i = 0; i < EgzosPatlatmaAteş.Length; i++)
			{
				EgzosPatlatmaAteş[i].Play();
			}
		}
		SonVites = drivetrain.gear;
		// Speed is velocity magnitude × 4.5, rounded. From 100 to 120 neither branch runs and the
		// current music mix is kept, so the tracks don't flip back and forth around a single
		// threshold.
		float kmh = Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude * 4.5f);
		if (kmh > 120)
		{
			NormalMuzikKaynak.volume = 0;
			CanliMuzikKaynak.volume = 0.25f;
		}
		else if (kmh < 100)
		{
			NormalMuzikKaynak.volume = 0.25f;
			CanliMuzikKaynak.volume = 0;
		}
		NormalMuzikKaynak.pitch = Time.timeScale;
		CanliMuzikKaynak.pitch = Time.timeScale;
	}
	void OnCollisionEnter(Collision Carpilan)
	{
		// Here the factor is 4, not the 4.5 used in Update. A value of 0 plays nothing, 1–29 plays
		// the very slow sound, 30–99 the slow one and 100 or more the fast one.
		float r = Mathf.Round(GetComponent<Rigidbody>().velocity.magnitude * 4f);
		if (r > 0 && r < 30) ÇokYavaşÇarpmaSesi.Play();
		if (r > 29 && r < 100) YavaşÇarpmaSesi.Play();
		if (r > 99) HızlıÇarpmaSesi.Play();
	}
}
