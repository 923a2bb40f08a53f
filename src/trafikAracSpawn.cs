/*
 * Places 20 traffic cars on randomly chosen routes at start, running as a coroutine. Routes are
 * the children of the object tagged "waypointler", and each route's children are its waypoints. A
 * waypoint is used only when it is more than 9 units from the player and no car under "trafikArac"
 * is within 9 of it. The new car is parented under "trafikArac" and told its route and starting
 * waypoint.
 */
using UnityEngine;
using System.Collections;

public class trafikAracSpawn : MonoBehaviour {

	public GameObject[] arac;
	GameObject go;

	public Transform[] waypointDizi;
	public Transform waypointler;

	GameObject trafikParent;

	GameObject car;


	int lastRandomParent;

	IEnumerator Start () {
		
	
		// Because this starts at 0, route 0 cannot be the first pick when there are several
		// routes.
		lastRandomParent = 0;
		trafikParent = GameObject.Find ("trafikArac");
		waypointler = GameObject.FindWithTag ("waypointler").transform;

		waypointDizi = new Transform[waypointler.childCount];
		car = GameObject.FindWithTag ("Player").GetComponentInChildren<Rigidbody> ().gameObject;

		for (int l = 0; l < waypointler.childCount; l++) {
			
			waypointDizi [l] = waypointler.GetChild (l);
		}

		// i advances only after a successful spawn. Each continue retries on the next frame without
		// counting, so this runs until 20 cars are placed.
		for (int i = 0; i <= 19;) {

			int rndSayi = Random.Range (0, waypointDizi.Length);
			// The same route is never picked twice in a row, unless there is only one.
			while (rndSayi == lastRandomParent && waypointDizi.Length > 1) {
				rndSayi = Random.Range (0, waypointDizi.Length);
			}
			//trafik arabalari settings
			int aracRnd = Random.Range (0, arac.Length);
			int rndWayChild = Random.Range (0, waypointDizi [rndSayi].childCount);

			// The same offset is added to every point compared here, so it cancels and each
			// distance equals the plain world distance.
			Vector3 waypointPosition = new Vector3 (waypointDizi [rndSayi].GetChild(rndWayChild).position.x + 2335.79f, waypointDizi [rndSayi].GetChild(rndWayChild).position.y + 3395.803f, waypointDizi [rndSayi].GetChild(rndWayChild).position.z - 8037.29f);
			Vector3 carPosition = new Vector3 (car.transform.position.x + 2335.79f , car.transform.position.y + 3395.803f, car.transform.position.z - 8037.29f);

			if (Vector3.Distance (carPosition, waypointPosition) > 9) {

				int closestObject = 0;

				for (int k = 0; k < trafikParent.transform.childCount; k++) {

					Vector3 trafficCarPosition = new Vector3 (trafikParent.transform.GetChild (k).position.x + 2335.79f, trafikParent.transform.GetChild (k).position.y +  3395.803f, trafikParent.transform.GetChild (k).position.z - 8037.29f);
					if (Vector3.Distance (trafficCarPosition, waypointPosition) < 9) {

						closestObject = closestObject + 1;
					}

				
				}



				if (closestObject == 0) {
					
					GameObject go = Instantiate (arac [aracRnd], waypointDizi [rndSayi].GetChild(rndWayChild).position, Quaternion.identity) as GameObject;

					// These are set right after Instantiate, before the new car's Start runs, and
					// that Start reads rndWayPoint to choose its route.
					go.GetComponent<wayPointTakip> ().rndWayPoint = rndSayi;
					go.GetComponent<wayPointTakip> ().waypointSira = rndWayChild;
					go.transform.parent = trafikParent.transform;

					// Waits 0.1 seconds after each successful spawn, while failed tries wait only
					// one frame.
					yield return new WaitForSeconds (0.1f);

				} else {
					yield return null;
					continue;
				}

			} else {
				yield return null;
				continue;
			}

			lastRandomParent = rndSayi;

			i = i + 1;

		}

	}

}
