/*
 * Editor gizmos draw each child of this object as a sphere and join the children with lines in
 * child order.
 */
using UnityEngine;

public class wayPoints : MonoBehaviour {

	Vector3 lastPos;
	public Color renk;


	void OnDrawGizmos(){
	
		Gizmos.color = renk;

		Transform pathTransforms = gameObject.GetComponentInChildren<Transform> ();

		foreach (Transform pathTransform in pathTransforms) {

			Gizmos.DrawSphere (pathTransform.position, 1f);
			Gizmos.DrawLine (pathTransform.position, lastPos);
			lastPos = pathTransform.position;


		}


	
	}


}
