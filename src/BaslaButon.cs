/*
 * A pointer-down or Tiklandiginda call sets a flag. The next Update acts on it once: it shows the
 * loading object and loads the scene numbered by the 1-based position of each active option.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class BaslaButon : MonoBehaviour, IPointerDownHandler
{
	public GameObject[] Secenekler;
	public GameObject YukleniyorNesnesi;
	private bool Tiklandi = false;
	private bool loadScene = false;

	public void OnPointerDown(PointerEventData data)
	{
		Tiklandi = true;
	}
	public void Tiklandiginda()
	{
		Tiklandi = true;
	}
	void Update()
	{
		if (Tiklandi == true && loadScene == false)
		{
			loadScene = true;
			YukleniyorNesnesi.SetActive(true);
			// Option k (0-based) loads build index k + 1, so scene 0 is never loaded from here.
			// Each active option starts its own load.
			int i = 0;
			foreach (GameObject Sec in Secenekler)
			{
				i = i + 1;
				if (Sec.activeSelf == true)
				{
					StartCoroutine(SahneCagir(i));
				}
			}
		}
	}
	IEnumerator SahneCagir(int SahneSirasi)
	{
		Debug.Log("Tıklandı");
		AsyncOperation async = Application.LoadLevelAsync(SahneSirasi);
		while (!async.isDone)
		{
			yield return null;
		}
	}
}
