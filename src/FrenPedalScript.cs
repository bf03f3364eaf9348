using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Registers pointer callbacks on the EventTrigger at runtime; only entering the pedal area changes
/// the car, the other events just log.
/// </summary>
public class FrenPedalScript : MonoBehaviour
{

    private EventTrigger eventTrigger;
    public GameObject ArabaNesnesi;
    // Use this for initialization
    void Start()
    {
        //Get the instance of EventTrigger in the game object
        eventTrigger = GetComponent<EventTrigger>();
        // With no EventTrigger on the object no listener is added and the pedal does nothing.
        if (eventTrigger == null)
        {
            //If there's no instance of EventTrigger, Return
            return;
        }
        //Creates a new entry for a click event
        setupEventListener(EventTriggerType.PointerClick, ClickEvent);
        // Each call appends a new entry, so running Start twice would fire every handler twice.
        setupEventListener(EventTriggerType.PointerDown, PointerDownEvent);
        setupEventListener(EventTriggerType.PointerUp, PointerUpEvent);
        setupEventListener(EventTriggerType.PointerEnter, PointerEnterEvent);
        setupEventListener(EventTriggerType.PointerExit, PointerExitEvent);
    }

    /// <summary>
    /// Wraps one listener in a fresh Entry for the given event type and appends it to the trigger
    /// list.
    /// </summary>
    private void setupEventListener(EventTriggerType eventID, UnityEngine.Events.UnityAction<BaseEventData> listener)
    {
        //Create new entry for ClickEvent
        EventTrigger.Entry eventEntry = new EventTrigger.Entry();
        eventEntry.eventID = eventID;
        //Creates a new TriggerEvent
        eventEntry.callback = new EventTrigger.TriggerEvent();
        //Adds a listener to the event callbacka
        eventEntry.callback.AddListener(listener);

        //Add the eventEntry item to the triggers list
        eventTrigger.triggers.Add(eventEntry);
    }

    public void OnPointerClickWithPointerData(PointerEventData data)
    {
        Debug.Log(gameObject.name + " Pointer Tıklanma :" + data);
    }
    //These are the methods that will be triggered by the listener called on their specific event
    public void ClickEvent(BaseEventData baseEvent)
    {

        Debug.Log(gameObject.name + "Tıklanma");
    }

    public void PointerDownEvent(BaseEventData baseEvent)
    {

        Debug.Log(gameObject.name + "pointer aşağı");
    }

    public void PointerUpEvent(BaseEventData baseEvent)
    {

        Debug.Log(gameObject.name + "Pointer yukarı");
    }

    /// <summary>
    /// Entering the pedal turns braking on and throttle off in the same step, so the two flags are
    /// never both set from here.
    /// </summary>
    public void PointerEnterEvent(BaseEventData baseEvent)
    {

        Debug.Log(gameObject.name + "Pointer enter");
        CarController carController = ArabaNesnesi.GetComponent<CarController>();
        carController.Fren = true;
        carController.Gaz = false;
    }

    /// <summary>
    /// Leaving the pedal does not clear Fren, so the brake stays engaged until something else
    /// resets it.
    /// </summary>
    public void PointerExitEvent(BaseEventData baseEvent)
    {
        Debug.Log(gameObject.name + "Pointer çıkış");

    }
}
