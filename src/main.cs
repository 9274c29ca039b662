using UnityEngine;

public class main : MonoBehaviour {
    public Camera uiCamera;
    
    private GameObject pressedObject;
    
    /// <summary>
    /// Turns mouse button 0, to which the engine maps touches, into Press for the object under it and
    /// Release when it is let go over the same object.
    /// </summary>
    void Update () {
        if (Input.GetMouseButtonDown(0)) {
            pressedObject = ObjectUnderPointer();
            if (pressedObject) pressedObject.SendMessage("Press");
        }
        if (Input.GetMouseButtonUp(0)) {
            if (pressedObject && ObjectUnderPointer() == pressedObject) pressedObject.SendMessage("Release");
            pressedObject = null;
        }
    }
    
    /// <summary>
    /// True only in the frame in which a press begins on the object of that name.
    /// </summary>
    public bool TouchButtonPressed (string name) {
        return Input.GetMouseButtonDown(0) && ObjectUnderPointer() && ObjectUnderPointer().name == name;
    }
    
    public void Achievement (string id) {
        Social.ReportProgress(id, 100, success => {});
    }
    
    GameObject ObjectUnderPointer () {
        Collider2D hit = Physics2D.OverlapPoint(uiCamera.ScreenToWorldPoint(Input.mousePosition));
        return hit ? hit.gameObject : null;
    }
}
