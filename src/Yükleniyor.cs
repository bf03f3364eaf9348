using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Yükleniyor : MonoBehaviour, IPointerDownHandler {
    bool loadScene = false;
    [SerializeField]
    int scene;
    [SerializeField]    
    public GameObject YukleniyorNesnesi;

    private bool Tiklandi = false;
    public GameObject[] PistAktifNesneleri;


    public void OnPointerDown(PointerEventData data)
    {
        Tiklandi = true;
    }

    public void OnTouchDown()
    {
        Tiklandi = true;
    }

    /// <summary>
    /// Tiklandi is never cleared, and loadScene makes sure the load starts only once.
    /// </summary>
    void FixedUpdate () {
        //When clicked, start scene loading.  
        if (Tiklandi){
            if(!loadScene) {
                loadScene = true;
                StartCoroutine(LoadNewScene());
            }
        }  

        //While the scene is loading the image is blinked.   
        if (loadScene == true)  
        {
            YukleniyorNesnesi.SetActive(true);
            // Colour parts above 1 are treated as 1, so this is white with an alpha that blinks.
            YukleniyorNesnesi.GetComponent<Image>().color = new Color(255, 255, 255, Mathf.PingPong(Time.time,1));
        }
    }

    // Loads the new scene.  
    IEnumerator LoadNewScene() {  

        // This line waits for 3 seconds before executing the next line in the coroutine.  
        yield return new WaitForSeconds(3);
        // The scene loaded is the track's array index plus 1, e.g. index 0 loads build scene 1.
        for(int i=0; i< PistAktifNesneleri.Length; i++) { 
        if (PistAktifNesneleri[i].activeSelf == true)
            {
                // Start an asynchronous operation to load the scene of the active track.  
                AsyncOperation async = Application.LoadLevelAsync(i+1);

                // While the asynchronous operation to load the new scene is not yet complete, continue waiting until it's done.  
                while (!async.isDone)
                {
                    yield return null;
                }
            }
        }
    }
}
