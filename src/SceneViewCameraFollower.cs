/*
 * A component that also runs in edit mode but has no behaviour.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SceneViewCameraFollower : MonoBehaviour {

}
