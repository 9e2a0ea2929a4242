// Stand-in for Unity's UI: texts and images keep what the scripts set. There is no renderer, so a
// cross-fade only records the alpha it fades to.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public float alpha = 1;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;

        /// <summary>The blank sprites have no size to take.</summary>
        public void SetNativeSize() { }
    }
}
