/*
 * Pins the SoundToggle sprite to the top-left corner of the UI camera's orthographic view, with a
 * 0.02 margin, once at start.
 */
using System;
using UnityEngine;

[Serializable]
public class soundtoggle : MonoBehaviour
{
	public Camera uiCamera;

	public void Start()
	{
		float orthographicSize = uiCamera.orthographicSize;
		float halfWidth = uiCamera.aspect * orthographicSize;
		Bounds bounds = ((SpriteRenderer)GameObject.Find("SoundToggle").GetComponent(typeof(SpriteRenderer))).bounds;
		Vector3 position = GameObject.Find("SoundToggle").transform.position;
		// The view is treated as centred on x 0: size 5 and aspect 1.5 give a half-width of 7.5,
		// so a sprite 1 wide lands at x -6.98.
		position.x = -halfWidth + bounds.size.x / 2f + 0.02f;
		GameObject.Find("SoundToggle").transform.position = position;
		Vector3 position2 = GameObject.Find("SoundToggle").transform.position;
		position2.y = orthographicSize - bounds.size.y / 2f - 0.02f;
		GameObject.Find("SoundToggle").transform.position = position2;
	}

	public void Update()
	{
	}
}
