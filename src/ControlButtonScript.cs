/*
 * Turns a UI button into a hold-to-steer control. Pressing the button calls turnRight or turnLeft
 * on the SimpleCarController of the object tagged "Player", depending on the action field, and
 * releasing it calls stopTurning.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ControlButtonScript : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {

	public myAction action;

	public enum myAction{
		left,
		right
	};

	public void OnPointerDown (PointerEventData eventData)
	{
		switch (action) {
		case myAction.right:				
			GameObject.FindGameObjectWithTag ("Player").GetComponent<SimpleCarController> ().turnRight ();
		
				break;

		case myAction.left:
		
			GameObject.FindGameObjectWithTag ("Player").GetComponent<SimpleCarController> ().turnLeft ();
		
				break;
		}

	}


	/// <summary>
	/// Both directions end the same way, so the release only has to reach the car. The controller
	/// is looked up by tag on every event rather than cached.
	/// </summary>
	public void OnPointerUp (PointerEventData eventData)
	{

		switch (action) {
		case myAction.right:				
			GameObject.FindGameObjectWithTag ("Player").GetComponent<SimpleCarController> ().stopTurning ();

				break;

		case myAction.left:

			GameObject.FindGameObjectWithTag ("Player").GetComponent<SimpleCarController> ().stopTurning ();

				break;
		}

	}

	public void OnPointerExit (PointerEventData eventData)
	{
		
	}
}
