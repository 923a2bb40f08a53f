/*
 * Draws a steering wheel with immediate-mode GUI and turns a touch drag on it into the static
 * wheelAngle, clamped to plus or minus maximumAngle. A touch that begins inside the wheel
 * rectangle is tracked by its finger id. Each frame the change in that touch's angle around the
 * wheel centre is applied, with the sign chosen by which side of the centre the finger is on. Once
 * released, the angle returns to zero at wheelFreeSpeed degrees per second. The angle is saved to
 * PlayerPrefs under "direksiyondeger" and used to rotate the drawn texture.
 */
using UnityEngine;

public class SteeringWheelControl : MonoBehaviour
{
     public static float wheelSizeCon;
        private bool wheelBeingHeld;
        public Texture wheelTexture;
        public float maximumAngle = 200;
        public float wheelSize = 220;
        public Vector2 deltaPivot = Vector2.zero;
        public float wheelFreeSpeed = 200;
        private int touchId = -1;
        public static float wheelAngle =0;
        public Rect wheelPosition;
        private Vector2 wheelCenter;
        private float wheelTempAngle;
        private float sWidth, sHeight, genislik;
		float defaultgenislik = 800, defaultyukseklik = 640;
		float guiRatioY;
		int gorunur;

    void Start()
    {
        wheelBeingHeld = false;
		// Uses genislik, which Awake sets before Start runs, and GUI coordinates with y pointing
		// down, placing the wheel 20 px above the bottom-left corner.
		wheelPosition = new Rect(35, Screen.height - genislik - 20, genislik - 7, genislik);
        // The centre is converted to screen coordinates with y pointing up by subtracting from
        // Screen.height, so it can be compared with touch positions.
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);

        wheelAngle = 0;
		
		
    }
    
    void Awake(){
			sWidth = Screen.width;
			sHeight = Screen.height;
		// wheelSize is sized for an 800-pixel-wide screen; at 1600 px wide, 220 becomes 440.
		genislik = Screen.width / defaultgenislik * wheelSize;
	

		}

    void Update()
    {
        if (wheelBeingHeld)
        {
            Vector2 positionTouch = Vector2.zero;
            foreach (Touch touchTemp in Input.touches)
            {
                if (touchTemp.fingerId == touchId)
                {
                    positionTouch = touchTemp.position;

                    if (touchTemp.phase == TouchPhase.Ended || touchTemp.phase == TouchPhase.Canceled)
                    {
                        wheelBeingHeld = false;
                    }
                }
            }
            
            // Vector2.Angle gives an unsigned angle of 0 to 180 degrees from straight up, so the
            // finger's side of the centre supplies the direction below.
            float wheelCurrentAngle = Vector2.Angle(Vector2.up, positionTouch - wheelCenter);

            // Touches within 20 px of the centre are ignored, because there a small move swings
            // the angle sharply.
            if (Vector2.Distance(positionTouch, wheelCenter) > 20)
            {
                if (positionTouch.x > wheelCenter.x)
                {
                    wheelAngle -= wheelCurrentAngle - wheelTempAngle;
                }
                else
                {
                    wheelAngle += wheelCurrentAngle - wheelTempAngle;
                }
            }
			         

           

            if (wheelAngle > maximumAngle)
            {
                wheelAngle = maximumAngle;
            }
            else if (wheelAngle < -maximumAngle)
            {
                wheelAngle = -maximumAngle;
            }

            wheelTempAngle = wheelCurrentAngle;
        }
        else
        {
            foreach (Touch touchTemp in Input.touches)
            {
                if (touchTemp.phase == TouchPhase.Began)
                {
                    // The touch's y is flipped into GUI coordinates so it can be tested against
                    // wheelPosition.
                    if (wheelPosition.Contains(new Vector2(touchTemp.position.x, Screen.height - touchTemp.position.y)))
                    {
                        wheelBeingHeld = true;
                        wheelTempAngle = Vector2.Angle(Vector2.up, touchTemp.position - wheelCenter);
                        touchId = touchTemp.fingerId;
                    }
                }
            }

            
            if (!Mathf.Approximately(0, wheelAngle))
            {
                float deltaAngle = wheelFreeSpeed * Time.deltaTime;
                // When the step would pass zero, the angle snaps to 0 and the method returns,
                // which skips the PlayerPrefs write for that frame; wheelFreeSpeed 200 at 60 fps
                // steps about 3.3 degrees.
                if (Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle))
                {
                    wheelAngle = 0;
                    return;
                }
                else if (wheelAngle > 0)
                {
                    wheelAngle -= deltaAngle;
                }
                else
                {
                    wheelAngle += deltaAngle;
                }
            }
        }

        PlayerPrefs.SetFloat("direksiyondeger", wheelAngle);
		
	

    }

    void OnGUI()
    {
        GUI.depth = 2;
        Matrix4x4 matrixBackup = GUI.matrix;

        // Rotates the GUI matrix around the wheel centre shifted by deltaPivot; the saved matrix
        // is restored afterwards so later GUI is not rotated.
        GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center + deltaPivot);

        GUI.DrawTexture(wheelPosition, wheelTexture);

        GUI.matrix = matrixBackup;

    }
    

}
