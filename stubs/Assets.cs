// Stand-ins for two bought assets: HSVPicker, a colour picker whose sliders would set currentColor,
// and RCCCarControllerV2, the car physics, whose motorInput is the throttle it would set.
using UnityEngine;

public class HSVPicker : MonoBehaviour
{
	public Color currentColor = Color.white;
	public Color lastColor = Color.white;
}

public class RCCCarControllerV2 : MonoBehaviour
{
	public float motorInput;
}
