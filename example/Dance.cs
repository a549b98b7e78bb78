// The host's part: the dance scene "Dance1". The coding screen holds dance figures (each block's
// tag is its figure, a trigger of the character's animator; tapping one plays it once), a loop,
// the music list and the speed slider.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Dance
    {
        /// <summary>
        /// The names are the prefix plus a 1-based number: "bd1" to "bd33", "hh1" to "hh10" and
        /// "fs1" to "fs10", 53 figures in all.
        /// </summary>
        public static readonly string[] BreakDance = figures("bd", 33), HipHop = figures("hh", 10), FreeStyle = figures("fs", 10);

        /// <summary>
        /// Numbers start at 1 because the loop writes i + 1. A count of 0 returns an empty array.
        /// </summary>
        static string[] figures(string prefix, int count)
        {
            var names = new string[count];
            for (int i = 0; i < count; i++) names[i] = prefix + (i + 1);
            return names;
        }

        public static void Build()
        {
            // clickButton1 is kept so the canvas2 buttons, slider and dropdown further down can be
            // wired to its handlers.
            var click = Ui.Obj("clickButton1").AddComponent<clickButton1>();
            Ui.Obj("purchaser").AddComponent<Purchaser>();
            Ui.Obj("Main Camera", null, constants.tagMainCam, new Vector3(0, 3, -5)).AddComponent<Camera>();
            var character = Ui.Obj("dancer", null, constants.tagCharacter);
            character.AddComponent<Animator>();
            character.AddComponent<characterMovement1>();

            // The dance scene reuses the shared coding screen and puts mudCanvasDance on its
            // canvas, not the level's mudCanvas.
            var s = Coding.Panels();
            var mud = s.mudCanvas.AddComponent<mudCanvasDance>();
            mud.textStart = s.startLabel;
            var labels = new Dictionary<string, Text>();
            // Figures are stacked downward from y 330 in steps of 50, group by group. After 53
            // figures y is 330 - 53×50 = -2320, so the loop lands at -2420.
            float y = 330;
            foreach (var group in new[] { BreakDance, HipHop, FreeStyle })
                foreach (string figure in group)
                {
                    // Each figure block gets danceOnce as well as its drag handler.
                    Coding.Block(figure, s.inventory.transform, 0, y, out var label).AddComponent<danceOnce>();
                    labels[figure] = label;
                    y -= 50;
                }
            var loop = Coding.Container(constants.tagCodeLoop, null, s.inventory.transform, 0, y - 100, out var loopTexts);
            // The count button is found by its path under the top part, and clicking it calls
            // adetArttir.
            loop.transform.Find(constants.nameTopObject + "/" + constants.nameBtnAdet).GetComponent<Button>().onClick.AddListener(s.codeButtons.adetArttir);
            mud.TextRepeat = loopTexts[0];
            // Every public field of mudCanvasDance whose name starts with textBD, textHH or textFS
            // is filled by reflection. The key is the name with the 4-character "text" removed and
            // lowercased, so textBD12 becomes "bd12". A suffix with no matching figure throws
            // KeyNotFoundException.
            foreach (var field in typeof(mudCanvasDance).GetFields())
                if (field.Name.StartsWith("textBD") || field.Name.StartsWith("textHH") || field.Name.StartsWith("textFS"))
                    field.SetValue(mud, labels[field.Name.Substring(4).ToLowerInvariant()]);
            // The four section buttons sit at x -240, -120, 0 and 120 in the menu. The Text reread
            // here is the same one SectionButton stored in s.labels.
            mud.textBreakDance = Coding.SectionButton(s, "btnBreakDance", -240, s.codeButtons.breakDansClick).GetComponentInChildren<Text>();
            mud.textHipHop = Coding.SectionButton(s, "btnHipHop", -120, s.codeButtons.hipHopClick).GetComponentInChildren<Text>();
            mud.textFreeStyle = Coding.SectionButton(s, "btnFreeStyle", 0, s.codeButtons.serbestClick).GetComponentInChildren<Text>();
            mud.textLoops = Coding.SectionButton(s, "btnDanceLoops", 120, s.codeButtons.donguDansClick).GetComponentInChildren<Text>();

            var c2 = s.canvas2.transform;
            // The run buttons form a column at x 1200, at y 300, 240, 180 and 120.
            click.startButton = Ui.Button(constants.nameBtnStart, c2, 1200, 300, click.startOver, constants.tagBtnStart).gameObject;
            click.stopButton = Ui.Button("btnStop", c2, 1200, 240, click.stop, constants.tagBtnStop).gameObject;
            // Stop starts hidden.
            click.stopButton.SetActive(false);
            Ui.Button("btnMinimize", c2, 1200, 180, click.hideAll, constants.tagMinimize);
            Ui.Button("btnMaximize", c2, 1200, 120, click.showAll);
            click.goHomeButton = Ui.Button("btnHome", c2, 60, 680, click.goHome).gameObject;
            // The speed slider runs from 0.5 to 2 and starts at 1.
            var speed = Ui.Slider("speedSlider", c2, 1100, 60, 0.5f, 2, 1, constants.tagSlider);
            // The new value v is ignored. The handler is given the slider itself and reads the
            // value from it.
            speed.onValueChanged.AddListener(v => click.fastSliderSlide(speed));
            click.dropDanceMusic = Ui.Rect("danceMusic", c2, 1100, 400, 160, 30).AddComponent<Dropdown>();
            click.dropDanceMusic.options = new List<string> { "1", "2", "3" };
            click.dropDanceMusic.onValueChanged.AddListener(v => click.dropDanceValueChanged());
            click.connectionProblemPanel = Ui.ConnectionProblem(c2);
        }
    }
}
