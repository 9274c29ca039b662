using System;
using UnityEngine;

[Serializable]
public class soundtoggle : MonoBehaviour
{
	public Camera uiCamera;

	public void Start()
	{
		float orthographicSize = uiCamera.orthographicSize;
		float num = uiCamera.aspect * orthographicSize;
		Bounds bounds = ((SpriteRenderer)GameObject.Find("SoundToggle").GetComponent(typeof(SpriteRenderer))).bounds;
		// Places the toggle flush to the camera's left edge plus a 0.02 margin: half-width in
		// world units is aspect times orthographic size.
		float num2 = num * -1f + bounds.size.x / 2f + 0.02f;
		Vector3 position = GameObject.Find("SoundToggle").transform.position;
		position.x = num2;
		GameObject.Find("SoundToggle").transform.position = position;
		// Same for the top edge, measured down from the orthographic half-height.
		float num3 = orthographicSize - bounds.size.y / 2f - 0.02f;
		Vector3 position2 = GameObject.Find("SoundToggle").transform.position;
		position2.y = num3;
		GameObject.Find("SoundToggle").transform.position = position2;
	}

	public void Update()
	{
	}

	public void Main()
	{
	}
}
