// Stand-in for TextMeshPro (TMPro), written from what src/ calls: text components, font assets
// and the settings the plugin reads or sets.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public enum AtlasPopulationMode { Static, Dynamic }

    public enum TextOverflowModes { Overflow, Ellipsis }

    public class TMP_Character { }

    public class TMP_FontAsset : ScriptableObject
    {
        public Dictionary<uint, TMP_Character> characterLookupTable { get; } = new Dictionary<uint, TMP_Character>();

        public AtlasPopulationMode atlasPopulationMode = AtlasPopulationMode.Dynamic;
    }

    public static class TMP_Settings
    {
        public static bool useModernHangulLineBreakingRules;
    }

    public class TMP_Text : MonoBehaviour
    {
        public string text;
        public TMP_FontAsset font;
        public Vector4 margin;
        public float lineSpacing;
        public bool enableWordWrapping = true;
        public TextOverflowModes overflowMode = TextOverflowModes.Overflow;
    }

    /// <summary>Text on a UI canvas.</summary>
    public class TextMeshProUGUI : TMP_Text
    {
        protected void Awake() { }
    }

    /// <summary>Text placed in the world, such as signs.</summary>
    public class TextMeshPro : TMP_Text
    {
        protected void Awake() { }
    }
}
