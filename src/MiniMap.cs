using UnityEngine;

public class MiniMap : MonoBehaviour
{
	public Material minimapMaterial;
	public Texture texture;
	// Use this for initialization
	void Start () {
	}
		
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI(){
		// The map is drawn on every GUI pass at a fixed 200x200 pixels at position (10, 50), with
		// no scaling for screen size.
		Graphics.DrawTexture(new Rect(10, 50,
                               200, 200),
                              texture, minimapMaterial);
	}
}
