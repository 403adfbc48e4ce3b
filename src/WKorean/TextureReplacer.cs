using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace WKorean
{
    /// <summary>
    /// Loads the PNG files in the "textures" folder beside WKorean.dll into the game's textures of
    /// the same names, for the textures already loaded and again after each scene load.
    /// </summary>
    public static class TextureReplacer
    {
        public static void Setup()
        {
            string folder = Path.Combine(Path.GetDirectoryName(Plugin.PluginDirectory), "textures");
            ReplaceLoadedTextures(folder);
            SceneManager.sceneLoaded += (scene, mode) => ReplaceLoadedTextures(folder);
        }

        private static void ReplaceLoadedTextures(string folder)
        {
            if (!Directory.Exists(folder))
                return;
            foreach (Texture2D texture in Resources.FindObjectsOfTypeAll<Texture2D>())
            {
                string file = Path.Combine(folder, texture.name + ".png");
                if (File.Exists(file))
                    texture.LoadImage(File.ReadAllBytes(file));
            }
        }
    }
}
