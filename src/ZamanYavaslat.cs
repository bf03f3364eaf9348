/*
 * Slows game time for jumps and drifts. A jump counts when the body is above AgirCekimYuksekligi,
 * no ground lies within 2 units below the wheel and speed exceeds 12; time then runs at 0.4. When
 * DriftYavaslatmaDurumu is on, the drift icon is checked afterwards and overrides the jump result:
 * 0.5 while the icon shows, otherwise 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZamanYavaslat : MonoBehaviour
{
    public GameObject Tekerlek;
    public float AgirCekimYuksekligi = 1;
    public GameObject YavaşlamaGörseli;

    private GameObject DriftSembol;

    RaycastHit hit;

    public bool DriftYavaslatmaDurumu = true;

	// Use this for initialization
	void Start () {
        DriftSembol = GameObject.Find("DriftIcon");
    }
	
	// Update is called once per frame
	void Update () {
        bool Dokunulan = Physics.Raycast(Tekerlek.transform.position, -transform.up, out hit, 2);
        if (transform.position.y > AgirCekimYuksekligi && !Dokunulan && transform.GetComponent<Rigidbody>().velocity.magnitude > 12)
        {
            Time.timeScale = 0.4f;
            YavaşlamaGörseli.SetActive(true);
        }
        else
        {
            Time.timeScale = 1f;
            YavaşlamaGörseli.SetActive(false);
        }

        if (DriftYavaslatmaDurumu)
        {
            if (DriftSembol.GetComponent<Image>().IsActive())
            {
                Time.timeScale = 0.5f;
                YavaşlamaGörseli.SetActive(true);
            }
        else
            {
                Time.timeScale = 1f;
                YavaşlamaGörseli.SetActive(false);
            }
        }
    }
}
