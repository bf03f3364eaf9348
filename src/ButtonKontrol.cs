/*
 * On-screen buttons that write driving input to the CarController of the car named by the "Araba"
 * PlayerPrefs key. ButonAdı picks the role: gas, brake, right, left or handbrake; any other name
 * does nothing. Pointer-down and drag set the held values and pointer-up resets them. The drag
 * handler repeats the pointer-down values, so a finger sliding over the button keeps the input
 * applied.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonKontrol : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{

	private GameObject ArabaNesnesi;
	public string ButonAdı;
	private CarController KontrolScript;

	void Start()
	{
		// The car is looked up once here, so it must already exist by name when this Start runs.
		ArabaNesnesi = GameObject.Find(PlayerPrefs.GetString("Araba"));
	}

	public void OnPointerDown(PointerEventData data)
	{
		if (ButonAdı == "GazPedalı")
		{
			ArabaNesnesi.GetComponent<CarController>().Gaz = true;
			ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 1f;
			ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1f;
		}
		if (ButonAdı == "FrenPedalı")
		{
			ArabaNesnesi.GetComponent<CarController>().Fren = true;
			// Brake shares the throttle value of 1 with gas but sends −1 as the input direction.
			ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 1f;
			ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = -1f;
		}
		if(ButonAdı =="SagYon")
		{
			ArabaNesnesi.GetComponent<CarController>().steerInput = 1f;
		}
		if(ButonAdı =="SolYon")
		{
			ArabaNesnesi.GetComponent<CarController>().steerInput = -1f; 
		}
		if(ButonAdı == "ElFreni")
		{
			ArabaNesnesi.GetComponent<CarController>().HandBrakeKey = true; 
		}
		
	}

	/// <summary>
	/// Releasing gas or brake sets ThrottleDegeri to 0 and ThrottleInputDegeri to 1, as the Up key's
	/// release does, and steering returns to 0.
	/// </summary>
	public void OnPointerUp(PointerEventData data)
	{
		if (ButonAdı == "GazPedalı")
		{
			ArabaNesnesi.GetComponent<CarController>().Gaz = false;
			ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 0f;
			ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1f;
		}
		if (ButonAdı == "FrenPedalı")
		{
			ArabaNesnesi.GetComponent<CarController>().Fren = false;
			ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 0f;
			ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1f;
		}
		if (ButonAdı == "SagYon")
		{
			ArabaNesnesi.GetComponent<CarController>().steerInput = 0f;
		}
		if (ButonAdı == "SolYon")
		{
			ArabaNesnesi.GetComponent<CarController>().steerInput = 0f;
		}
		if (ButonAdı == "ElFreni")
		{
			ArabaNesnesi.GetComponent<CarController>().HandBrakeKey = false;
		}
	}
	public void OnDrag(PointerEventData data)
	{
		if (ButonAdı == "GazPedalı")
		{
			ArabaNesnesi.GetComponent<CarController>().Gaz = true;
			ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 1f;
			ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = 1f;
		}
		if (ButonAdı == "FrenPedalı")
		{
			ArabaNesnesi.GetComponent<CarController>().Fren = true;
			ArabaNesnesi.GetComponent<CarController>().ThrottleDegeri = 1f;
			ArabaNesnesi.GetComponent<CarController>().ThrottleInputDegeri = -1f;
		}
		if (ButonAdı == "SagYon")
		{
			ArabaNesnesi.GetComponent<CarController>().steerInput = 1f;
		}
		if (ButonAdı == "SolYon")
		{
			ArabaNesnesi.GetComponent<CarController>().steerInput = -1f;
		}
		if (ButonAdı == "ElFreni")
		{
			ArabaNesnesi.GetComponent<CarController>().HandBrakeKey = true;
		}
	}
	
}
