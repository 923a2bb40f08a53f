/*
 * Turns a press on this UI element into a smoothed input from 0 to 1 that rises while the pointer
 * is held and falls once it is released.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RCCUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	
	
	public float input;
	public float sensitivity = 3f;
	bool pressing = false;

	void Update(){
		
		if(pressing){
			input +=  Time.deltaTime * sensitivity;
		} else {
			input -=  Time.deltaTime * sensitivity;
		}
		
		// The value is clamped each frame, so at sensitivity 3 a held press reaches 1 after about
		// a third of a second.
		if(input < 0)
			input = 0;
		if(input > 1)
			input = 1;
		
	}


		public void OnPointerDown(PointerEventData eventData){

			pressing = true;
			
		}
		
		public void OnPointerUp(PointerEventData eventData){

			pressing = false;
		
			
		}






	}
