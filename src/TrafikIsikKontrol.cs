/*
 * Cycles the lamps red, amber, green, amber and back to red, forever. Start switches every lamp
 * off and launches the red phase. Each phase coroutine lights its own colour group, switches off
 * the other two, waits, and then starts the next phase as a new coroutine, after which it ends.
 * One full cycle lasts 22 seconds: 10 red, 1 amber, 10 green and 1 amber.
 */
using UnityEngine;
using System.Collections;

public class TrafikIsikKontrol : MonoBehaviour {

	//Traffic Light Object Assi
	public GameObject[] KırmızıIşıklar;
	/// <summary>
	/// Each array holds the lamp objects of one colour, and every lamp of a colour switches
	/// together; an empty array just makes its loops do nothing.
	/// </summary>
	public GameObject[] SarıIşıklar;
	public GameObject[] YeşilIşıklar;
	
	// Use this for initialization
	void Start () {
		for (int i = 0; i < KırmızıIşıklar.Length; i++)
		{
			KırmızıIşıklar[i].SetActive(false);
		}
		for (int i = 0; i < SarıIşıklar.Length; i++)
		{
			SarıIşıklar[i].SetActive(false);
		}
		for (int i = 0; i < YeşilIşıklar.Length; i++)
		{
			YeşilIşıklar[i].SetActive(false);
		}
		StartCoroutine(Kırmızı());
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator Kırmızı()
	{
			for (int i = 0; i < KırmızıIşıklar.Length; i++)
			{
				KırmızıIşıklar[i].SetActive(true);
			}
			for (int i = 0; i < SarıIşıklar.Length; i++)
			{
				SarıIşıklar[i].SetActive(false);
			}
			for (int i = 0; i < YeşilIşıklar.Length; i++)
			{
				YeşilIşıklar[i].SetActive(false);
			}
			// The wait hands control back to Unity, and the next phase begins only once it is
			// over.
			yield return new WaitForSeconds(10);
			StartCoroutine(Sari());
	}
	IEnumerator Sari()
	{
			for (int i = 0; i < KırmızıIşıklar.Length; i++)
			{
				KırmızıIşıklar[i].SetActive(false);
			}
			for (int i = 0; i < SarıIşıklar.Length; i++)
			{
				SarıIşıklar[i].SetActive(true);
			}
			for (int i = 0; i < YeşilIşıklar.Length; i++)
			{
				YeşilIşıklar[i].SetActive(false);
			}
			yield return new WaitForSeconds(1);
			StartCoroutine(Yesil());
	}
	IEnumerator Yesil()
	{
			for (int i = 0; i < KırmızıIşıklar.Length; i++)
			{
				KırmızıIşıklar[i].SetActive(false);
			}
			for (int i = 0; i < SarıIşıklar.Length; i++)
			{
				SarıIşıklar[i].SetActive(false);
			}
			for (int i = 0; i < YeşilIşıklar.Length; i++)
			{
				YeşilIşıklar[i].SetActive(true);
			}
			yield return new WaitForSeconds(10);
			StartCoroutine(Sari2());
	}
	/// <summary>
	/// This sets the same lamps as Sari, but it is a separate coroutine so that the amber after
	/// green leads on to red rather than back to green.
	/// </summary>
	IEnumerator Sari2()
		{
				for (int i = 0; i < KırmızıIşıklar.Length; i++)
				{
					KırmızıIşıklar[i].SetActive(false);
				}
				for (int i = 0; i < SarıIşıklar.Length; i++)
				{
					SarıIşıklar[i].SetActive(true);
				}
				for (int i = 0; i < YeşilIşıklar.Length; i++)
				{
					YeşilIşıklar[i].SetActive(false);
				}
				yield return new WaitForSeconds(1);
				StartCoroutine(Kırmızı());
		}
}
