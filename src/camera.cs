/*
 * Keeps the main camera a fixed offset to the right of and above the javelin, and moves two cloud
 * cameras by a half and a third of the javelin's travel so cloud layers scroll slower. Placement
 * runs in LateUpdate, after the javelin has moved for the frame.
 */
using UnityEngine;

public class camera : MonoBehaviour {
    
    public float distanceX = 6;
    public float distanceY = 2;
    
    private Transform javelinTransform;
    private Transform cloudCamera1Transform;
    private Transform cloudCamera2Transform;
    
    void Start () {
        javelinTransform = GameObject.Find("Javelin").GetComponent(typeof(Transform)) as Transform;
        cloudCamera1Transform = GameObject.Find("CloudCamera1").GetComponent(typeof(Transform)) as Transform;
        cloudCamera2Transform = GameObject.Find("CloudCamera2").GetComponent(typeof(Transform)) as Transform;
        PlaceCamera();
    }
    
    void LateUpdate () {
        PlaceCamera();
    }
    
    void PlaceCamera () {
        // With the javelin at (12, 3) and default offsets: main camera (18, 5), first cloud camera
        // (12, 3.5), second (10, 3); z stays at -10.
        transform.position = new Vector3(javelinTransform.position.x + distanceX, javelinTransform.position.y + distanceY, -10);
        cloudCamera1Transform.position = new Vector3((javelinTransform.position.x/2) + distanceX, (javelinTransform.position.y/2) + distanceY, -10);
        cloudCamera2Transform.position = new Vector3((javelinTransform.position.x/3) + distanceX, (javelinTransform.position.y/3) + distanceY, -10);
    }
}
