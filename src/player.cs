/*
 * Runs a timing-based sprint. A value swings between -1 and 1, and a stride only counts when it is
 * pressed on the matching side, alternating right then left. Update reads input, applies stride,
 * drag and braking forces, and records peak speed. Start must finish its scene lookups before it
 * calls Reset. Other scripts change state through Stop, Throw, Hurt, Fail and the string status.
 */
using System;
using UnityEngine;

[Serializable]
public class player : MonoBehaviour
{
	public Animator animator;

	public float runningForce;

	public float resistanceForce;

	public float breakingForce;

	public float arrowPosSpeed;

	public float arrowAcceleration;

	public Texture2D gradientTexture;

	public float jumpForce;

	public AudioClip throwSound;

	public AudioClip runningSound;

	public AudioClip failSound;

	public AudioClip runningLeftSound;

	public AudioClip runningRightSound;

	public float runningSoundSpeed;

	public Sprite[] ratingSprite;

	private string status;

	private Vector3 startPosition;

	private Vector3 deadStartPosition;

	private osd osdScript;

	private javelin javelinScript;

	private main mainScript;

	private board boardScript;

	private global globalScript;

	private float arrowPos;

	private Transform arrow;

	private Transform marker;

	private Transform dead;

	private SpriteRenderer ratingSpriteRenderer;

	private float maxSpeed;

	/// <summary>
	/// These public defaults apply only until inspector-serialized values replace them.
	/// </summary>
	public player()
	{
		arrowPosSpeed = 2.5f;
		arrowAcceleration = 0.4f;
		jumpForce = 5f;
		runningSoundSpeed = 3f;
		status = "standing";
	}

	public void Awake()
	{
		// With no Global object the sound setting is never read, so audio keeps its own mute
		// state.
		if (GameObject.Find("Global"))
		{
			globalScript = (global)GameObject.Find("Global").GetComponent(typeof(global));
			if (!globalScript.GetSoundOn() && !audio.mute)
			{
				audio.mute = true;
			}
		}
	}

	public void Start()
	{
		// Zero gravity means the body moves only by forces that Update adds.
		rigidbody2D.gravityScale = 0f;
		startPosition = rigidbody2D.position;
		mainScript = (main)GameObject.Find("Game").GetComponent(typeof(main));
		osdScript = (osd)GameObject.Find("OSD").GetComponent(typeof(osd));
		javelinScript = (javelin)GameObject.Find("Javelin").GetComponent(typeof(javelin));
		boardScript = (board)GameObject.Find("Board").GetComponent(typeof(board));
		arrow = GameObject.Find("Arrow").transform;
		marker = GameObject.Find("Marker").transform;
		dead = GameObject.Find("Dead").transform;
		ratingSpriteRenderer = (SpriteRenderer)GameObject.Find("Rating").GetComponent(typeof(SpriteRenderer));
		deadStartPosition = dead.localPosition;
		// Reset needs startPosition and the transforms found above, so it has to run last.
		Reset();
	}

	public void Update()
	{
		// Mute follows the global setting in both directions every frame, so a toggle takes effect
		// mid-run.
		if (globalScript)
		{
			if (!globalScript.GetSoundOn() && !audio.mute)
			{
				audio.mute = true;
			}
			if (globalScript.GetSoundOn() && audio.mute)
			{
				audio.mute = false;
			}
		}
		bool strideTaken = false;
		// On reaching either end the direction flips and the value is clamped to exactly ±1, so
		// Rating never sees a magnitude above 1.
		if (arrowPos >= 1f || arrowPos <= -1f)
		{
			arrowPosSpeed *= -1f;
			arrowPos = Mathf.Sign(arrowPos);
		}
		Vector3 arrowPosition = arrow.localPosition;
		// This simplifies to arrowPos + arrowPos³, so the arrow moves faster near the ends: 0.5
		// gives x 0.625 and 1 gives x 2.
		arrowPosition.x = (arrowPos / 2f + arrowPos * arrowPos * arrowPos / 2f) * 2f;
		arrow.localPosition = arrowPosition;
		if (Input.GetKeyDown(KeyCode.RightArrow) || mainScript.TouchButtonPressed("ButtonRun"))
		{
			// From standing, the touch button picks the starting side from the arrow's sign, while
			// the keys pick it from the key pressed.
			if (GetStatus() == "standing")
			{
				PlayRunningSound();
				if (mainScript.TouchButtonPressed("ButtonRun"))
				{
					if (arrowPos > 0f)
					{
						SetStatus("running_right");
					}
					else
					{
						SetStatus("running_left");
					}
				}
				else
				{
					SetStatus("running_right");
				}
				animator.SetInteger("status", 1);
			}
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow) || mainScript.TouchButtonPressed("ButtonRun"))
		{
			if (GetStatus() == "standing")
			{
				PlayRunningSound();
				if (mainScript.TouchButtonPressed("ButtonRun"))
				{
					if (arrowPos > 0f)
					{
						SetStatus("running_right");
					}
					else
					{
						SetStatus("running_left");
					}
				}
				else
				{
					SetStatus("running_left");
				}
				animator.SetInteger("status", 1);
			}
		}
		if (Input.GetKeyDown(KeyCode.RightArrow) || mainScript.TouchButtonPressed("ButtonRun"))
		{
			// A right stride counts only while the arrow is positive. Force grows with distance
			// from the centre, so arrowPos 0.8 gives runningForce × 4. The next expected side then
			// flips to left.
			if (GetStatus() == "running_right" && arrowPos > 0f)
			{
				SetStatus("running_left");
				rigidbody2D.AddForce(Vector3.right * runningForce * Mathf.Abs(arrowPos) * 5f);
				Rating();
				Vector3 markerPosition = marker.localPosition;
				markerPosition.x = arrowPos * 2f;
				marker.localPosition = markerPosition;
				strideTaken = true;
			}
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow) || mainScript.TouchButtonPressed("ButtonRun"))
		{
			// strideTaken stops one touch press from counting as both a right and a left stride in
			// the same frame, since the touch button satisfies both branches.
			if (GetStatus() == "running_left" && !strideTaken && arrowPos < 0f)
			{
				SetStatus("running_right");
				rigidbody2D.AddForce(Vector3.right * runningForce * Mathf.Abs(arrowPos) * 5f);
				Rating();
				Vector3 markerPosition = marker.localPosition;
				markerPosition.x = arrowPos * 2f;
				marker.localPosition = markerPosition;
			}
		}
		strideTaken = false;
		// The swing rate rises with speed: at 5 units/s with acceleration 0.4 the step is three
		// times the base.
		arrowPos += arrowPosSpeed * Time.deltaTime * (1f + rigidbody2D.velocity.magnitude * arrowAcceleration);
		if (rigidbody2D.velocity.x > 0f && (GetStatus() == "running_right" || GetStatus() == "running_left"))
		{
			rigidbody2D.AddForce(Vector3.left * resistanceForce);
		}
		if (rigidbody2D.velocity.x > 0f && GetStatus() == "breaking")
		{
			rigidbody2D.AddForce(Vector3.left * breakingForce);
		}
		// Drifting backwards while running ends the run and returns to standing.
		if (rigidbody2D.velocity.x < 0f && (GetStatus() == "running_right" || GetStatus() == "running_left"))
		{
			audio.Stop();
			Stop("standing");
		}
		SaveMaxSpeed(rigidbody2D.velocity.magnitude);
		// Playback speed follows body speed: 0 gives 0.2 and 10 gives 2.2.
		animator.speed = rigidbody2D.velocity.magnitude / 5f + 0.2f;
	}

	private void Rating()
	{
		// Maps |arrowPos| to a sprite index from 0 to 10, so ratingSprite needs eleven entries.
		// For example, -0.47 gives floor(4.7) = 4, and anything from 0.95 up gives 10.
		int rating;
		if (Mathf.Abs(arrowPos) >= 0.95f)
		{
			rating = 10;
		}
		else
		{
			rating = (int)Mathf.Floor(Mathf.Abs(arrowPos) * 10f);
		}
		ratingSpriteRenderer.sprite = ratingSprite[rating];
	}

	public void PlayRunningSound()
	{
		if (UnityEngine.Random.Range(0, 2) > 0)
		{
			audio.clip = runningLeftSound;
		}
		else
		{
			audio.clip = runningRightSound;
		}
		audio.Play();
	}

	public void Throw()
	{
		Stop("resting");
		audio.clip = throwSound;
		audio.Play();
	}

	public void Hurt()
	{
		Stop("fail");
		dead.localPosition = deadStartPosition;
	}

	public void Fail()
	{
		Stop("fail");
		dead.localPosition = deadStartPosition;
		boardScript.ShowBoard();
		// The peak speed since Reset is the figure the fail board shows.
		boardScript.ShowFail(maxSpeed);
	}

	public float GetMaxSpeed()
	{
		return maxSpeed;
	}

	/// <summary>
	/// Keeps the largest magnitude seen; Reset sets it back to zero.
	/// </summary>
	public void SaveMaxSpeed(float speed)
	{
		if (speed > maxSpeed)
		{
			maxSpeed = speed;
		}
	}

	public float GetThrowSpeed()
	{
		return rigidbody2D.velocity.x;
	}

	/// <summary>
	/// Clears velocity, idles the animation and hides the rating, leaving newStatus for callers to
	/// test.
	/// </summary>
	public void Stop(string newStatus)
	{
		rigidbody2D.velocity = Vector3.zero;
		SetStatus(newStatus);
		animator.SetInteger("status", 0);
		ratingSpriteRenderer.sprite = null;
	}

	public void SetStatus(string newStatus)
	{
		status = newStatus;
	}

	public string GetStatus()
	{
		return status;
	}

	public void Reset()
	{
		audio.Stop();
		// The body is kinematic while its velocity and position are overwritten, then it returns
		// to physics control.
		rigidbody2D.isKinematic = true;
		rigidbody2D.velocity = Vector3.zero;
		rigidbody2D.position = startPosition;
		rigidbody2D.isKinematic = false;
		// Hurt and Fail move this back to the local position saved in Start.
		dead.localPosition = new Vector3(0f, -20f, 0f);
		animator.SetInteger("status", 0);
		Vector3 markerPosition = marker.localPosition;
		markerPosition.x = 0f;
		marker.localPosition = markerPosition;
		Vector3 arrowPosition = arrow.localPosition;
		arrowPosition.x = 0f;
		arrow.localPosition = arrowPosition;
		maxSpeed = 0f;
		arrowPos = 0f;
		ratingSpriteRenderer.sprite = null;
		// A positive speed makes the arrow head toward +1 after every reset.
		arrowPosSpeed = Mathf.Abs(arrowPosSpeed);
		SetStatus("standing");
	}
}
