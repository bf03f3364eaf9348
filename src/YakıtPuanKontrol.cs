/*
 * Keeps the car's fuel and score, shows them in the UI, and saves both to PlayerPrefs whenever
 * they change. Awake loads the saved paint colour, score and fuel. Update burns fuel in step with
 * engine rpm, blinks a low-fuel warning, and adds points while drifting or driving fast. The
 * trigger callbacks refuel at stations for points, repaint the body in paint zones and grant gift
 * points, with Puan kept in step with the shared "Puan" key.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class YakıtPuanKontrol : MonoBehaviour
{
    public GameObject ArabaNesnesi;
    public Scrollbar YakıtGöstergesi;
    public Image YakıtSembol;
    /// <summary>
    /// These colours are captured in Start so that the low-fuel blinking can be undone once fuel
    /// rises above 10.
    /// </summary>
    private Color YakıtSembolRengi;
    private Color YakıtGöstergesiRengi;
    public float Yakıt;
    public GameObject PuanTekerlek1;
    public GameObject PuanTekerlek2;
    public Text PuanMetni;
    public float Puan;
    /// <summary>
    /// Holds the fraction of a point carried between frames by drift and speed scoring; after each
    /// use it lies between 0 and just under 1.
    /// </summary>
    private float PuanKesri;
    /// <summary>
    /// Holds the rounded fractional part of fuel from the last refuelling frame; each change in it
    /// charges one point.
    /// </summary>
    private int YakıtMod;
    public AudioSource YakıtUyarıSesi, YakıtPompaSesi;
    private GameObject DriftSembol, HızSembol;
    public Color32[] Renk;
    private int sayac;
    //Mesafe Puanı
    public float HizCarpani = 4f;
    //Boyanabilir
    private bool Boyanabilir = true;
    /// <summary>
    /// Paint and gift entries share this counter; every fifth counted entry acts and resets it to
    /// 0.
    /// </summary>
    private int CollSay = 0;
    public GameObject PuanEkleAnimasyon;
    public AudioSource HediyeKazanmaSesEfekti;

    void Awake()
    {
        DriftSembol = GameObject.Find("DriftIcon");
        HızSembol = GameObject.Find("YuksekHizIcon");

        if (PlayerPrefs.HasKey("Renk"))
        {
            sayac = PlayerPrefs.GetInt("Renk");
            // Recolours every material named "Kaporta (Instance)" on each object whose name starts
            // with "Kaporta", using the saved colour index.
            foreach (var GameO in Object.FindObjectsOfType(typeof(GameObject)) as GameObject[])
            {
                if (GameO.name.Length >= "Kaporta".Length && GameO.name.Substring(0, "Kaporta".Length) == "Kaporta")
                {
                    for (int i = 0; i < GameO.gameObject.GetComponent<Renderer>().materials.Length; i++)
                    {
                        if (GameO.gameObject.GetComponent<Renderer>().materials[i].name == "Kaporta (Instance)")
                        {
                            GameO.gameObject.GetComponent<Renderer>().materials[i].color = Renk[sayac];
                        }
                    }
                }
            }
        }

        if (PlayerPrefs.HasKey("Puan"))
        {
            Puan = PlayerPrefs.GetInt("Puan");
        }
        PuanMetni.text = Puan.ToString();

        if (PlayerPrefs.HasKey("Yakit"))
        {
            Yakıt = PlayerPrefs.GetFloat("Yakit");
        }
        else Yakıt = 100;

        // Fuel runs from 0 to 100 and the scrollbar size from 0 to 1, so 75 fuel fills three
        // quarters of the bar.
        YakıtGöstergesi.size = Yakıt / 100;
    }

    void Start()
    {
        YakıtSembolRengi = YakıtSembol.color;
        YakıtGöstergesiRengi = YakıtGöstergesi.image.color;

        HızSembol.GetComponent<Image>().enabled = false;
        DriftSembol.GetComponent<Image>().enabled = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            Puan = Puan + 10000;
            PuanMetni.text = Puan.ToString();
            PlayerPrefs.SetInt("Puan", (int)Puan);
        }
        YakıtGöstergesi.size = Yakıt / 100;



        if (Yakıt >= 0)
        {
            // Each frame burns rpm/5000 × dt/6. At 5000 rpm that is one unit every 6 seconds, so a
            // full tank of 100 lasts 600 seconds.
            Yakıt = Yakıt - (GetComponent<Drivetrain>().rpm / 5000 * (Time.deltaTime / 6));

            // Saves the Yakıt of the YakıtPuanKontrol on ArabaNesnesi; this matches the value here
            // only when that object is the one carrying this script.
            PlayerPrefs.SetFloat("Yakit", ArabaNesnesi.GetComponent<YakıtPuanKontrol>().Yakıt);
        }
        else { 
            Yakıt = 0;
            // With an empty tank, the gas and brake flags on CarController are cleared whenever
            // rpm is above 3500.
            if (GetComponent<Drivetrain>().rpm > 3500)
            {
                GetComponent<CarController>().Gaz = false;
                GetComponent<CarController>().Fren = false; 
            }
        }
        //Yakıt Gösterge (Düşük Yakıt)
        if (Yakıt <= 10)
        {
            if (!YakıtUyarıSesi.isPlaying)
            {
                YakıtUyarıSesi.Play();
            }
            // PingPong over Time.time makes the alpha rise from 0 to 1 and fall back again every 2
            // seconds.
            YakıtSembol.color = new Color(1, 1, 1, Mathf.PingPong(Time.time, 1));
            YakıtGöstergesi.image.color = new Color(0.3f, 1f, 1f, Mathf.PingPong(Time.time, 1));
        }
        else
        {
            YakıtSembol.color = YakıtSembolRengi;
            YakıtGöstergesi.image.color = YakıtGöstergesiRengi;
        }

        //Puan Hesapla
        if (Mathf.Abs(PuanTekerlek1.GetComponent<Wheel>().KaymaMiktari) > 13 || Mathf.Abs(PuanTekerlek2.GetComponent<Wheel>().KaymaMiktari) > 13)
        {
            // 60 points a second at any frame rate: what a frame earns short of a whole point is
            // kept in PuanKesri for the next frames.
            PuanKesri += Time.deltaTime * 60;
            Puan += (int)PuanKesri;
            PuanKesri -= (int)PuanKesri;
            PuanMetni.text = Puan.ToString();
            DriftSembol.GetComponent<Image>().enabled = true;
            PlayerPrefs.SetInt("Puan",(int)Puan);
        }
        else {
            DriftSembol.GetComponent<Image>().enabled = false;
            Time.timeScale = 1;
        }

        //Mesafe Puanı
        if (Mathf.Round(ArabaNesnesi.GetComponent<Rigidbody>().velocity.magnitude * HizCarpani) > 200)
        {
            // Shares PuanKesri with the drift branch, so drifting fast earns about 120 points a
            // second.
            PuanKesri += Time.deltaTime * 60;
            Puan += (int)PuanKesri;
            PuanKesri -= (int)PuanKesri;
            PuanMetni.text = Puan.ToString();
            HızSembol.GetComponent<Image>().enabled = true;
            PlayerPrefs.SetInt("Puan", (int)Puan);
        }
        else HızSembol.GetComponent<Image>().enabled = false;

        // Reloads Puan from the saved integer. This drops any fraction and picks up values that
        // other scripts have saved, such as the rewarded-ad bonus.
        Puan = PlayerPrefs.GetInt("Puan");

    }

    void OnTriggerStay(Collider Carpilan)
    {
        // Refuelling needs fuel below 100, a score above 5 and a speed under 0.2; if any of these
        // fails, the pump sound stops.
        if (Yakıt < 100 && Puan > 5)
        {
            if (ArabaNesnesi.GetComponent<Rigidbody>().velocity.magnitude < 0.2f)
            {
                if (Carpilan.tag == "YakıtIstasyonu")
                {
                    // Adds 3 fuel a second. A point is charged each time the rounded fractional
                    // part flips between 0 and 1, which happens twice per unit, so one unit costs
                    // about 2 points.
                    Yakıt += Time.deltaTime * 3;                        
                    if (Mathf.RoundToInt(Yakıt % 1) != YakıtMod)
                    {
                        Puan -= 1;
                    }
                    PuanMetni.text = Puan.ToString();
                    PlayerPrefs.SetInt("Puan", (int)Puan);
                    YakıtMod = Mathf.RoundToInt(Yakıt % 1);
                    if (!YakıtPompaSesi.isPlaying)
                    {
                        YakıtPompaSesi.Play();
                    }
                }
                return;
            }
        }
        YakıtPompaSesi.Stop();
    }

    void OnTriggerExit(Collider Carpilan)
    {
        if (Carpilan.gameObject.tag == "Boya")
        {
            Boyanabilir = true;
        }
		
        YakıtPompaSesi.Stop();
    }
    void OnTriggerEnter(Collider Temas)
    {
        // In a paint zone, the fifth counted entry buys the next colour for 200 points if Puan is
        // above 200. Either way, Boyanabilir then blocks further paint entries until the car
        // leaves a paint trigger.
        if (Boyanabilir && Temas.gameObject.tag == "Boya")
        {
            ++CollSay;
            if (CollSay > 4)
            {
                CollSay = 0;
                if (Puan > 200)
                {
                    if (sayac < Renk.Length - 1)
                    {
                        ++sayac;
                        Puan -= 200;
                        PuanMetni.text = Puan.ToString();
                        PlayerPrefs.SetInt("Puan", (int)Puan);
                        foreach (var GameO in Object.FindObjectsOfType(typeof(GameObject)) as GameObject[])
                        {
                            if (GameO.name.Length >= "Kaporta".Length && GameO.name.Substring(0, "Kaporta".Length) == "Kaporta")
                            {
                                for (int i = 0; i < GameO.gameObject.GetComponent<Renderer>().materials.Length; i++)
                                {
                                    if (GameO.gameObject.GetComponent<Renderer>().materials[i].name == "Kaporta (Instance)")
                                    {
                                        GameO.gameObject.GetComponent<Renderer>().materials[i].color = Renk[sayac];
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // After the last colour the index wraps to 0, for the same 200 points.
                        sayac = 0;
                        Puan -= 200;
                        PuanMetni.text = Puan.ToString();
                        PlayerPrefs.SetInt("Puan", (int)Puan);
                        foreach (var GameO in Object.FindObjectsOfType(typeof(GameObject)) as GameObject[])
                        {
                            if (GameO.name.Length >= "Kaporta".Length && GameO.name.Substring(0, "Kaporta".Length) == "Kaporta")
                            {
                                for (int i = 0; i < GameO.gameObject.GetComponent<Renderer>().materials.Length; i++)
                                {
                                    if (GameO.gameObject.GetComponent<Renderer>().materials[i].name == "Kaporta (Instance)")
                                    {
                                        GameO.gameObject.GetComponent<Renderer>().materials[i].color = Renk[sayac];
                                    }
                                }
                            }
                        }
                    }
                    // Saving the index lets Awake apply the same colour on the next load.
                    PlayerPrefs.SetInt("Renk",sayac);
                }
                Boyanabilir = false;
            }
        }
        // In a gift zone, every fifth counted entry plays the gift animation, and the 200 points
        // are added once it finishes.
        if (Temas.gameObject.tag == "Puan")
        {
            ++CollSay;
            if (CollSay > 4)
            {
                CollSay = 0;
                StartCoroutine(PuanEkleOynat());
            }

        }
    }
    IEnumerator PuanEkleOynat()
    {
        this.PuanEkleAnimasyon.SetActive(true);
        this.PuanEkleAnimasyon.GetComponent<Animator>().Play(0);
        // Points are granted only after the one-second animation; if this object is disabled in
        // the meantime, the coroutine stops and no points are added.
        yield return new WaitForSeconds(1);
        this.PuanEkleAnimasyon.GetComponent<Animator>().StopPlayback();
        this.PuanEkleAnimasyon.SetActive(false);
        Puan = Puan + 200;
        PuanMetni.text = Puan.ToString();
        PlayerPrefs.SetInt("Puan", (int)Puan);
        HediyeKazanmaSesEfekti.Play();
    }
}
