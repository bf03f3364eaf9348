using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Returns to scene 0 on a tap, the Escape key or onBackPressed, showing a blinking loading image
/// while it loads.
/// </summary>
public class GarajAnaMenuyeDon : MonoBehaviour, IPointerDownHandler
{

    bool loadScene = false;
    public GameObject YukleniyorNesnesi;
    private bool Tiklandi = false;

    public void OnPointerDown(PointerEventData data)
    {
        Tiklandi = true;
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Tiklandi = true;
        }
        // loadScene latches after the first request, so repeated taps or Escape presses start only
        // one load.
        if (Tiklandi == true && !loadScene)
        {
            loadScene = true;


            YukleniyorNesnesi.SetActive(true);

            // ... and start a coroutine that will load the desired scene.
            StartCoroutine(LoadNewScene());

        }
        if (loadScene == true)
        {

            // Alpha ping-pongs between 0 and 1 with one-second half periods; for example at
            // Time.time 1.5 it is 0.5.
            YukleniyorNesnesi.GetComponent<Image>().color = new Color(255, 255, 255, Mathf.PingPong(Time.time, 1));
        }
    }


    public void onBackPressed()
    {
        Tiklandi = true;
    }
    IEnumerator LoadNewScene()
    {
        // Start a load of the first scene and get its Async Operation.
        AsyncOperation async = Application.LoadLevelAsync(0);

        // While the Async Operation hasn't finished ...
        while (!async.isDone)
        {


            // ... wait for the next frame and re-check.
            yield return null;
        }
    }
}
