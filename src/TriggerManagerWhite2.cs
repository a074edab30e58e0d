/*
 * Keeps per-ball flags for which of four hex triggers the ball is inside and whether the game is
 * lost. Trigger enter and exit callbacks match the other collider's object name exactly to set or
 * clear the hex flags. A first collision with any of the three death balls marks the loss and runs
 * an explosion coroutine that fades the sprite out. Going off camera marks the loss as well.
 */
using System.Collections;
using UnityEngine;


public class TriggerManagerWhite2 : MonoBehaviour
{
    

    /// <summary>
    /// True while the ball overlaps the trigger named TriggerHex1 and false after it leaves. The
    /// other three flags follow the same pattern.
    /// </summary>
    public bool enteredTriggerHex1;
    public bool enteredTriggerHex2;
    public bool enteredTriggerHex3;
    public bool enteredTriggerHex4;
    /// <summary>
    /// Only ever set to true in this class.
    /// </summary>
    public bool gameLose = false;
    /// <summary>
    /// Set by the first death-ball hit and never cleared, so the explosion and its coroutine start
    /// once per component.
    /// </summary>
    private bool explodeWhite2Running = false;


    private ParticleSystem explodeWhite2;
    public GameObject explodeParticlesWhite2;


    void Start()
    {
        // Runs once before physics callbacks fire, so the explosion has a ParticleSystem to play.
        // It requires explodeParticlesWhite2 to be assigned.
        explodeWhite2 = explodeParticlesWhite2.GetComponent<ParticleSystem>();
    }


    void Update()
    {
        
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        // when White2 collides with any DeathBall, it explodes
        if (collision.gameObject.name == "DeathBall1" && !explodeWhite2Running)
        {
            // flag the explosion as running
            explodeWhite2Running = true; 
            // flag the game as loss
            gameLose = true;
            StartCoroutine(PlayExplodeWhite2Particles());
            
        }
        // Because the previous branch already set the running flag, at most one of these three
        // branches acts per collision.
        if (collision.gameObject.name == "DeathBall2" && !explodeWhite2Running)
        {
            explodeWhite2Running = true;
            gameLose = true;
            StartCoroutine(PlayExplodeWhite2Particles());

        }
        if (collision.gameObject.name == "DeathBall3" && !explodeWhite2Running)
        {
            explodeWhite2Running = true;
            gameLose = true;
            StartCoroutine(PlayExplodeWhite2Particles());
        }
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        // sets boolean TriggerHex# to true whenever white2 enters the trigger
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
        // sets boolean TriggerHex# to false whenever white2 leaves the trigger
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
    

    // handles the exploding animation
    IEnumerator PlayExplodeWhite2Particles()
    {
        explodeWhite2.Play();
        SpriteRenderer ballSprite = gameObject.GetComponent<SpriteRenderer>();
        // The alpha is edited on a copied Color and assigned back, since changing a struct field
        // through the property would not reach the material.
        Color color = ballSprite.material.color;
        color.a = 0;
        ballSprite.material.color = color;
        // Requires a TrailRenderer on the same object.
        gameObject.GetComponent<TrailRenderer>().enabled = false;
        yield return new WaitForSeconds(2f);
    }
    /// <summary>
    /// Unity calls this when no camera renders the sprite, so off-screen also means a loss.
    /// </summary>
    private void OnBecameInvisible()
    {
        gameLose = true;
    }
}
