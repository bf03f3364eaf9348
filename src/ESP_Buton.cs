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
    Button b; Button c;
    public GameObject ArabaNesnesi;





    // Use this for initialization
    void Start()
        {

        // b always holds the off button and c the on button, whichever of the two objects this
        // script sits on.
        b = ESPOFFButon.GetComponent<Button>();
        c = ESPButon.GetComponent<Button>();
        string a = this.gameObject.transform.name;
        // Only the "ESPOff" copy dims the off button at start, so the two copies on the scene
        // don't both restyle it.
        if (a == "ESPOff")
        {
            ColorBlock colorss = b.colors;
            colorss.normalColor = new Color32(176, 187, 255, 150);
            b.colors = colorss;
        }

        }
    

    // Update is called once per frame
    void Update()
    {



    }

    public void OnPointerDown(PointerEventData data)
    {

        string a = this.gameObject.transform.name;

        // "ESP" and "ESPAktif" run identical bodies, so renaming either object keeps the same
        // behaviour as long as it matches one of them.
        if (a == "ESP")
        {
            ArabaNesnesi.GetComponent<CarController>().tractionControl=false;
            ColorBlock colors = b.colors;
            colors.normalColor = new Color32(176, 187, 255, 255);
            b.colors = colors;
            // The colour block is read from b, not c, so c takes b's other state colours with only
            // normalColor changed.
            ColorBlock colorss = b.colors;
            colorss.normalColor = Color.black;
            c.colors = colorss;
        }
        if (a == "ESPAktif")
        {
            ArabaNesnesi.GetComponent<CarController>().tractionControl = false;
            ColorBlock colors = b.colors;
            colors.normalColor = new Color32(176, 187, 255, 255);
            b.colors = colors;
            ColorBlock colorss = b.colors;
            colorss.normalColor = Color.black;
            c.colors = colorss;

        }
        if (a == "ESPOff")
        {
            ArabaNesnesi.GetComponent<CarController>().tractionControl = true;
            ColorBlock colors = b.colors;
            colors.normalColor = Color.black;
            b.colors = colors;
            ColorBlock colorss = b.colors;
            colorss.normalColor = new Color32(176, 187, 255, 255);
            c.colors = colorss;

        }
    }

}
