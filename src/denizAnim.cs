using UnityEngine;
 
public class denizAnim : MonoBehaviour {
    Renderer rend;
    public float scrollSpeedX=15;
    public float scrollSpeedY=15;

	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		    // Offset grows with Time.time without bound; the texture wrap mode is what makes it
		    // scroll.
		    float offsetX = Time.time * scrollSpeedX;
        	float offsetY = Time.time * scrollSpeedY;
       		 rend.material.SetTextureOffset("_BumpMap", new Vector2(offsetX, offsetY));
	}
}
