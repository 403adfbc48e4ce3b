using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using WKorean;
using Xunit;

// The host's statics (the engine's objects, the plugin's fields, Harmony's patches) are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WKorean.Tests
{
    /// <summary>Does the host's part for the tests: loads the plugin once, as BepInEx does, and builds scene objects.</summary>
    public static class Host
    {
        private static readonly Lazy<string> loadLog = new Lazy<string>(() => Capture(() =>
        {
            new GameObject("BepInEx_Manager").AddComponent<Plugin>();
            // The game's input manager, which every scene holds.
            GameObject input = new GameObject("InputManager");
            PlayerInput player = input.AddComponent<PlayerInput>();
            player.currentControlScheme = "Keyboard";
            foreach (string name in new[] { "Move", "Jump", "Inventory" })
            {
                InputAction action = new InputAction(name);
                action.bindings.Add(new InputBinding { groups = "Keyboard", path = "<Keyboard>/" + name.ToLower() + "-key" });
                action.bindings.Add(new InputBinding { groups = "Gamepad", path = "<Gamepad>/" + name.ToLower() + "-button" });
                player.user.actions.Add(action);
            }
            input.AddComponent<InputManager>();
        }));

        /// <summary>Loads the plugin the first time; returns what that load logged.</summary>
        public static string Load() => loadLog.Value;

        public static string Capture(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return log.ToString();
        }

        /// <summary>A component as a scene holds it: set up first, then woken (Awake, OnEnable) with its object.</summary>
        public static T Wake<T>(string name, Action<T> scene) where T : Component, new()
        {
            GameObject gameObject = new GameObject(name);
            gameObject.SetActive(false);
            T component = gameObject.AddComponent<T>();
            scene(component);
            gameObject.SetActive(true);
            return component;
        }

        public static TMP_Text Label(string text)
        {
            TMP_Text label = new GameObject("Label").AddComponent<TMP_Text>();
            label.text = text;
            return label;
        }

        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        public static T Get<T>(object target, string field) =>
            (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        /// <summary>The message windows that the action posts.</summary>
        public static List<Message_Manager.Message_Packet> Posted(Action action)
        {
            var before = Resources.FindObjectsOfTypeAll<Message_Manager.Message>().ToList();
            action();
            return Resources.FindObjectsOfTypeAll<Message_Manager.Message>().Except(before).Select(m => m.packet).ToList();
        }
    }
}
