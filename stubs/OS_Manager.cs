// Stand-in for the game's OS_Manager namespace: the in-game computer's manager and its disk
// controller, written from the patches' calls.
using System.Collections;

namespace OS_Manager
{
    public class OS_SoundPlayer
    {
        /// <summary>There is no audio device here: the sound's name is kept as the one played last.</summary>
        public string lastPlayed;

        public void PlaySound(string name)
        {
            lastPlayed = name;
        }
    }

    public class OS_Manager : UnityEngine.MonoBehaviour
    {
        public static OS_SoundPlayer soundPlayer = new OS_SoundPlayer();
        public Message_Manager messageManager;
        public bool interactable = true;

        public void SetInteractable(bool value)
        {
            interactable = value;
        }
    }

    public class DiskController : UnityEngine.MonoBehaviour
    {
        public bool newDiskLoaded;
        private bool isLoadingDisks;
        private OS_Manager os;

        /// <summary>The game's loading coroutine, which the plugin replaces whole.</summary>
        public IEnumerator DiskLoadSequence()
        {
            yield break;
        }

        private void CreateDiskContents()
        {
            newDiskLoaded = true;
        }
    }
}
