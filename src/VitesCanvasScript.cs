/*
 * Drives the gear-mode buttons. The same script sits on each button, and the object's name ("A",
 * "M", "+" or "-") decides what it does. Start finds the car named by the saved "Araba" string and
 * hides M, + and -. Pressing A turns automatic shifting off and swaps itself for M, + and -.
 * Pressing M turns it back on and restores A alone, while + and - shift the Drivetrain up or down.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class VitesCanvasScript : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject ArtıButon;
    public GameObject EksiButon;
    public GameObject MButon;
    public GameObject AButon;

	private GameObject ArabaNesnesi;

	void Start(){
		ArabaNesnesi = GameObject.Find(PlayerPrefs.GetString("Araba"));
		string Name = this.gameObject.transform.name;
		// After Start only A stays visible, so the buttons begin in the layout that the handlers
		// use for automatic mode.
		if (Name == "M") {
			this.gameObject.SetActive (false);
		}
		if (Name == "+") {
			this.gameObject.SetActive (false);
		}
		if (Name == "-") {
			this.gameObject.SetActive (false);
		}
	}

    public void OnPointerDown(PointerEventData data)
    {
		string Name = this.gameObject.transform.name;
		if (Name == "A") {
			ArabaNesnesi.GetComponent<Drivetrain> ().automatic = false;
			MButon.SetActive (true);
			ArtıButon.SetActive (true);
			EksiButon.SetActive(true);
			this.gameObject.SetActive (false);
		}
		if (Name == "M"){
			ArabaNesnesi.GetComponent<Drivetrain>().automatic = true;
			this.gameObject.SetActive (false);
			AButon.SetActive (true);
			ArtıButon.SetActive (false);
			EksiButon.SetActive (false);
		}
		if (Name == "+"){
			ArabaNesnesi.GetComponent<Drivetrain> ().ShiftUp ();
        }
		if (Name == "-"){
			ArabaNesnesi.GetComponent<Drivetrain>().ShiftDown();
		}
    }

    public void OnPointerUp(PointerEventData data)
    {
        string Name = this.gameObject.transform.name;
        if (Name == "A")
        {
            ArabaNesnesi.GetComponent<Drivetrain>().automatic = false;
			this.gameObject.SetActive (false);
			MButon.SetActive (true);
			ArtıButon.SetActive (true);
			EksiButon.SetActive(true);
        }
        if (Name == "M")
        {
			ArabaNesnesi.GetComponent<Drivetrain>().automatic = true;
			this.gameObject.SetActive(false);
			AButon.SetActive(true);
			ArtıButon.SetActive (false);
			EksiButon.SetActive (false);
        }
    }
}
