// The start: registers the scenes, loads mainMenu and plays a short session as a player would (Let's
// Code, Categories, the first category, level 1, the block it needs under the start block, Start,
// the finish screen), printing each step and what the screens show.
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Program
    {
        static void say(string line) => Console.WriteLine("> " + line);

        /// <summary>
        /// Returns "" when no active object has that name; otherwise it uses the object's own Text,
        /// or else the first Text under it, so a Ui.Button reports its "Text" label child.
        /// </summary>
        static string text(string objectName)
        {
            var go = GameObject.Find(objectName);
            return go == null ? "" : (go.GetComponent<Text>() ?? go.GetComponentInChildren<Text>()).text;
        }

        /// <summary>
        /// Reports whether Engine.Click took the click, then lets half a second pass so the click's
        /// effects can run before the next step reads the screen.
        /// </summary>
        static void click(GameObject button, string what)
        {
            say("click " + what + (Engine.Click(button) ? "" : " (not clickable)"));
            Engine.Seconds(0.5f);
        }

        static void click(string objectName) => click(GameObject.Find(objectName), objectName);

        public static int Main()
        {
            // Engine echo is on only when GAME_VERBOSE is exactly "1"; if it is unset or has any
            // other value, echo stays off.
            Engine.Echo = Environment.GetEnvironmentVariable("GAME_VERBOSE") == "1";
            // Scenes are registered first so that "mainMenu" and each later scene have a builder
            // when they are loaded.
            Scenes.Register();
            Engine.LoadScene("mainMenu");
            Engine.Seconds(0.5f);
            say("scene " + Engine.activeScene + ": " + text("title") + " | " + text("btnLetsCode") + " | " + text("btnLetsDance") + " | " + text("btnExit"));

            click("btnLetsCode");
            Engine.Seconds(1.5f);
            // Range(1, 4) gives btnCat1 to btnCat4 in order; a missing button prints as an empty
            // field.
            say("scene " + Engine.activeScene + ": " + text("title") + " | " + string.Join(" | ", Enumerable.Range(1, 4).Select(i => text("btnCat" + i)))
                + " | " + text("progressTitle") + " " + text("starTotal"));

            click("btnCat1");
            say("scene " + Engine.activeScene + ": " + text("title"));
            // Takes the first direct child of "content" whose "text" label reads "1"; First throws
            // if no such button exists.
            var levelOne = GameObject.Find("content").transform.Cast<Transform>().First(t => t.Find("text").GetComponent<Text>().text == "1");
            click(levelOne.gameObject, "level 1");
            say("scene " + Engine.activeScene);

            // The panel is built hidden, and Find sees only active objects, so it is found only
            // when the connection check has shown it.
            var problem = GameObject.Find("connectionProblemPanel");
            if (problem != null)
            {
                say("the connection check shows its panel (no network here)");
                click(problem.transform.Find("btnOk").gameObject, "OK");
            }
            say("tutorial: " + text(constants.nameDescription));
            click("buttonOk");

            var walk = GameObject.FindWithTag(constants.walk);
            var start = GameObject.FindWithTag(constants.tagCodeStart);
            // The start block's bottomLeft child marks the drop point just under it.
            Vector3 under = start.transform.Find(constants.nameBottomLeft).position;
            say("drag " + walk.GetComponentInChildren<Text>().text + " under the start block: " + (Engine.Drag(walk, under) ? "dropped" : "not draggable"));
            Engine.Seconds(1.5f);
            var program = start.transform.Find(constants.subD);
            say("program: " + string.Join(", ", program.Cast<Transform>().Select(t => t.tag)));

            click(constants.nameBtnStart);
            // Each poll prints and closes any tutorial panel, and polling stops once either end
            // canvas exists; 30 is passed as Until's limit.
            Engine.Until(() =>
            {
                var panel = GameObject.Find(constants.nameTutorialPanel);
                if (panel != null)
                {
                    say("tutorial: " + text(constants.nameDescription));
                    Engine.Click(panel.transform.Find("buttonOk").gameObject);
                }
                return GameObject.Find("canvasFinish") != null || GameObject.Find("canvasFailed") != null;
            }, 30);
            Engine.Seconds(3);
            // No finish canvas means the run failed or Until gave up, and the exit code is then 1.
            if (GameObject.Find("canvasFinish") == null)
            {
                say("failed: " + text("description"));
                return 1;
            }
            int stars = new[] { "star1", "star2", "star3" }.Count(s => GameObject.Find(s) != null);
            say("finish: " + text("title") + " | " + stars + " stars | " + text("description"));
            // Stars are stored under the scene name itself, for example "1_1" for category 1,
            // level 1; GetInt gives 0 if nothing was saved.
            say("stars saved for " + Engine.activeScene + ": " + PlayerPrefs.GetInt(Engine.activeScene));
            return 0;
        }
    }
}
