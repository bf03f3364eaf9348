/*
 * Logs touches each frame: a touch that begins is logged, with a second message when it lands on
 * the gas button's screen area, and a touch that ends logs its own message.
 */
using UnityEngine;

public class TiklandiScript : MonoBehaviour {

	public GameObject ArabaNesnesi;
    public GUIElement GasButton;

	void Update () {
		foreach(var touche in Input.touches)
     {
         if(touche.phase == TouchPhase.Began)
         {
             Debug.Log("Dokundu");
			 
             if(GasButton.HitTest(touche.position))
                 Debug.Log("Gaza bastıı");
         }
         else if(touche.phase == TouchPhase.Ended)
         {
             Debug.Log("Bıraktııııı");
         }
     }
     
		
	}
}
