// Plays the game as a player does, through the example host's scene builders and the stand-in's
// frames, clicks and drags. Each test starts afresh with its own PlayerPrefs folder.
using System;
using System.IO;
using System.Linq;
using Example;
using StandIn;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public abstract class Play : IDisposable
    {
        readonly string prefs = Path.Combine(Path.GetTempPath(), "game-prefs-" + Guid.NewGuid().ToString("N"));

        protected Play()
        {
            Environment.SetEnvironmentVariable(PlayerPrefs.FolderVariable, prefs);
            Engine.Reset();
            Engine.Echo = false;
            Engine.SystemLanguage = SystemLanguage.English;
            Engine.Platform = RuntimePlatform.Android;
            Engine.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            StandInStore.Reset();
            Scenes.Register();
        }

        public void Dispose()
        {
            if (Directory.Exists(prefs)) Directory.Delete(prefs, true);
        }

        protected static void Load(string scene, float seconds = 0.2f)
        {
            Engine.LoadScene(scene);
            Engine.Seconds(seconds);
        }

        protected static GameObject Find(string name) => GameObject.Find(name) ?? throw new Exception(name + " is not shown");
        protected static string Text(string name) => Find(name).GetComponentInChildren<Text>().text;
        protected static string Word(string key) => language.getWord(key);

        protected static void Click(string name) => Click(Find(name));
        protected static void Click(GameObject button)
        {
            Assert.True(Engine.Click(button), button.name + " could not be clicked");
            Engine.Frame();
        }

        protected static void NoErrors() => Assert.Empty(Engine.Errors);
    }
}
