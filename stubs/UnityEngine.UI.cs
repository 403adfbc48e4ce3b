// Stand-in for Unity UI (UnityEngine.UI): legacy Text, InputField and the font tracker, written
// from what src/ calls.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
        public Font font;
        public bool supportRichText = true;

        /// <summary>An enabled Text with a font registers with the font tracker, as in the engine.</summary>
        protected void OnEnable()
        {
            if (font != null)
                FontUpdateTracker.TrackText(this);
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text;
        public Text textComponent;
        public int characterLimit;
    }

    public static class FontUpdateTracker
    {
        /// <summary>The engine rebuilds tracked texts when their font changes; no font changes here.</summary>
        public static void TrackText(Text t) { }
    }
}
