/*
 * Shows a sprite fully opaque, holds it for 1.5 seconds, then fades it out over later frames. Show
 * must be started as a coroutine, and it does nothing while the sprite is at all visible.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class tooltip : MonoBehaviour
{
	private float alphaSpeed;

	private bool hiding;

	private SpriteRenderer myRenderer;

	public tooltip()
	{
		alphaSpeed = 2f;
	}

	public void Start()
	{
		myRenderer = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
	}

	public void Update()
	{
		if (hiding)
		{
			Hide();
		}
	}

	public IEnumerator Show()
	{
		if (myRenderer.color.a == 0f)
		{
			Color color = myRenderer.color;
			color.a = 1f;
			myRenderer.color = color;
			yield return new WaitForSeconds(1.5f);
			hiding = true;
		}
	}

	public void Hide()
	{
		float alpha = myRenderer.color.a;
		if (alpha > 0f)
		{
			// Fades at 2 alpha per second, which takes about half a second from opaque. The last
			// step snaps alpha to 0, so it never goes negative.
			if (alpha > alphaSpeed * Time.deltaTime)
			{
				Color color = myRenderer.color;
				color.a = alpha - alphaSpeed * Time.deltaTime;
				myRenderer.color = color;
				return;
			}
			Color clearColor = myRenderer.color;
			clearColor.a = 0f;
			myRenderer.color = clearColor;
			hiding = false;
		}
		else
		{
			Color clearColor = myRenderer.color;
			clearColor.a = 0f;
			myRenderer.color = clearColor;
			hiding = false;
		}
	}
}
