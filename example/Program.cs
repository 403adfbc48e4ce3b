// Does the host's part, and no more: BepInEx adds the plugin component, then the game wakes one
// menu text and runs one death, and this prints what they show.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using WKorean;

Console.OutputEncoding = System.Text.Encoding.UTF8;
new GameObject("BepInEx_Manager").AddComponent<Plugin>();

// A main-menu button label, as the scene holds it, wakes.
GameObject button = new GameObject("PlayButton");
button.SetActive(false);
TextMeshProUGUI label = button.AddComponent<TextMeshProUGUI>();
label.font = new TMP_FontAsset { name = "Oswald-VariableFont_wght SDF" };
label.text = "PLAY";
button.SetActive(true);
Console.WriteLine($"menu: {label.text} ({label.font.name})");

// The player dies.
CL_GameManager game = new GameObject("GameManager").AddComponent<CL_GameManager>();
game.generalTips = new TipList { tips = new List<string> { "Tip: Don't Panic" } };
game.deathTypes.Add(new CL_GameManager.DeathType { name = "fan", deathText = "ground and minced" });
game.Die();
Console.WriteLine($"death: {game.deathTypes[0].deathText}");
Console.WriteLine($"tip: {game.generalTips.tips[0]}");
