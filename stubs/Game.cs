// Stand-in for the game's own classes that src/ patches or reads, written from the patches: the
// fields, methods and parameter names they use. The methods stay plain: they store what they are
// handed and write the English text the patches expect to find. Private fields are the ones the
// game's scenes and databases fill.
using System;
using System.Collections.Generic;
using Febucci.UI.Core;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class Perk : ScriptableObject
{
    public string title;
    public string description;
}

public class Tooltip : MonoBehaviour
{
    public string tip;
}

public class Tooltip_Manager : MonoBehaviour
{
    public TMP_Text tipText;

    private void Start() { }
}

public class App_PerkPage_Card : MonoBehaviour
{
    public TMP_Text costText;
    private TMP_Text titleText;
    private Tooltip tooltip;
    private Perk perk;

    public void Initialize(Perk perk)
    {
        this.perk = perk;
        titleText.text = perk.title;
        tooltip.tip = perk.description;
    }

    public void CheckCost() { }
}

public class OS_Folder { }

public class OS_Filesystem
{
    public class FileInfo
    {
        public string name;
        public TextAsset textAssetData;
    }
}

public class OS_DiskData : ScriptableObject
{
    public string diskName;
    public List<OS_Filesystem.FileInfo> files = new List<OS_Filesystem.FileInfo>();
}

public class CL_AssetManager : MonoBehaviour
{
    public class WKDatabaseHolder
    {
        public WKAssetDatabase database;
    }

    private List<WKDatabaseHolder> databases = new List<WKDatabaseHolder>();

    public void Initialize() { }
}

public class WKAssetDatabase : ScriptableObject
{
    public List<Perk> perkAssets = new List<Perk>();
    public List<OS_DiskData> diskData = new List<OS_DiskData>();
}

public class TipList : ScriptableObject
{
    public List<string> tips = new List<string>();
}

public class CL_UIManager : MonoBehaviour
{
    public TMP_Text scoreTracker;
    public TMP_Text ascentTracker;
    public TMP_Text ascentRateTracker;
    public TMP_Text highScoreTracker;
    public TMP_Text scoreTitle;
}

public class CL_GameManager : MonoBehaviour
{
    public class DeathType
    {
        public string name;
        public string deathText;
    }

    public TipList generalTips;
    public List<DeathType> deathTypes = new List<DeathType>();
    public CL_UIManager uiMan;
    private float previousHighScore;
    private float playerAscent;
    private float ascentRate;

    /// <summary>The game's death screen is not rebuilt here; the patch works on the texts it shows.</summary>
    public void Die() { }

    private void Update() { }

    public void EndGameStatUpdate() { }
}

public class CL_LocalizationManager : MonoBehaviour
{
    /// <summary>A subtitle table: each line's key and the text shown for it.</summary>
    public class Localization
    {
        public string language;
        public Dictionary<string, string> subtitles = new Dictionary<string, string>();
    }

    public static Localization currentLocalization;

    public void Awake() { }
}

public class Changeable_Text : MonoBehaviour
{
    private InputField inputField;

    private void Start() { }
}

public class ENV_Vendor_Disk : MonoBehaviour
{
    private TMP_Text costText;

    private void Start() { }

    public void Purchase()
    {
        costText.text = "THANK YOU FOR YOUR PURCHASE";
    }

    public void CheckRoaches() { }
}

public class Item
{
    public List<string> data = new List<string>();
}

public class HandItem_Note : MonoBehaviour
{
    private TMP_Text text;
    private Item item;

    public void Initialize(Item item)
    {
        this.item = item;
    }
}

public class Leaderboard_Panel : MonoBehaviour
{
    public TMP_Text scoreTypeText;

    public void Refresh() { }
}

public class M_Region : ScriptableObject
{
    public string introText;
}

public class M_Subregion : ScriptableObject
{
    public string introText;
}

public class M_Level : MonoBehaviour
{
    private M_Region region;
    private M_Subregion subRegion;

    private void Awake() { }
}

public class Message : MonoBehaviour
{
    public TMP_Text textObject;
    public TMP_Text closeText;
    public TMP_Text optionAText;

    private void Start() { }
}

public class Message_Manager : MonoBehaviour
{
    public class Message_Packet
    {
        public string type;
        public string closeText;
        public Action closeFunction;
        public string message;
        public Vector2 screenPos;
        public List<string> data;
    }

    /// <summary>A posted message window; the host destroys it when it closes.</summary>
    public class Message : MonoBehaviour
    {
        public Message_Packet packet;
    }

    public Message CreateMessage(Message_Packet packet)
    {
        Message message = new GameObject("Message").AddComponent<Message>();
        message.packet = packet;
        return message;
    }
}

public class SettingsManager
{
    public class Settings
    {
        public bool g_competitive;
    }

    public static Settings settings = new Settings();
}

public class OS_Window : MonoBehaviour
{
    private OS_Manager.OS_Manager os;

    public void CloseApp() { }
}

public class App_SavePage_DiskCard : MonoBehaviour
{
    public TMP_Text text;

    public void Initialize(string diskName, int capacity)
    {
        text.text = diskName + "\nCapacity: " + capacity + "x";
    }
}

public class App_SavePage : MonoBehaviour
{
    public TMP_Text floppyText;
    private OS_Window window;
    private List<App_SavePage_DiskCard> diskCards = new List<App_SavePage_DiskCard>();

    public void Awake() { }

    public void UpdateSaveText() { }

    public void CheckIronKnuckle() { }
}

public class App_SavePage_Scan : MonoBehaviour
{
    public Sprite[] sprites;

    private void Start() { }
}

public class OS_File : MonoBehaviour
{
    public string itemName;
    public InputField nameText;
    private OS_Filesystem.FileInfo info;

    /// <summary>A file with no name of its own is named "Untitled Disk" here; the name is then shown.</summary>
    public void Initialize(OS_Filesystem.FileInfo info, OS_Folder folder, OS_Manager.OS_Manager osMan)
    {
        this.info = info;
        if (string.IsNullOrEmpty(itemName))
            itemName = "Untitled Disk";
        nameText.text = itemName;
    }
}

public class ProgressionUnlock
{
    public string unlockTitle;
    public string unlockLogDescription;
    public string unlockDescription;
}

public class CL_ProgressionManager : MonoBehaviour
{
    public List<ProgressionUnlock> unlockList = new List<ProgressionUnlock>();

    public void Initialize() { }
}

public class UI_ProgressionPopup : MonoBehaviour
{
    public TMP_Text text;

    public void UpdateInformation(Sprite i, string title, string desc)
    {
        text.text = "Unlocked: " + title + "\n" + desc;
    }
}

public class UI_GamemodeText : MonoBehaviour
{
    public string append;

    private void Awake() { }

    public void Refresh() { }
}

public class UI_Gamemode_Button : MonoBehaviour
{
    public TMP_Text title;

    public void Initialize(string gamemodeName)
    {
        title.text = gamemodeName;
    }
}

public class UI_Page
{
    public string title;
}

public class UI_PageHolder : MonoBehaviour
{
    public List<UI_Page> pages = new List<UI_Page>();

    private void Start() { }
}

public class InputManager : MonoBehaviour
{
    private static InputManager instance;

    private void Awake()
    {
        instance = this;
    }

    public static PlayerInput GetPlayerInput() => instance.GetComponent<PlayerInput>();

    /// <summary>The name of the action's control in the given scheme, such as "space".</summary>
    public static string GetBindingDisplayStringOrCompositeName(string scheme, InputAction action)
    {
        InputBinding binding = action.bindings.Find(b => b.groups == scheme);
        return binding.path?.Substring(binding.path.LastIndexOf('/') + 1);
    }
}

public class UI_TextHints : MonoBehaviour
{
    public string forceSchemeName = "";
    private string originalText;
    private TMP_Text text;

    /// <summary>Fills each {Action} with that action's key name in the current scheme.</summary>
    public static string GetHintText(string s)
    {
        PlayerInput input = InputManager.GetPlayerInput();
        foreach (InputAction action in input.user.actions)
            s = s.Replace("{" + action.name + "}", InputManager.GetBindingDisplayStringOrCompositeName(input.currentControlScheme, action));
        return s;
    }

    public void ReloadText()
    {
        originalText = text.text;
        RefreshText();
    }

    public void RefreshText()
    {
        text.text = GetHintText(originalText);
    }
}

public class UT_StatText : MonoBehaviour
{
    private TMP_Text text;

    public void RefreshText() { }
}

public class UT_TextScrawl : MonoBehaviour
{
    public TypewriterCore typewriter;
    private bool typing;

    private void Start() { }

    public void ShowText(string s)
    {
        typing = true;
        typewriter.ShowText(s);
    }
}
