/*
 * Toggles drift mode for the car whose name is stored under the PlayerPrefs key "Araba". Start
 * finds that car, shows the button dimmed and snapshots the car's objects. Each press flips the
 * car's CarController.tractionControl, writes new grip values to the wheels it finds by name, and
 * recolors the button to show the new state. The dimmed grey goes with traction on and Renk goes
 * with traction off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DriftButon : MonoBehaviour, IPointerDownHandler
{
    private GameObject ArabaNesnesi;
    private Wheel[] TekerleklerWheelScriptOn;
    private Wheel[] TekerleklerWheelScriptArka;

    /// <summary>
    /// Grip values written when a press turns tractionControl off: DriftAcikOn goes to the front
    /// wheels and DriftAcikArka to the rear wheels.
    /// </summary>
    public float DriftAcikOn;
    public float DriftAcikArka;
    /// <summary>
    /// Grip values written when a press turns tractionControl on, split between front and rear the
    /// same way.
    /// </summary>
    public float DriftKapaliOn;
    public float DriftKapaliArka;

    /// <summary>
    /// Button tint shown after a press turns tractionControl off; it defaults to opaque white.
    /// </summary>
    public Color32 Renk = new Color32(255, 255, 255, 255);

    private GameObject[] ButunNesneler;

    void Start()
    {
        // GameObject.Find returns null when no active object has the stored name.
        ArabaNesnesi = GameObject.Find(PlayerPrefs.GetString("Araba"));
        Button button = GetComponent<Button>();
        var colors = button.colors;
        // Start only sets the dimmed look; no grip or tractionControl value changes until the
        // first press.
        colors.normalColor = new Color32(100, 100, 100, 150);
        colors.highlightedColor = new Color32(100, 100, 100, 150);
        button.colors = colors;
        // Snapshot of the car's objects taken once; wheels created after Start are never reached by
        // a press.
        ButunNesneler = System.Array.ConvertAll(ArabaNesnesi.GetComponentsInChildren<Transform>(), t => t.gameObject);
    }

    public void OnPointerDown(PointerEventData data)
    {
        // Every object of this car named FRTeker, FLTeker, RRTeker or RLTeker gets the grip.
        if (ArabaNesnesi.GetComponent<CarController>().tractionControl == false)
        {
            ArabaNesnesi.GetComponent<CarController>().tractionControl = true;
            // The whole snapshot is scanned once for the front pair and again for the rear pair.
            for (int r = 0; r < ButunNesneler.Length; r++)
            {
                if (ButunNesneler[r].name == "FRTeker" || ButunNesneler[r].name == "FLTeker")
                {
                    ButunNesneler[r].GetComponent<Wheel>().grip = DriftKapaliOn;
                }
            }
            for (int r = 0; r < ButunNesneler.Length; r++)
            {
                if (ButunNesneler[r].name == "RRTeker" || ButunNesneler[r].name == "RLTeker")
                {
                    ButunNesneler[r].GetComponent<Wheel>().grip = DriftKapaliArka;
                }
            }

            Button button = GetComponent<Button>();
            var colors = button.colors;
            colors.normalColor = new Color32(100, 100, 100, 150);
            colors.highlightedColor = new Color32(100, 100, 100, 150);
            button.colors = colors;

        }
        else if (ArabaNesnesi.GetComponent<CarController>().tractionControl == true)
        {
            ArabaNesnesi.GetComponent<CarController>().tractionControl = false;
            // Mirror of the branch above, using the Acik grips and the Renk tint.
            for (int r = 0; r < ButunNesneler.Length; r++)
            {
                if (ButunNesneler[r].name == "FRTeker" || ButunNesneler[r].name == "FLTeker")
                {
                    ButunNesneler[r].GetComponent<Wheel>().grip = DriftAcikOn;
                }
            }
            for (int r = 0; r < ButunNesneler.Length; r++)
            {
                if (ButunNesneler[r].name == "RRTeker" || ButunNesneler[r].name == "RLTeker")
                {
                    ButunNesneler[r].GetComponent<Wheel>().grip = DriftAcikArka;
                }
            }

            Button button = GetComponent<Button>();
            var colors = button.colors;
            colors.normalColor = Renk;
            colors.highlightedColor = Renk;
            button.colors = colors;
        }
    }
}
