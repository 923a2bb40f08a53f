/*
 * Drives one traffic car along a single route of waypoints. FixedUpdate turns the car toward its
 * current waypoint, moves it forward at maksHiz and advances the index, wrapping at the end. Each
 * Update casts a ray ahead, and a blocking hit sets the speed to 0 and arms an 8-second wait,
 * after which a still-blocked car jumps to a free waypoint. A repeating call syncs its audio
 * sources with the "ses" pref, and a coroutine sounds the horn.
 */
using UnityEngine;
using System.Collections;

public class wayPointTakip : MonoBehaviour {


	private Transform waypointler;
	public Transform[] waypointDizi;
	public Transform[] tekerleklerTransform;
	public int waypointSira;
	public int maksHiz;
	/// <summary>
	/// Captured in Start so that engelYakalama can restore the speed once the path clears.
	/// </summary>
	public int maksHizBaslangic;
	public float mesafe;
	public float beklemeTimer;

	Vector3 relativePos;
	Quaternion waypointRotation;
	Rigidbody rb;


	public int rndWayPoint;

	int sesPrefs;

	AudioSource[] sesDizi;

	bool timerCalis;


	GameObject car ;
	GameObject trafikParent ;







	public float sensorLength = 5f;
	public float frontSensorStartPoint=5f;
	public float frontSensorSideDist = 5f;








	void Start () {

		timerCalis = false;
		beklemeTimer = 0;
		maksHizBaslangic = maksHiz;
		waypointler = GameObject.FindWithTag ("waypointler").transform;

		car = GameObject.FindWithTag ("Player").GetComponentInChildren<Rigidbody> ().gameObject;
		trafikParent = GameObject.Find ("trafikArac");
		
		waypointler = waypointler.GetChild (rndWayPoint);



		//waypoint settings
		rb = GetComponent<Rigidbody> ();
		waypointDizi = new Transform[waypointler.childCount];
		for (int i = 0; i < waypointler.childCount; i++) {
			
			waypointDizi [i] = waypointler.GetChild (i);
		}

		//ses settings
		sesDizi = GetComponents<AudioSource> ();

		//korne
		StartCoroutine (kornaCalma ());
		InvokeRepeating ("sesKontrol", 0.2f, 0.2f);

	}


	void FixedUpdate () {
		
	




		mesafe = Vector3.Distance (transform.position, waypointDizi [waypointSira].position);

		relativePos = waypointDizi [waypointSira].position - transform.position;

		waypointRotation = Quaternion.LookRotation (relativePos);
		// Time.deltaTime is the fixed step here, so with a 0.02 s step the car closes 8% of the
		// remaining angle on each step.
		transform.rotation = Quaternion.Slerp (transform.rotation, waypointRotation, Time.deltaTime * 4f);


		if (maksHiz != 0) {
			// Moves maksHiz/35 units along local forward per fixed step, so a speed of 70 gives 2
			// units.
			transform.Translate (Vector3.forward * maksHiz / 35);
		}

		if (mesafe <= 4f) {
			waypointSira++;
		}
			
		if (waypointSira >= waypointDizi.Length) {
			waypointSira = 0;
		}

		tekerlekDonme ();


			



	}
		
	void sesKontrol(){
		sesPrefs = PlayerPrefs.GetInt ("ses");


		if (sesPrefs == 1) {

			for (int k = 0; k < sesDizi.Length; k++) {

				sesDizi [k].enabled = true;
			}
		} else {
			
			for (int k = 0; k < sesDizi.Length; k++) {

				sesDizi [k].enabled = false;
			}

		}
	}
		
	void Update () {

		// Once an obstacle arms the timer at 8, it counts down here. When it reaches 0.1 or less
		// with the speed still 0, the car is relocated, and this repeats every frame until the ray
		// finds nothing.
		if (beklemeTimer > 0.1f && beklemeTimer < 12) {
			
			beklemeTimer -= Time.deltaTime;


		} else if (maksHiz == 0) {

			carSpawnNewWaypoint ();

		}


		if (maksHiz != 0) {
			beklemeTimer = 0;
			timerCalis = false;

		}
	


		engelYakalama();

	}

	void carSpawnNewWaypoint(){

		// Walks forward along the route, once round at most, until a waypoint is more than 8 units
		// from the player and not within 8 of any traffic car.
		for (int n = 0; n < waypointDizi.Length; n++) {
			// If no waypoint qualifies, the loop makes Length increments, so waypointSira ends
			// where it began and the car stays put.
			waypointSira++;
			if (waypointSira >= waypointDizi.Length) {
				waypointSira = 0;
			}

			// Both points get the same offset, so it cancels out of the distance.
			Vector3 waypointPosition = new Vector3 (waypointDizi [waypointSira].position.x + 2335.79f, waypointDizi [waypointSira].position.y + 3395.803f, waypointDizi [waypointSira].position.z - 8037.29f);
			Vector3 carPosition = new Vector3 (car.transform.position.x + 2335.79f, car.transform.position.y + 3395.803f, car.transform.position.z - 8037.29f);



			if (Vector3.Distance (carPosition, waypointPosition) > 8) {


				int closestObject = 0;

				for (int k = 0; k < trafikParent.transform.childCount; k++) {

					Vector3 trafficCarPosition = new Vector3 (trafikParent.transform.GetChild (k).position.x + 2335.79f, trafikParent.transform.GetChild (k).position.y  + 3395.803f , trafikParent.transform.GetChild (k).position.z - 8037.29f);
					if (Vector3.Distance (trafficCarPosition, waypointPosition) < 8) {

						closestObject = closestObject + 1;
					}


				}



				if (closestObject == 0) {

					transform.position = waypointDizi [waypointSira].position;

				} else {
					continue;
				}

				break;

			}

		}

	}

	void engelYakalama() {
		

		RaycastHit hit;

		Vector3 sensorStartPos = transform.position;
		sensorStartPos += transform.forward * frontSensorStartPoint;

		// A hit on a collider with any other tag leaves the speed unchanged, and only a clear ray
		// restores it.
		if (Physics.Raycast (sensorStartPos, transform.forward, out hit, sensorLength)) {

			//ıkincide direkt olarak tag ısmini alıyorsun collider.tag ile

			if (hit.collider.tag == "AI" || hit.collider.tag == "Player") {
				maksHiz = 0;

					if (timerCalis == false) {
						timerCalis = true;
						beklemeTimer = 8;
					}

			}


			if (hit.collider.tag == "trafikCollider") {
				maksHiz = 0;

				if (timerCalis == false) {
					timerCalis = true;
					beklemeTimer = 8;
				}

			}



			Debug.DrawLine (sensorStartPos, hit.point, Color.white);
		} else {

			maksHiz = maksHizBaslangic;

		}
		
	}

	void tekerlekDonme(){

		for (int i = 0; i < tekerleklerTransform.Length; i++) {

			// Spin is 45 × step × maksHiz degrees, so the wheels stop when the car does.
			tekerleklerTransform [i].Rotate (Vector3.right, 45 * Time.deltaTime * maksHiz);

		}
	}

	IEnumerator kornaCalma(){

		// The int overload excludes the upper bound, so the horn waits 10 to 29 seconds, and
		// because it plays the second AudioSource, the car needs at least two.
		int rndSaniye = Random.Range (10, 30);

		yield return new WaitForSeconds (rndSaniye);

		sesDizi [1].Play ();

		StartCoroutine (kornaCalma ());

	}

}
