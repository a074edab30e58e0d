/*
 * Plays a timed intro animation, then loads the MainMenu scene. Start resets the hex and title
 * objects and launches all coroutines at once. Each coroutine waits its own delay, so together
 * they form a timeline measured from the first frame. The title hex grows and fades in over 2 s,
 * and the first title appears at 2 s. At 3 s the hex turns with a sound while a transparent copy
 * expands and fades and a white overlay flashes; the second title appears at 4 s and the scene
 * changes at 6 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IntroManagerScript : MonoBehaviour
{
    public Camera mainCamera;
    public GameObject titleHex;
    public GameObject transparentHex;
    public Image titleHexImage;
    public Image transparentHexImage;
    public Image whiteHexImage;

    public GameObject title1;
    public GameObject title2;
    public Text titleText1;
    public Text titleText2;

    // Start is called before the first frame update
    void Start()
    {
        title1.SetActive(false);
        title2.SetActive(false);
        transparentHex.SetActive(false);
        // ScaleHexUp reads this zero scale as its starting scale, so it must be set before that
        // coroutine starts.
        titleHex.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);

        titleHexImage.canvasRenderer.SetAlpha(0.01f);
        titleHexImage.CrossFadeAlpha(1.0f, 2.0f, false);
        StartCoroutine(ScaleHexUp(titleHex));
        StartCoroutine(ScaleTransparentHexUp(transparentHex));
        StartCoroutine(ChangeHexColor());
        StartCoroutine(FadeTextIn());
        StartCoroutine(FadeHexOut());
        StartCoroutine(RotateHex(titleHex, new Vector3(0, 0, 1) * -60, 0.75f));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator ScaleHexUp(GameObject titleHex)
    {
        Vector3 originalScale = titleHex.transform.localScale;
        Vector3 destinationScale = new Vector3(1.0f, 1.0f, 1.0f);
        float currentTime = 0.0f;

        do
        {
            // Dividing by 2 maps the 2 s run onto Lerp's 0–1 range; the last step can stop short
            // of 1, hence the assignment after the loop.
            titleHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            currentTime += Time.deltaTime * 1;
            yield return null;
        } while (currentTime <= 2);
 
        titleHex.transform.localScale = destinationScale;
        yield return new WaitForSeconds(0.25f);
    }

    IEnumerator ScaleTransparentHexUp(GameObject transparentHex)
    {
        yield return new WaitForSeconds(3f);
        Vector3 originalScale = transparentHex.transform.localScale;
        Vector3 destinationScale = new Vector3(3.0f, 3.0f, 1.0f);
        float currentTime = 0.0f;

        do
        {
            transparentHex.transform.localScale = Vector3.Lerp(originalScale, destinationScale, currentTime / 2);
            // Multiplying by 4 makes the 2-unit loop finish in about 0.5 s of real time.
            currentTime += Time.deltaTime * 4;
            yield return null;
        } while (currentTime <= 2);
    }

    IEnumerator RotateHex(GameObject hex, Vector3 byAngles, float inTime)
    {
        yield return new WaitForSeconds(3f);
        // Needs an AudioSource on this same GameObject.
        GetComponent<AudioSource>().Play();
        var fromAngle = hex.transform.rotation;
        var toAngle = Quaternion.Euler(hex.transform.eulerAngles + byAngles);
        // t advances by frame time over inTime, so with 0.75 it reaches 1 after about 0.75 s; the
        // assignment after the loop snaps to the exact end angle.
        for (var t = 0f; t < 1; t += Time.deltaTime / inTime)
        {
            hex.transform.rotation = Quaternion.Lerp(fromAngle, toAngle, t);
            yield return null;
        }
        hex.transform.rotation = toAngle;
    }

    IEnumerator FadeTextIn()
    {
        yield return new WaitForSeconds(2f);
        title1.SetActive(true);
        // Alpha is set low first so CrossFadeAlpha fades up from near-invisible over 2 s.
        titleText1.canvasRenderer.SetAlpha(0.01f);
        titleText1.CrossFadeAlpha(1f, 2f, false);

        yield return new WaitForSeconds(2f);
        title2.SetActive(true);
        titleText2.canvasRenderer.SetAlpha(0.01f);
        titleText2.CrossFadeAlpha(1f, 2f, false);

        yield return new WaitForSeconds(2f);
        // Fires 6 s after Start, when the second title's fade has just completed.
        SceneManager.LoadScene("MainMenu");
    }

    IEnumerator FadeHexOut()
    {
        yield return new WaitForSeconds(3f);
        transparentHex.SetActive(true);
        transparentHexImage.CrossFadeAlpha(0f, 1f, false);
    }

    IEnumerator ChangeHexColor()
    {
        whiteHexImage.canvasRenderer.SetAlpha(0.01f);
        yield return new WaitForSeconds(3f);
        // The flash rises in 0.1 s, holds until 3.5 s, then falls in 0.1 s.
        whiteHexImage.CrossFadeAlpha(1.0f, 0.1f, false);
        yield return new WaitForSeconds(0.5f);
        whiteHexImage.CrossFadeAlpha(0.0f, 0.1f, false);
    }
}
