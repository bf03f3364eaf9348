/*
 * Turns a press or drag on this pedal image into throttle for the car named by the saved "Araba"
 * preference, found once in Start. Gazla measures how far below BaslangicNoktasiNesnesi the
 * pointer sits as a share of the gap to SonNoktaNesnesi; Update then writes that share, clamped to
 * 0–1, into CarController.ThrottleDegeri each frame while pressed. Release zeroes the throttle,
 * clears Gaz and calls EgzosPatlatma.Patlat.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GazPedalHassasiyet : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public GameObject BaslangicNoktasiNesnesi;
    public GameObject SonNoktaNesnesi;
    Image Resim;
    GameObject ArabaNesnesi;
    float Fark;
    float YuzdeBir;
    float Mesafe;
    float YuzdeKacUzaklik;
    float GazDegeri;
    bool GazaBasildi = false;


    // Use this for initialization
    void Start()
    {

        Resim = GetComponent<Image>();
        ArabaNesnesi = GameObject.Find(PlayerPrefs.GetString("Araba"));
    }

    // Update is called once per frame
    void Update()
    {
        if (GazaBasildi)
        {
            if (GazDegeri < 0)
            {
                ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 0;
                ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1;

            }
            else
                if (GazDegeri > 1)
            {
                ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 1;
                ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1;

            }
            else
            {
                ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = GazDegeri;
                ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1;
            }
        }
    }
    public void OnPointerDown(PointerEventData data)
    {

        Gazla(data);
    }

    public void OnPointerUp(PointerEventData data)
    {
        ArabaNesnesi.GetComponent<CarController>().Gaz = false;
        ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 0;
        ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1;
        ArabaNesnesi.GetComponent<EgzosPatlatma>().Patlat();
        GazaBasildi = false;
    }
    public void OnDrag(PointerEventData data)
    {
        Gazla(data);
        
    }
    void Gazla(PointerEventData data)
    {
        Vector2 pos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(Resim.rectTransform, data.position, Camera.current, out pos))
        {

            Fark = BaslangicNoktasiNesnesi.transform.position.y - SonNoktaNesnesi.transform.position.y;
            YuzdeBir = Fark / 100.0f;
            Mesafe = BaslangicNoktasiNesnesi.transform.position.y - Resim.rectTransform.TransformPoint(pos).y;
            // Example: start y 500 and end y 300 give Fark 200 and YuzdeBir 2; a pointer at y 350
            // gives 150 / 2 / 1.5 = 50, so GazDegeri 0.5. The 1.5 means full throttle needs half
            // again the marker gap, here y 200.
            YuzdeKacUzaklik = Mesafe / YuzdeBir / 1.5f;
            
            
        }
        // If the point conversion fails, the last YuzdeKacUzaklik is reused.
        GazDegeri = YuzdeKacUzaklik / 100;
        ArabaNesnesi.GetComponent<CarController>().Gaz = true;
        GazaBasildi = true;
    }

   
}
