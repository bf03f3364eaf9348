/*
 * On a pointer press, hides one set of objects, shows another, and writes the saved "Puan" integer
 * into every listed text, which shows 0 when the key is absent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TuningOyunGecisYap : MonoBehaviour, IPointerDownHandler
{
    public GameObject[] GizlenecekNesneler;
    public GameObject[] GosterilecekNesneler;
    public Text[] PuanMetinleri;

    public void OnPointerDown(PointerEventData data)
    {
        for (int i = 0; i < GizlenecekNesneler.Length; i++)
        {
            GizlenecekNesneler[i].SetActive(false);
        }
        for (int i = 0; i < GosterilecekNesneler.Length; i++)
        {
            GosterilecekNesneler[i].SetActive(true);
        }
        foreach (var PuanMetni in PuanMetinleri) {
            PuanMetni.text = PlayerPrefs.GetInt("Puan").ToString();
        }
    }

}
