using UnityEngine;

[System.Serializable]
public class meta : MonoBehaviour
{
	
	private main mainScript;
	public void Start ()
	{
		float halfHeight = Camera.main.orthographicSize;
		Bounds buttonBounds = GameObject.Find("ButtonMenu").GetComponent<SpriteRenderer>().bounds;
		float xPos = 0;
		GameObject.Find("ButtonMenu").transform.position = new Vector3(xPos,GameObject.Find("ButtonMenu").transform.position.y,0);
		// Orthographic size is half the view height, so the top edge is at halfHeight;
		// subtracting half the sprite height puts its top at the edge, then 0.02 lowers it
		// slightly.
		float yPos = halfHeight - buttonBounds.size.y/2-0.02f;
		GameObject.Find("ButtonMenu").transform.position = new Vector3(GameObject.Find("ButtonMenu").transform.position.x,yPos,0);
		
		// Runs only when a "Global" object exists in the scene, so the sound toggle is restored
		// only then.
		if(GameObject.Find("Global"))((global)GameObject.Find("Global").GetComponent(typeof(global))).SetSoundToggle();
	}
	
	public void Update ()
	{
		
	}
}
