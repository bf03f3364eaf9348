/*
 * Yenile moves the car named by the "Araba" PlayerPrefs key onto the child of this object nearest
 * to it. The car is placed 1.5 units above that child, its rotation is levelled and its velocity
 * zeroed. The gizmos draw this object and its children as a chain of spheres joined in child
 * order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class ArabaYenile : MonoBehaviour
{
	Vector3 LastPos;
	private GameObject ArabaNesnesi;
	private Vector3 SimdikiPozisyon;
	private Quaternion SimdikiRotasyon;
	private Transform YolNoktaları;
	private float EnYakınMesafe;
	private Transform EnYakınYolNoktası;
	public void Yenile()
	{   //Arabayı en yakın yola getirir.

		ArabaNesnesi = GameObject.Find(PlayerPrefs.GetString("Araba"));
		SimdikiPozisyon = ArabaNesnesi.transform.position;
		SimdikiRotasyon = ArabaNesnesi.transform.rotation;
		// GetComponentInChildren returns this object's own Transform first, so the loop below
		// walks its direct children.
		YolNoktaları = gameObject.GetComponentInChildren<Transform>();
		// Only children closer than 1000 are taken. If none is, the fallback stays the new empty
		// object at world origin, and the car lands at (0, 1.5, 0). That object is destroyed after
		// use.
		EnYakınMesafe = 1000;
		Transform Yedek = new GameObject().transform;
		EnYakınYolNoktası = Yedek;
		foreach (Transform child in YolNoktaları)
		{
			float distToYolNoktası = Vector3.Distance(SimdikiPozisyon, child.transform.position);
			if (distToYolNoktası < EnYakınMesafe)
			{
				EnYakınMesafe = distToYolNoktası;
				EnYakınYolNoktası = child;
			}
		}
		// Zeroing the x and z quaternion parts, keeping y and w, drops pitch and roll.
		ArabaNesnesi.transform.rotation = new Quaternion(0f, SimdikiRotasyon.y, 0f, SimdikiRotasyon.w);
		ArabaNesnesi.transform.position = new Vector3(EnYakınYolNoktası.transform.position.x, EnYakınYolNoktası.transform.position.y +1.5f, EnYakınYolNoktası.transform.position.z);
		ArabaNesnesi.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
		Destroy(Yedek.gameObject);
		
	}
	void OnDrawGizmos()
	{
		Transform YolNoktaları;
		YolNoktaları = gameObject.GetComponentInChildren<Transform>();

		Gizmos.color = Color.green;
		Gizmos.DrawSphere(transform.position, 1f);
		// Starting from the parent, the first line joins it to the first child, and each later
		// line joins a child to the one before.
		LastPos = transform.position;

		foreach (Transform child in YolNoktaları)
		{

			Gizmos.color = Color.green;
			Gizmos.DrawSphere(child.position, 1f);
			Gizmos.color = Color.yellow;
			Gizmos.DrawLine(child.position, LastPos);
			LastPos = child.position;
		}

	}
}
