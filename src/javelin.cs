using UnityEngine;

public class javelin : MonoBehaviour {
    public float foulLine = 20;
    public float ground = 0;
    // Launch angle in degrees, and the factor from run-up speed to throw speed: at 55 degrees and 3.6
    // a 9 m/s run-up lands near 100 m.
    public float angle = 55;
    public float scale = 3.6f;
    
    private Transform playerTransform;
    private player playerScript;
    private board boardScript;
    private main mainScript;
    
    private Vector3 handOffset;
    private bool thrown;
    private float maxHeight;
    
    void Start () {
        playerTransform = GameObject.Find("Player").transform;
        playerScript = GameObject.Find("Player").GetComponent(typeof(player)) as player;
        boardScript = GameObject.Find("Board").GetComponent(typeof(board)) as board;
        mainScript = GameObject.Find("Game").GetComponent(typeof(main)) as main;
        // The javelin starts in the athlete's hand, so its offset from the athlete is the hand's.
        handOffset = transform.position - playerTransform.position;
        Reset();
    }
    
    void Update () {
        if (!thrown) {
            transform.position = playerTransform.position + handOffset;
            if (playerScript.GetStatus() != "running_right" && playerScript.GetStatus() != "running_left") return;
            
            if (playerTransform.position.x > foulLine) playerScript.Fail();
            else if (Input.GetKeyDown(KeyCode.UpArrow) || mainScript.TouchButtonPressed("ButtonThrow")) Throw();
        } else if (!rigidbody2D.isKinematic) {
            if (transform.position.y - ground > maxHeight) maxHeight = transform.position.y - ground;
            
            if (transform.position.y <= ground) {
                rigidbody2D.isKinematic = true;
                rigidbody2D.velocity = Vector2.zero;
                boardScript.ShowBoard();
                boardScript.ShowSuccess(transform.position.x - foulLine, maxHeight, playerScript.GetMaxSpeed());
            }
        }
    }
    
    void Throw () {
        float speed = playerScript.GetThrowSpeed() * scale;
        playerScript.Throw();
        thrown = true;
        rigidbody2D.isKinematic = false;
        rigidbody2D.velocity = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * speed;
    }
    
    /// <summary>
    /// Takes the javelin back to the athlete's hand.
    /// </summary>
    public void Reset () {
        thrown = false;
        maxHeight = 0;
        rigidbody2D.isKinematic = true;
        rigidbody2D.velocity = Vector2.zero;
        transform.position = playerTransform.position + handOffset;
    }
}
