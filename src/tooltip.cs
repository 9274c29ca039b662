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
		// Shows only when fully hidden, so repeat calls during display or fade are ignored.
		if (myRenderer.color.a == 0f)
		{
			int num = 1;
			Color color = myRenderer.color;
			color.a = num;
			myRenderer.color = color;
			// Stays fully opaque 1.5 seconds, then Update fades it at 2 alpha per second, about
			// half a second.
			yield return new WaitForSeconds(1.5f);
			hiding = true;
		}
	}

	public void Hide()
	{
		float a = myRenderer.color.a;
		if (!(a <= 0f))
		{
			// The last step snaps alpha to 0 instead of going negative.
			if (!(a <= alphaSpeed * Time.deltaTime))
			{
				float num = a - alphaSpeed * Time.deltaTime;
				Color color = myRenderer.color;
				color.a = num;
				myRenderer.color = color;
				return;
			}
			int num2 = 0;
			Color color3 = myRenderer.color;
			color3.a = num2;
			myRenderer.color = color3;
			hiding = false;
		}
		else
		{
			int num3 = 0;
			Color color5 = myRenderer.color;
			color5.a = num3;
			myRenderer.color = color5;
			hiding = false;
		}
	}

	public void Main()
	{
	}
}
