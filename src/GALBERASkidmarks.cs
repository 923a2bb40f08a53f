using UnityEngine; 

/// <summary>
/// Keeps the last maxMarks sections in a ring and rebuilds one mesh from them on frames where a
/// mark was added.
/// </summary>
public class GALBERASkidmarks : MonoBehaviour {
	public int maxMarks = 1024;
	public float markWidth = 0.275f;
	public float groundOffset = 0.02f;
	public float minDistance = 0.1f;
	
	private int indexShift = 0;
	private int numMarks = 0;
	private markSection[] skidmarks = null;
	private bool updated = false;
	
	
	private class markSection {
		public float intensity=0.0f;
		// intensity of the skidmark
		
		public int lastIndex=0;
		
		public Vector3 pos = Vector3.zero; // Position of the end of the skid mark
		public Vector3 normal = Vector3.zero; // Normal of the skid mark
		public Vector4 tangent = Vector4.zero; // Tangent of the skidmark, between this and the previous
		
		public Vector3 posl = Vector3.zero; // Left side of the skidmark
		public Vector3 posr = Vector3.zero; // Right side of the skidmark
	}
	
	void Start(){
		if(transform.position!=Vector3.zero){
			// Make sure skidmarks are children of ground at 0,0,0
			transform.position=Vector3.zero;
		}
	}
	
	void Awake(){
		
		skidmarks = new markSection[maxMarks];
		for (int i = 0; i < maxMarks; i++) skidmarks[i] = new markSection();
		
		// Sections are allocated in Awake, so calls made from other objects' Start find them
		// ready.
		if(GetComponent<MeshFilter>().mesh==null){
			GetComponent<MeshFilter>().mesh = new Mesh();
		}
	}
	
	/// <summary>
	/// Add a new skidmark
	/// </summary>
	/// <returns>The index of the added skidmark</returns>
	/// <param name="pos">Position</param>
	/// <param name="normal">Normal</param>
	/// <param name="intensity">Mark intensity 0-1</param>
	/// <param name="lastIndex">Last mark index</param>
	public int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex){
		
		// Intensity is capped at 1. A negative value adds nothing and returns -1, which a caller
		// can pass back as lastIndex to begin a new strip.
		if(intensity > 1.0f) intensity = 1.0f;
		if(intensity < 0) return -1;
		
		// numMarks keeps counting while the slot wraps. With 1024 slots, mark 1030 overwrites slot
		// 6. The returned indices are these running counts, not slots.
		markSection curMark = skidmarks[numMarks % maxMarks];
		
		curMark.pos = pos + normal * groundOffset;
		curMark.normal = normal;
		curMark.intensity = intensity;
		curMark.lastIndex = lastIndex;
		
		// lastIndex -1 starts a strip. That section gets its edges only when the next mark of the
		// strip arrives.
		if(lastIndex!=-1){
			markSection lastMark = skidmarks[lastIndex % maxMarks];
			// Calculate the "tangent" of the current section. This is simply a vector which runs along it.
			Vector3 tang = curMark.pos-lastMark.pos;
			// Get the cross of the direction and the vector and multiply by the width of the skids.
			Vector3 wid = Vector3.Cross(tang, normal).normalized;
			// fill in this information!
			curMark.posl = curMark.pos + wid * markWidth * 0.5f;
			curMark.posr = curMark.pos - wid * markWidth * 0.5f;
			curMark.tangent = new Vector4(wid.x, wid.y, wid.z, 1.0f);
			// exception for very first segment which had no info
			if(lastMark.lastIndex==-1){
				lastMark.tangent = curMark.tangent;
				lastMark.posl = lastMark.pos + wid * markWidth * 0.5f;
				lastMark.posr = lastMark.pos - wid * markWidth * 0.5f;
			}
		}
		
		numMarks += 1;
		updated = true;
		
		return (numMarks-1);
	}
	
	void LateUpdate(){
		
		if(!updated){
			return;
		}
		// Rebuilding only after an add avoids re-uploading an unchanged mesh every frame.
		updated = false;
		
		// Get copy of mesh and clear it
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		mesh.Clear();
		
		int numValid = 0;
		// Get total number of valid segments
		for(int i = 0; i < numMarks && i < maxMarks; i++){
			// A section is drawn only when it links to a mark still in the buffer. With numMarks
			// 1030 and maxMarks 1024, lastIndex must be above 6.
			if(skidmarks[i].lastIndex!=-1 && skidmarks[i].lastIndex > numMarks - maxMarks){
				numValid ++;
			}
		}
		
		// Create arrays
		Vector3[] verts = new Vector3[numValid*4];
		Vector3[] normals = new Vector3[numValid*4];
		Vector4[] tangents = new Vector4[numValid*4];
		Color[] colors = new Color[numValid*4];
		Vector2[] uvs = new Vector2[numValid*4];
		int[] tri = new int[numValid*6];
		
		numValid = 0;
		
		// Fill arrays
		for (int i = 0; i < numMarks && i < maxMarks; i++) {
			if(skidmarks[i].lastIndex!=-1 && skidmarks[i].lastIndex > numMarks - maxMarks){
				
				markSection curMark = skidmarks[i];
				markSection lastMark = skidmarks[curMark.lastIndex % maxMarks];
				
				Vector3 posl = lastMark.posl;
				Vector3 posr = lastMark.posr;
				Vector3 posnl = curMark.posl;
				Vector3 posnr = curMark.posr;
				
				verts[numValid*4 + 0] = posl;
				verts[numValid*4 + 1] = posr;
				verts[numValid*4 + 2] = posnl;
				verts[numValid*4 + 3] = posnr;
				
				Vector3 normall = lastMark.normal;
				Vector3 normalc = curMark.normal;
				
				normals[numValid*4 + 0] = normall;
				normals[numValid*4 + 1] = normall;
				normals[numValid*4 + 2] = normalc;
				normals[numValid*4 + 3] = normalc;
				
				Vector4 tangentl = lastMark.tangent;
				Vector4 tangentc = curMark.tangent;
				
				tangents[numValid*4 + 0] = tangentl;
				tangents[numValid*4 + 1] = tangentl;
				tangents[numValid*4 + 2] = tangentc;
				tangents[numValid*4 + 3] = tangentc;
				
				// The color is black. Alpha carries intensity and blends from the previous mark to
				// this one.
				colors[numValid*4 + 0] = new Color(0,0,0, lastMark.intensity);
				colors[numValid*4 + 1] = new Color(0,0,0, lastMark.intensity);
				colors[numValid*4 + 2] = new Color(0,0,0, curMark.intensity);
				colors[numValid*4 + 3] = new Color(0,0,0, curMark.intensity);
				
				uvs[numValid*4 + 0] = new Vector2(0,0);
				uvs[numValid*4 + 1] = new Vector2(1,0);
				uvs[numValid*4 + 2] = new Vector2(0,1);
				uvs[numValid*4 + 3] = new Vector2(1,1);
				
				// Indices are written out of order to set the triangle winding. Swapping them
				// flips the face.
				tri[numValid*6 + 0] = numValid*4 + 0;
				tri[numValid*6 + 2] = numValid*4 + 1;
				tri[numValid*6 + 1] = numValid*4 + 2;
				
				tri[numValid*6 + 3] = numValid*4 + 2;
				tri[numValid*6 + 5] = numValid*4 + 1;
				tri[numValid*6 + 4] = numValid*4 + 3;
				
				numValid++;
			}
		}
		// Assign our mesh with new arrays
		mesh.vertices = verts;
		mesh.normals = normals;
		mesh.tangents = tangents;
		mesh.triangles = tri;
		mesh.colors = colors;
		mesh.uv = uvs;
		
		
	}
	
}
