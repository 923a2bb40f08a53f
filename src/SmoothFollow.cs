/*
 * Each LateUpdate, places the camera distance behind the target and height above it, then aims at
 * it. Its yaw and height ease toward the target's values, so it lags behind turns and climbs.
 * FixedUpdate changes distance according to motorInput of the first RCCCarControllerV2 found. That
 * car list is filled only two seconds after Start, and until then the errors it causes are
 * swallowed.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollow : MonoBehaviour
{
    public RCCCarControllerV2[] arac;
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    


  void LateUpdate()
  {
	 if(!target)
    	return;


	 float wantedRotationAngle = target.eulerAngles.y;
	 float wantedHeight = target.position.y + height;
	
	 float currentRotationAngle = transform.eulerAngles.y;
	 float currentHeight = transform.position.y;



 
	 // Damping times deltaTime is the fraction of the gap closed each frame; rotationDamping 3 at
	 // 60 fps closes about 5%.
	 currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
 
     currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
 
     // Convert the angle into a rotation
     Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
 
     // Set the position of the camera on the x-z plane to:
     // distance meters behind the target
     transform.position = target.position;
     // Only yaw is used, so the offset ignores the target's pitch and roll.
     transform.position -= currentRotation * Vector3.forward * distance;
 
     // Set the height of the camera
     transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

	// Always look at the target
	
	 transform.LookAt (target);
	

	 

	
	  }

    void FixedUpdate()
    {
		 try
        {
            if (arac[0].motorInput == 0)
            {
                // Each branch lerps toward a fixed distance; a larger divisor makes it slower: 6.8
                // when idle, 9.5 when accelerating, 4.6 when reversing.
                distance = Mathf.Lerp(distance, 6.8f, Time.deltaTime / 1.8f);
            }
		 
            if (arac[0].motorInput > 0)
            {
                distance = Mathf.Lerp(distance, 9.5f, Time.deltaTime / 4.5f);
            }

            if (arac[0].motorInput < 0)
            {
                distance = Mathf.Lerp(distance, 4.6f, Time.deltaTime / 1.2f);
            }
        }
        catch { }
    }

        
    IEnumerator Start()
    {
        height = 2.3f;
        yield return new WaitForSeconds(2);
        // arac[0] is whichever car this search returns first.
        arac = FindObjectsOfType(typeof(RCCCarControllerV2)) as RCCCarControllerV2[];
    }

}
