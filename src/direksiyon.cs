/*
 * Turns the steering wheel model in FixedUpdate from the stored "tekerlekRotation" value. Every
 * frame it also slides the sagKol lever back while the handbrake is on or "devir" is above
 * devirLimit, and eases it forward to z = 0 otherwise.
 */
using UnityEngine;

public class direksiyon : MonoBehaviour {

	public static bool elFreni=false;
	
	public Transform direksiyonTransform, sagKol;
	
	float tekerlek;
	
	int maxDonme=120;
	
	Vector3 kendiRotation;
	
	int  devir;
	
	public int devirLimit;

	void Start(){
		
		elFreni = false;

	}
	
	void FixedUpdate (){

				direksiyonDondur ();

	}
	
	void Update(){
		
		vitesGecisi ();
		
	}

	void direksiyonDondur()
	{

				tekerlek = PlayerPrefs.GetFloat ("tekerlekRotation");
		
				float tekerlek1 = tekerlek * 30;

				Vector3 localRotation = direksiyonTransform.localEulerAngles;

				// Maps input to a yaw angle. An input of 1 becomes 30, then -120 * 30 / 60 = -60
				// degrees; an input of -1 gives +60 degrees.
				localRotation.y = (-maxDonme * tekerlek1) / 60;

				direksiyonTransform.localEulerAngles = localRotation;

	}
	
	void vitesGecisi()
	{

				devir = PlayerPrefs.GetInt ("devir");
				// El freni butonu (kontroller) PlayerPrefs "elFreni" yaziyor.
				elFreni = PlayerPrefs.GetInt ("elFreni") == 1;
		
				// The handbrake pull runs at 12x lerp, the rev-limit pull at 5x; the lever eases back
				// only when neither holds it.
				if (elFreni == true) {
			
						Vector3 localPosition = sagKol.localPosition;
						localPosition.z = Mathf.Lerp (localPosition.z, -0.8f, 12 * Time.deltaTime);
						sagKol.localPosition = localPosition;
				}
		
				// This check is separate from the handbrake one, so in a frame with both
				// conditions the lever is pulled twice.
				if (devir > devirLimit) {

						Vector3 localPosition = sagKol.localPosition;
						localPosition.z = Mathf.Lerp (localPosition.z, -0.8f, 5 * Time.deltaTime);
						sagKol.localPosition = localPosition;
			
				} else if (elFreni == false) {
			
						if (sagKol.localPosition.z != 0) {

				
								Vector3 localPosition = sagKol.localPosition;
								localPosition.z = Mathf.Lerp (localPosition.z, 0, 5 * Time.deltaTime);
								sagKol.localPosition = localPosition;
				
						}
			
				}
				
		}
}
