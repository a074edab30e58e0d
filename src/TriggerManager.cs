/*
 * Tracks what happens to a ball on the playfield. Hitting any of three death balls marks the game
 * lost, plays an explosion and hides the ball. Hitting a paint ball renames and recolors it, and
 * entering or leaving four named hex triggers sets or clears matching public flags. Leaving every
 * camera's view also marks the game lost. All matching is by the other object's exact name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerManager : MonoBehaviour {

	public bool enteredTriggerHex1;
	public bool enteredTriggerHex2;
	public bool enteredTriggerHex3;
	public bool enteredTriggerHex4;
	public	bool gameLose;
	/// <summary>
	/// Private, and nothing in this class sets it back to false. The explosion therefore starts at
	/// most once per component, even if several death balls hit.
	/// </summary>
	bool explode1Running;
	ParticleSystem explode1;
	public GameObject explodeParticles1;
	void Start () {

		// explodeParticles1 must be assigned before Start, or this line throws and explode1 stays
		// null.
		explode1 = explodeParticles1.GetComponent<ParticleSystem> ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.name == "DeathBall1") 
		{
			if (!explode1Running) 
			{
				explode1Running = true;
				gameLose = true;
				StartCoroutine (PlayExplode1Particles ());
			}
		}
		if (collision.gameObject.name == "DeathBall2") 
		{
			if (!explode1Running) 
			{
				explode1Running = true;
				gameLose = true;
				StartCoroutine (PlayExplode1Particles ());
			}
		}
		if (collision.gameObject.name == "DeathBall3") 
		{
			if (!explode1Running) 
			{
				explode1Running = true;
				gameLose = true;
				StartCoroutine (PlayExplode1Particles ());
			}
		}

		if (collision.gameObject.name == "PaintBallRed") 
		{
			// The ball's own name changes along with its color, so the name reflects the paint it
			// last touched. The next paint ball overwrites both.
			this.gameObject.name = "Ball1";

			var spriteObj = this.gameObject.GetComponent<SpriteRenderer>();
			spriteObj.color = new Color (1f,0f,0f);
		}
		if (collision.gameObject.name == "PaintBallGreen") 
		{
			this.gameObject.name = "Ball2";
			var spriteObj = this.gameObject.GetComponent<SpriteRenderer>();
			spriteObj.color = new Color (0f,1f,.172f);
		}
		if (collision.gameObject.name == "PaintBallYellow") 
		{
			this.gameObject.name = "Ball3";
			var spriteObj = this.gameObject.GetComponent<SpriteRenderer>();
			spriteObj.color = new Color (.98f,1f,0f);
		}

	}

	void OnTriggerEnter2D(Collider2D collision)
	{


		// Each flag stays true from entry until the matching exit. Overlapping hexes can leave
		// several flags true at once.
		if (collision.gameObject.name == "TriggerHex1") 
		{
			enteredTriggerHex1 = true;
		}
		if (collision.gameObject.name == "TriggerHex2") 
		{
			enteredTriggerHex2 = true;
		}
		if (collision.gameObject.name == "TriggerHex3") 
		{
			enteredTriggerHex3 = true;
		}
		if (collision.gameObject.name == "TriggerHex4") 
		{
			enteredTriggerHex4 = true;
		}
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.gameObject.name == "TriggerHex1") 
		{
			enteredTriggerHex1 = false;
		}
		if (collision.gameObject.name == "TriggerHex2") 
		{
			enteredTriggerHex2 = false;
		}
		if (collision.gameObject.name == "TriggerHex3") 
		{
			enteredTriggerHex3 = false;
		}
		if (collision.gameObject.name == "TriggerHex4") 
		{
			enteredTriggerHex4 = false;
		}
	}

	void OnBecameInvisible()
	{
		gameLose = true;
	}

		/// <summary>
		/// Shows the explosion by making the ball's material fully transparent and disabling its
		/// trail; the object itself stays active. The ball must carry a TrailRenderer.
		/// </summary>
		IEnumerator PlayExplode1Particles()
	{
		explode1.Play ();
		var ballSprite = gameObject.GetComponent<SpriteRenderer> ();
		var color = ballSprite.material.color;
		color.a = 0f;
		ballSprite.material.color = color;
		gameObject.GetComponent<TrailRenderer> ().enabled = false;
		yield return new WaitForSeconds (2f);
	}

}
