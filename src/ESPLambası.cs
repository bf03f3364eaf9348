/*
 * Each frame, finds the car object named by the saved "Araba" preference and sets this object's
 * Button normal colour to yellow while that car's CarController reports ESP, otherwise to Renk.
 */
using UnityEngine;
using UnityEngine.UI;

public class ESPLambası : MonoBehaviour{

    GameObject ArabaNesnesi;
    /// <summary>
    /// Resting colour shown while ESP is off.
    /// </summary>
    public Color Renk = new Color32(176, 187, 255, 255);

    // Update is called once per frame
    void Update()
        {
        ArabaNesnesi = GameObject.Find(PlayerPrefs.GetString("Araba"));
        if (ArabaNesnesi.GetComponent<CarController>().ESP)
        {
           Button b = GetComponent<Button>();
            ColorBlock colors = b.colors;
            colors.normalColor = Color.yellow;
            b.colors = colors;

        }
        else
        {
            Button b = GetComponent<Button>();
            ColorBlock colors = b.colors;
            colors.normalColor = Renk;
            b.colors = colors;
        }
    }
}
