// A plain stand-in for the Unity engine's UI: graphics with fades, texts, images and buttons.
// Nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();

        // Tweens the renderer's alpha from where it stands to the target over the duration.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) =>
            PlayerLoop.StartFade(canvasRenderer, alpha, duration);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour { }
}
