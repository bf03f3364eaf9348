/*
 * On entering a "Boya" trigger with more than 50 points, the car pays 50 points and saves the
 * score to PlayerPrefs. It then takes the next colour, wrapping to the first (with 3 colours:
 * 0→1→2→0), and applies it to the second material of each listed part.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Boyama : MonoBehaviour
{
	public Color32[] Renk;
	int sayac = 0;
	public GameObject[] BoyanacakParcalar; 
	
	void OnTriggerEnter(Collider Temas)
	{
		if (Temas.gameObject.tag == "Boya" && GetComponent<YakıtPuanKontrol>().Puan > 50)
		{
			if (sayac + 1 < Renk.Length)
			{
				sayac += 1;
				GetComponent<YakıtPuanKontrol>().Puan -= 50;
				PlayerPrefs.SetInt("Puan", (int)GetComponent<YakıtPuanKontrol>().Puan);
				for (int i = 0; i < BoyanacakParcalar.Length; i++)
				{
					BoyanacakParcalar[i].gameObject.GetComponent<Renderer>().materials[1].color = Renk[sayac];
				}

			}
			else
			{
				sayac = 0;
				GetComponent<YakıtPuanKontrol>().Puan -= 50;
				PlayerPrefs.SetInt("Puan", (int)GetComponent<YakıtPuanKontrol>().Puan);
				for (int i = 0; i < BoyanacakParcalar.Length; i++)
				{
					BoyanacakParcalar[i].gameObject.GetComponent<Renderer>().materials[1].color = Renk[sayac];
				}
			}

		}
	}
	

}
