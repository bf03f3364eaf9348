/*
 * Saves a screenshot each time F is pressed, named after the seconds since start.
 */
using UnityEngine;

public class EkranYakala : MonoBehaviour {


    void Update () {

        if (Input.GetKeyDown(KeyCode.F))
        {
            ScreenCapture.CaptureScreenshot("FAD_ASTON_" + Time.time + ".png");
        }

    }
}
