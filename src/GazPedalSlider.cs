/*
 * Drives the throttle of the car named by the saved "Araba" preference from a Slider: a press or
 * drag copies the slider value into GazDegeri, and while pressed Update writes it, clamped to 0–1,
 * into CarController.ThrottleDegeri. Release zeroes the throttle, clears Gaz and calls
 * EgzosPatlatma.Patlat.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GazPedalSlider : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{

    GameObject ArabaNesnesi;
    public Slider GazPedalSliderNesnesi;
    float GazDegeri;
    bool GazaBasildi = false;


    // Use this for initialization
    void Start()
    {
        GazPedalSliderNesnesi.value = 0;
        // Looked up once, so the car must already exist under that name when Start runs.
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
        else
        {
            // While released the slider falls by 2 per second, held at the Slider's minimum; from
            // 1 it reaches 0 in half a second.
            GazPedalSliderNesnesi.value = GazPedalSliderNesnesi.value - Time.deltaTime*2;
        }
    }

    public void OnPointerUp(PointerEventData data)
    {
        ArabaNesnesi.GetComponent<CarController>().Gaz = false;
        ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 0;
        ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1;
        ArabaNesnesi.GetComponent<EgzosPatlatma>().Patlat();
        GazaBasildi = false;
    }
    public void OnPointerDown(PointerEventData data)
    {
                Gazla();
    }
    public void OnDrag(PointerEventData data)
    {
        Gazla();

    }
    void Gazla()
    {
            
        // Read only on press or drag events, so slider movement between them does not change the
        // throttle.
        GazDegeri = GazPedalSliderNesnesi.value;
        ArabaNesnesi.GetComponent<CarController>().Gaz = true;
        GazaBasildi = true;
    }


}
