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

namespace Tests
{
    /// <summary>Building and running programs in a level scene, as a player drags and clicks.</summary>
    public abstract class LevelPlay : Play
    {
        protected static bool isContainer(GameObject b) => b.tag == constants.tagCodeLoop || b.tag == constants.tagCodeif;

        /// <summary>The inventory block with that command tag, or the if block with that condition.</summary>
        protected static GameObject Inventory(string tag) => Find(constants.nameInventoryPanel).transform.Cast<Transform>()
            .First(b => b.tag == tag || (b.tag == constants.tagCodeif && b.Find(constants.nameTopObject).tag == tag)).gameObject;

        protected static GameObject CodeStart => GameObject.FindWithTag(constants.tagCodeStart);
        protected static Transform Under(GameObject block) => block.transform.Find(constants.nameBottomLeft);
        protected static Transform Inside(GameObject container) => container.transform.Find(constants.nameBottomLeft);
        protected static Transform After(GameObject container) => container.transform.Find(constants.nameBottomObject + "/" + constants.nameBottomLeft);

        /// <summary>Drags a block so that its top meets the anchor; returns the block placed.</summary>
        protected static GameObject Drop(GameObject block, Transform anchor)
        {
            Vector3 to = anchor.position + (isContainer(block) ? new Vector3(0, -Coding.ContainerHeight, 0) : Vector3.zero);
            bool fromInventory = block.transform.parent.name == constants.nameInventoryPanel;
            Assert.True(Engine.Drag(block, to), block.name + " could not be dragged");
            Engine.Frame();
            return fromInventory ? Find(constants.name.ToString()) : block;
        }

        /// <summary>Drags a block into an empty part of the program area.</summary>
        protected static GameObject DropAtEnd(GameObject block)
        {
            Assert.True(Engine.Drag(block, new Vector2(850, 150)));
            Engine.Frame();
            return Find(constants.name.ToString());
        }

        /// <summary>Builds a straight program of commands under the start block.</summary>
        protected static GameObject[] Program(params string[] commands)
        {
            var placed = new GameObject[commands.Length];
            GameObject last = CodeStart;
            for (int i = 0; i < commands.Length; i++) last = placed[i] = Drop(Inventory(commands[i]), i == 0 ? Under(last) : isContainer(last) ? After(last) : Under(last));
            return placed;
        }

        protected static characterMovement Character => GameObject.FindWithTag(constants.tagCharacter).GetComponent<characterMovement>();

        protected static void StartRun() => Click(constants.nameBtnStart);

        /// <summary>Runs until the finish or failed screen shows; returns which.</summary>
        protected static string RunToEnd(float seconds = 30)
        {
            StartRun();
            Assert.True(Engine.Until(() => GameObject.Find("canvasFinish") != null || GameObject.Find("canvasFailed") != null, seconds), "the run did not end");
            Engine.Frame();
            return GameObject.Find("canvasFinish") != null ? "finish" : "failed";
        }

        protected static string[] RunList() => clickButton.siraliListe.Select(s => s.obj.tag).ToArray();
    }
}
