/*
 * Finds the board, athlete and javelin scripts by object name once, in Start; ResetPlayfield then
 * hides the board and resets the athlete and the javelin.
 */
using UnityEngine;

public class game : MonoBehaviour {
    private board boardScript;
    private player playerScript;
    private javelin javelinScript;
    
    void Start () {
        boardScript = GameObject.Find("Board").GetComponent(typeof(board)) as board;
        playerScript = GameObject.Find("Player").GetComponent(typeof(player)) as player;
        javelinScript = GameObject.Find("Javelin").GetComponent(typeof(javelin)) as javelin;
    }
    
    public void ResetPlayfield () {
        boardScript.HideBoard();
        playerScript.Reset();
        javelinScript.Reset();
    }
}
