// Stand-in for the Febucci text animator (Febucci.UI, Febucci.UI.Core), written from what src/
// calls: an animator over the TextMeshPro component on its object, and a typewriter that shows
// its text through that animator at once.
using TMPro;
using UnityEngine;

namespace Febucci.UI
{
    public class TextAnimator_TMP : MonoBehaviour
    {
        public string textFull;

        public TMP_Text TMProComponent => GetComponent<TMP_Text>();

        /// <summary>Takes the component's text as the text to animate.</summary>
        public void SetTextToSource()
        {
            textFull = TMProComponent.text;
        }
    }
}

namespace Febucci.UI.Core
{
    public class TypewriterCore : MonoBehaviour
    {
        public TextAnimator_TMP TextAnimator => GetComponent<TextAnimator_TMP>();

        public void ShowText(string text)
        {
            TextAnimator.textFull = text;
            TextAnimator.TMProComponent.text = text;
        }

        /// <summary>Shown text stays whole on this stand-in, so there is no fading to stop.</summary>
        public void StopDisappearingText() { }
    }
}
