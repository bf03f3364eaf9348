/*
 * Steps the garage to the next car in Araba on each pointer press. It hides
 * PasifYapılacakNesneler, copies this object's sprite into SecenekResmiGostermeNesnesi, activates
 * the car after the active one (wrapping to the first) and hands that car's name and price to the
 * SatınAl component on SatınAlSimgesi. The price is zero when the newly shown car is the one saved
 * under "Araba". If no car is active, only the hiding and sprite steps happen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GarajArabaDegistir : MonoBehaviour, IPointerDownHandler
{
   public GameObject[] Araba;
    public GameObject[] PasifYapılacakNesneler;
    private string SecenekTuru;
    private string SecenekAdi;

    /// <summary>
    /// Prices indexed in step with Araba, so it needs at least as many entries.
    /// </summary>
    public int[] SecenekPuanı;
    public GameObject SatınAlSimgesi;

    public Text FiyatMetni;

    public Image SecenekResmiGostermeNesnesi;

    public void OnPointerDown(PointerEventData data)
    { 
        for(int a=0;PasifYapılacakNesneler.Length>a; a++)
        {
            PasifYapılacakNesneler[a].SetActive(false);
        }
        SecenekResmiGostermeNesnesi.sprite=this.transform.GetComponent<Image>().sprite;
        for (int a = 0; a < Araba.Length; a++)
        {
            if (Araba[a].activeSelf)
            {
                
                
                // Wrap example: with three cars and index 2 active, 3 > 3 fails, so car 0 is shown
                // next.
                if (Araba.Length > a + 1)
                {

                    Araba[a + 1].SetActive(true);
                    Araba[a].SetActive(false);

                    if (PlayerPrefs.GetString("Araba") != Araba[a + 1].name)
                    {
                        
                            FiyatMetni.text = "-" + SecenekPuanı[a + 1];
                            SatınAlSimgesi.GetComponent<SatınAl>().SecenekPuanı = SecenekPuanı[a + 1];

                        }
                    else
                    {
                        FiyatMetni.text = "-" + 0;
                        SatınAlSimgesi.GetComponent<SatınAl>().SecenekPuanı = 0;
                    }
                    SatınAlSimgesi.GetComponent<SatınAl>().SecenekTuru = "Araba";
                    SatınAlSimgesi.GetComponent<SatınAl>().SecenekAdi = Araba[a + 1].name;
                    // Stops the scan; without it the just-activated next car would be found active
                    // in the next pass and the step would repeat.
                    break;



                }
                else
                {
                    Araba[0].SetActive(true);
                    Araba[a].SetActive(false);

                    if (PlayerPrefs.GetString("Araba") != Araba[0].name)
                    {
                        FiyatMetni.text = "-" + SecenekPuanı[0];
                        SatınAlSimgesi.GetComponent<SatınAl>().SecenekPuanı = SecenekPuanı[0];
                    }
                    else
                    {
                        FiyatMetni.text = "-" + 0;
                        SatınAlSimgesi.GetComponent<SatınAl>().SecenekPuanı = 0;
                    }
                    SatınAlSimgesi.GetComponent<SatınAl>().SecenekTuru = "Araba";
                    SatınAlSimgesi.GetComponent<SatınAl>().SecenekAdi = Araba[0].name;

                    break;}
            }
        }

    }
}
