using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Handles a pointer press on one of the traction-control buttons; which branch runs depends only
/// on this object's name ("ESP", "ESPAktif" or "ESPOff").
/// </summary>
public class ESP_Buton : MonoBehaviour, IPointerDownHandler
{
    public Color Renk = new Color32(176, 187, 255, 255);
    public GameObject ESPButon;
    public GameObject ESPOFFButon;
    Button OffButonu; Button AktifButonu;
    public GameObject ArabaNesnesi;





    // Use this for initialization
    void Start()
        {

        // OffButonu always holds the off button and AktifButonu the on button, whichever of the two
        // objects this script sits on.
        OffButonu = ESPOFFButon.GetComponent<Button>();
        AktifButonu = ESPButon.GetComponent<Button>();
        string Ad = this.gameObject.transform.name;
        // Only the "ESPOff" copy dims the off button at start, so the two copies on the scene
        // don't both restyle it.
        if (Ad == "ESPOff")
        {
            ColorBlock colors = OffButonu.colors;
            colors.normalColor = new Color32(176, 187, 255, 150);
            OffButonu.colors = colors;
        }

        }
    

    // Update is called once per frame
    void Update()
    {



    }

    public void OnPointerDown(PointerEventData data)
    {

        string Ad = this.gameObject.transform.name;

        // "ESP" and "ESPAktif" run identical bodies, so renaming either object keeps the same
        // behaviour as long as it matches one of them.
        if (Ad == "ESP")
        {
            ArabaNesnesi.GetComponent<CarController>().tractionControl=false;
            ColorBlock colors = OffButonu.colors;
            colors.normalColor = new Color32(176, 187, 255, 255);
            OffButonu.colors = colors;
            // The colour block is read from OffButonu, not AktifButonu, so AktifButonu takes the off
            // button's other state colours with only normalColor changed.
            ColorBlock aktifColors = OffButonu.colors;
            aktifColors.normalColor = Color.black;
            AktifButonu.colors = aktifColors;
        }
        if (Ad == "ESPAktif")
        {
            ArabaNesnesi.GetComponent<CarController>().tractionControl = false;
            ColorBlock colors = OffButonu.colors;
            colors.normalColor = new Color32(176, 187, 255, 255);
            OffButonu.colors = colors;
            ColorBlock aktifColors = OffButonu.colors;
            aktifColors.normalColor = Color.black;
            AktifButonu.colors = aktifColors;

        }
        if (Ad == "ESPOff")
        {
            ArabaNesnesi.GetComponent<CarController>().tractionControl = true;
            ColorBlock colors = OffButonu.colors;
            colors.normalColor = Color.black;
            OffButonu.colors = colors;
            ColorBlock aktifColors = OffButonu.colors;
            aktifColors.normalColor = new Color32(176, 187, 255, 255);
            AktifButonu.colors = aktifColors;

        }
    }

}
