using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Buys the option that GarajArabaDegistir hands it: a tap takes SecenekPuanı off the saved score
/// and saves SecenekAdi under SecenekTuru, when the score covers the price.
/// </summary>
public class SatınAl : MonoBehaviour, IPointerDownHandler
{
    public int SecenekPuanı;
    public string SecenekTuru;
    public string SecenekAdi;

    public void OnPointerDown(PointerEventData data)
    {
        int Puan = PlayerPrefs.GetInt("Puan");
        if (Puan >= SecenekPuanı)
        {
            PlayerPrefs.SetInt("Puan", Puan - SecenekPuanı);
            PlayerPrefs.SetString(SecenekTuru, SecenekAdi);
            // The saved option costs nothing, as GarajArabaDegistir shows it.
            SecenekPuanı = 0;
        }
    }
}
