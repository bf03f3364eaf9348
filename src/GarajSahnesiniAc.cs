using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Loads scene SahneNumarasi on a tap, Escape or onBackPressed and shows the loading object;
/// loadScene makes sure only one load starts.
/// </summary>
public class GarajSahnesiniAc : MonoBehaviour, IPointerDownHandler
{

    bool loadScene = false;
    public int SahneNumarasi;
    public GameObject YukleniyorNesnesi;
    private bool Tiklandi = false;
    public void OnPointerDown(PointerEventData data)
    {
        Tiklandi = true;
    }
    private void Update()
    {
        // Escape on this object triggers the same load as a tap, so each scene using it sends back
        // to its own SahneNumarasi.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Tiklandi = true;
        }
        if (Tiklandi == true && !loadScene)
        {


            // Set the loadScene boolean to true to prevent loading a new scene more than once.
            loadScene = true;

            // Start doing stuff before the scene is loaded.

            YukleniyorNesnesi.SetActive(true);

            // ... and start a coroutine that will load the desired scene.
            StartCoroutine(LoadNewScene());

        }
    }


    public void onBackPressed()
    {
        Tiklandi =true;
    }
    IEnumerator LoadNewScene()
    {
        // Start a load of the chosen scene and get its Async Operation.
        AsyncOperation async = Application.LoadLevelAsync(SahneNumarasi);

        // While the Async Operation hasn't finished ...
        while (!async.isDone)
        {


            // ... wait for the next frame and re-check.
            yield return null;
        }
    }
}
