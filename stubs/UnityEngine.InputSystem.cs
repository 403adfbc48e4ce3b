// Stand-in for the Unity Input System (UnityEngine.InputSystem), written from what src/ calls:
// a player's actions, their bindings per control scheme and the current scheme.
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        public InputAction(string name) { this.name = name; }

        public string name { get; }

        public List<InputBinding> bindings { get; } = new List<InputBinding>();
    }

    public struct InputBinding
    {
        /// <summary>The control schemes this binding belongs to, such as "Keyboard".</summary>
        public string groups;

        /// <summary>The control's path, such as "&lt;Keyboard&gt;/space".</summary>
        public string path;
    }

    public class PlayerInput : MonoBehaviour
    {
        public InputUser user = new InputUser();
        public string currentControlScheme;
    }

    public class InputUser
    {
        public List<InputAction> actions { get; } = new List<InputAction>();
    }
}
