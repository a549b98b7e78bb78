// The level tutorials, played step by step as they ask.
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Plays each level's tutorial and checks which hint, arrow, hand, buttons and blocks it shows
    /// or locks at each step. tick waits between steps so the tutorial can notice what the player
    /// just did.
    /// </summary>
    public class TutorialTests : LevelPlay
    {
        /// <summary>
        /// Null while no tutorial panel is shown, which the tests use to wait for the next pause.
        /// </summary>
        static GameObject panel => GameObject.Find(constants.nameTutorialPanel);
        static string hint => panel.transform.Find(constants.nameDescription).GetComponent<Text>().text;
        static void ok() => Click(panel.transform.Find("buttonOk").gameObject);
        /// <summary>The tutorials check their steps about once a second.</summary>
        static void tick() => Engine.Seconds(1.1f);
        static bool interactable(string name) => Find(name).GetComponent<Button>().interactable;
        /// <summary>
        /// A block counts as locked when its dragHandler is disabled.
        /// </summary>
        static bool draggable(GameObject block) => block.GetComponent<dragHandler>().enabled;
        static bool handShown => Find("hand").GetComponent<Image>().enabled;
        /// <summary>
        /// The arrow points at a target when its image is enabled and it lies within 30 units of
        /// the target's arrow point child.
        /// </summary>
        static bool arrowAt(GameObject target) => Find("arrow").GetComponent<Image>().enabled
            && Vector2.Distance(Find("arrow").transform.position, target.transform.Find(constants.nameArrowPoint).position) < 30;
        /// <summary>
        /// Lists the program's block tags from the start block down, or an empty array when nothing
        /// is placed.
        /// </summary>
        static string[] program => CodeStart.transform.Find(constants.subD).childCount == 0 ? new string[0]
            : blocks(CodeStart.transform.Find(constants.subD).GetChild(0), "").ToArray();

        /// <summary>
        /// Follows each block's next block, the first child under subD, and lists blocks inside a
        /// loop or if two spaces deeper. A walk followed by a loop holding an if that holds a jump
        /// gives walk, codeLoop, "  codeif", "    jump".
        /// </summary>
        static System.Collections.Generic.IEnumerable<string> blocks(Transform first, string indent)
        {
            // The chain ends at a block with no subD child, or with an empty one.
            for (var b = first; b != null; b = b.Find(constants.subD) is Transform s && s.childCount > 0 ? s.GetChild(0) : null)
            {
                yield return indent + b.tag;
                if (b.Find(constants.insideD) is Transform inside && inside.childCount > 0)
                    foreach (var t in blocks(inside.GetChild(0), indent + "  ")) yield return t;
            }
        }

        [Theory]
        [InlineData("1_6", "scene1_6description")]
        [InlineData("1_8", "scene1_8description")]
        [InlineData("1_9", "scene1_9description")]
        [InlineData("2_2", "scene2_2description")]
        [InlineData("2_5", "scene2_5description")]
        [InlineData("2_6", "scene2_6description")]
        [InlineData("2_10", "scene2_10description")]
        public void HintOnlyLevelsShowTheirHintUntilOk(string level, string key)
        {
            // The language preference is stored before the level loads; the expected hint comes
            // from the same getWord lookup, made after loading.
            PlayerPrefs.SetString(constants.prefLanguage, constants.langTurkish);
            Load(level);
            Assert.Equal(language.getWord(key), hint);
            ok();
            // Ok alone closes these tutorials, so the panel is gone.
            Assert.Null(panel);
            NoErrors();
        }

        [Theory]
        [InlineData("3_1", "scene3_1description", new[] { "walk", "turnRight" })]
        [InlineData("3_3", "scene3_3description", new[] { "walk" })]
        [InlineData("3_5", "scene3_5description", new[] { "walk" })]
        [InlineData("3_7", "scene3_7description", new[] { "walk" })]
        [InlineData("3_8", "scene3_8description", new[] { "walk" })]
        [InlineData("3_9", "scene3_9description", new[] { "walk" })]
        [InlineData("3_10", "scene3_10description", new[] { "walk" })]
        [InlineData("4_1", "scene4_1description", new[] { "walk" })]
        [InlineData("3_6", "scene3_6description", new[] { "walk", "codeLoop", "  codeif", "    jump" })]
        public void IntroLevelsPlaceTheirBlocksAfterOk(string level, string key, string[] blocks)
        {
            Load(level);
            Assert.Equal(Word(key), hint);
            // Nothing is placed until Ok, after which the tutorial builds the listed program
            // itself.
            Assert.Empty(program);
            ok();
            Assert.Equal(blocks, program);
            NoErrors();
        }

        /// <summary>
        /// Returns the index-th block of the top-level chain by stepping down subD index times from
        /// the first block. Blocks inside loops and ifs are not counted.
        /// </summary>
        static GameObject placed(int index) => CodeStart.transform.Find(constants.subD).GetChild(0).gameObject is GameObject first && index == 0
            ? first : placed(index - 1).transform.Find(constants.subD).GetChild(0).gameObject;

        [Fact]
        public void FirstLevelGuidesTheWalkBlockAndTheStopButton()
        {
            Load("1_1");
            // The floating hint's height is recorded so that a later move can be detected.
            float hintHeight = Find("floatingHint").transform.position.y;
            Assert.Equal(Word(language._scene1_1Description), hint);
            ok();
            // Start and btnHareket stay disabled until the walk block is placed.
            Assert.False(interactable(constants.nameBtnStart));
            Assert.False(interactable(constants.nameBtnHareket));
            tick();
            Assert.True(handShown);
            Assert.NotEqual(hintHeight, Find("floatingHint").transform.position.y);
            Drop(Inventory(constants.walk), Under(CodeStart));
            tick();
            Assert.Equal(new[] { constants.walk }, program);
            Assert.False(handShown);
            Assert.True(interactable(constants.nameBtnStart));
            Assert.True(arrowAt(Find(constants.nameBtnStart)));
            StartRun();
            // Waits up to eight seconds for the run to pause with the stop hint. The time scale
            // stays 0 until Ok sets it back to 1.
            Assert.True(Engine.Until(() => panel != null, 8));
            Assert.Equal(Word(language._scene1_1StopDescription), hint);
            Assert.Equal(0, Time.timeScale);
            ok();
            Assert.Equal(1, Time.timeScale);
            Engine.Frame();
            // One frame after Ok, the arrow moves to the stop button.
            Assert.True(arrowAt(Find("btnStop")));
            NoErrors();
        }

        /// <summary>
        /// Each row gives the level, the blocks placed after Ok, the turn to add and an optional
        /// second turn.
        /// </summary>
        [Theory]
        [InlineData("1_2", new[] { "walk" }, "turnRight", null)]
        [InlineData("1_4", new[] { "walk" }, "turnRight", "turnLeft")]
        [InlineData("1_10", new[] { "walk", "turnRight" }, "turnBack", null)]
        public void DirectionLevelsPlaceLockedBlocksAndUnlockOnceTheTurnsAreAdded(string level, string[] preset, string turn, string secondTurn)
        {
            Load(level);
            ok();
            Assert.Equal(preset, program);
            // The preset blocks are locked and only btnYon is open, so dragging a run block from
            // the inventory fails.
            Assert.All(Enumerable.Range(0, preset.Length), i => Assert.False(draggable(placed(i))));
            Assert.True(arrowAt(Find(constants.nameBtnYon)));
            Assert.True(interactable(constants.nameBtnYon));
            Assert.False(interactable(constants.nameBtnHareket));
            Assert.False(Engine.Drag(Inventory(constants.run), new Vector2(850, 150)));
            Click(constants.nameBtnYon);
            tick();
            Assert.True(handShown);
            var added = Drop(Inventory(turn), Under(placed(preset.Length - 1)));
            tick();
            // When a second turn is asked for, the added turn and its inventory copy are locked,
            // and the hand stays until the second turn is dropped under the first.
            if (secondTurn != null)
            {
                Assert.False(draggable(added));
                Assert.False(draggable(Inventory(turn)));
                Assert.True(handShown);
                Drop(Inventory(secondTurn), Under(added));
                tick();
            }
            // After the last turn the hand goes away, start becomes available and the preset
            // blocks unlock.
            Assert.False(handShown);
            Assert.True(interactable(constants.nameBtnStart));
            Assert.All(Enumerable.Range(0, preset.Length), i => Assert.True(draggable(placed(i))));
            NoErrors();
        }

        [Fact]
        public void SpeedLevelPausesToPointAtTheSlider()
        {
            Load("1_3");
            Assert.Equal(Word(language._scene1_3Description), hint);
            ok();
            Program(constants.walk, constants.walk);
            // During the run, the tutorial pauses the game at time scale 0 to point at the speed
            // slider, and Ok resumes it.
            StartRun();
            Assert.True(Engine.Until(() => panel != null, 8));
            Assert.Equal(Word(language._scene1_3SliderDescription), hint);
            Assert.Equal(0, Time.timeScale);
            ok();
            Assert.Equal(1, Time.timeScale);
            Engine.Frame();
            Assert.True(arrowAt(GameObject.FindWithTag(constants.tagSlider)));
        }

        [Fact]
        public void FieldViewLevelWaitsForMinimizeThenMaximize()
        {
            Load("1_5");
            ok();
            Assert.True(arrowAt(GameObject.FindWithTag(constants.tagMinimize)));
            // Start stays disabled until the player minimizes; the field hint appears at the next
            // check.
            Assert.False(interactable(constants.nameBtnStart));
            Click("btnMinimize");
            tick();
            Assert.Equal(Word(language._scene1_5SahaDescription), hint);
            ok();
            Click("btnMaximize");
            tick();
            // After maximize, the arrow is hidden and btnHareket becomes interactable.
            Assert.False(Find("arrow").GetComponent<Image>().enabled);
            Assert.True(interactable(constants.nameBtnHareket));
        }

        [Fact]
        public void KeyLevelPausesWhenAKeyIsTakenAndWhenItIsUsed()
        {
            Load("1_7");
            ok();
            var label = GameObject.FindWithTag(constants.tagKeyGold).transform.Find("label");
            // Before the run the key's label is enlarged, and starting the run sets its scale back
            // to one within a frame.
            Assert.True(label.localScale.x > 1);
            Program(constants.walk, constants.walk, constants.walk, constants.walk);
            StartRun();
            Engine.Frame();
            Assert.Equal(Vector3.one, label.localScale);
            // The first pause comes when the key is taken, with the arrow on the key counter.
            // After Ok the panel is null again, so the second wait catches the pause when the key
            // is used.
            Assert.True(Engine.Until(() => panel != null, 8));
            Assert.Equal(Word(language._scene1_7KeyDescription), hint);
            Assert.Equal(0, Time.timeScale);
            Assert.True(arrowAt(Character.textKeyGold.gameObject));
            ok();
            Assert.True(Engine.Until(() => panel != null, 8));
            Assert.Equal(Word(language._scene1_7Key2Description), hint);
            ok();
            Assert.True(Engine.Until(() => GameObject.Find("canvasFinish") != null, 20));
            NoErrors();
        }

        /// <summary>
        /// Each row gives the level, the preset blocks, the if to place, the inventory section that
        /// holds the command, and the command to put inside the if.
        /// </summary>
        [Theory]
        [InlineData("2_1", new[] { "walk" }, "obstacleif", "btnHareket", "jump")]
        [InlineData("2_3", new[] { "walk" }, "enemyif", "btnHareket", "magicAttack")]
        [InlineData("2_4", new[] { "walk", "turnRight" }, "itemif", "btnYon", "turnBack")]
        [InlineData("2_7", new[] { "walk" }, "boatif", "btnHareket", "getOnBoat")]
        public void ConditionLevelsGuideAnIfAndTheCommandInsideIt(string level, string[] preset, string condition, string section, string command)
        {
            Load(level);
            ok();
            // turnBack is locked in the inventory from the start, and the command's section stays
            // disabled until the if block is placed.
            Assert.False(draggable(Inventory(constants.turnBack)));
            Assert.Equal(preset, program);
            Assert.True(arrowAt(Find(constants.nameBtnSart)));
            Assert.False(interactable(section));
            Click(constants.nameBtnSart);
            tick();
            Assert.True(handShown);
            var ifBlock = Drop(Inventory(condition), Under(placed(preset.Length - 1)));
            tick();
            // The if block stays locked, and btnSart is disabled, until its command is dropped
            // inside.
            Assert.False(draggable(ifBlock));
            Assert.False(interactable(constants.nameBtnSart));
            Assert.True(arrowAt(Find(section)));
            Click(section);
            tick();
            Assert.True(handShown);
            Drop(Inventory(command), Inside(ifBlock));
            tick();
            Assert.False(handShown);
            Assert.True(draggable(ifBlock));
            Assert.All(Enumerable.Range(0, preset.Length), i => Assert.True(draggable(placed(i))));
            Assert.True(interactable(constants.nameBtnStart));
            // The finished program is the preset, then the if, with the command listed inside it.
            Assert.Equal(preset.Append(constants.tagCodeif).Append("  " + command), program);
            NoErrors();
        }

        [Fact]
        public void MagicLevelPointsAtTheBallCounterOnceABallIsTaken()
        {
            Load("2_3");
            ok();
            // Builds the guided program step by step, each step followed by a tick so the tutorial
            // moves on.
            Click(constants.nameBtnSart);
            tick();
            var ifBlock = Drop(Inventory(constants.tagEnemyif), Under(placed(0)));
            tick();
            Click(constants.nameBtnHareket);
            tick();
            Drop(Inventory(constants.magicAttack), Inside(ifBlock));
            tick();
            StartRun();
            Assert.True(Engine.Until(() => panel != null, 8));
            // When the ball is taken, the run pauses with the magic ball hint. After Ok the arrow
            // points at the ball counter, and 3.5 seconds later it is hidden again.
            Assert.Equal(Word(language._scene2_3MBDescription), hint);
            Assert.Equal(0, Time.timeScale);
            ok();
            Assert.True(arrowAt(Character.textMagicBall.gameObject));
            Engine.Seconds(3.5f);
            Assert.False(Find("arrow").GetComponent<Image>().enabled);
        }

        [Fact]
        public void LoopCountLevelUnlocksWhenTheCountIsThree()
        {
            Load("3_2");
            ok();
            // The tutorial places a walk and a loop with a right turn inside. The loop stays
            // locked after one click on its count button and unlocks after the second.
            Assert.Equal(new[] { constants.walk, constants.tagCodeLoop, "  " + constants.turnRight }, program);
            var loop = placed(1);
            Assert.True(arrowAt(loop.transform.Find(constants.nameTopObject).gameObject));
            Assert.False(draggable(loop));
            var count = loop.transform.Find("topObject/btnAdet").gameObject;
            Click(count);
            Assert.False(draggable(loop));
            Click(count);
            Assert.True(draggable(loop));
            Assert.True(interactable(constants.nameBtnStart));
            NoErrors();
        }

        [Fact]
        public void LoopLevelGuidesALoopItsBodyAndACountOfFive()
        {
            Load("3_4");
            ok();
            Assert.True(arrowAt(Find(constants.nameBtnDongu)));
            Click(constants.nameBtnDongu);
            tick();
            Assert.True(handShown);
            var loop = Drop(Inventory(constants.tagCodeLoop), Under(placed(0)));
            tick();
            Assert.False(draggable(loop));
            Assert.True(arrowAt(Find(constants.nameBtnYon)));
            Click(constants.nameBtnYon);
            tick();
            Drop(Inventory(constants.turnRight), Inside(loop));
            tick();
            // Once the right turn is inside the loop, the inventory's right turn is locked and the
            // arrow moves to the loop's count.
            Assert.False(draggable(Inventory(constants.turnRight)));
            Assert.True(arrowAt(loop.transform.Find(constants.nameTopObject).gameObject));
            var count = loop.transform.Find("topObject/btnAdet").gameObject;
            // Four clicks on the count button unlock the loop and the first block, and enable
            // start.
            for (int i = 0; i < 4; i++) Click(count);
            Assert.True(draggable(loop));
            Assert.True(draggable(placed(0)));
            Assert.True(interactable(constants.nameBtnStart));
            NoErrors();
        }

        [Fact]
        public void OldLoopTutorialPointsTheWayWithArrowsOnly()
        {
            // Registers a different builder for scene 3_4 before loading, so this test plays the
            // scene3_4eski form of the tutorial.
            Engine.RegisterScene("3_4", () => Example.Level.Build("3", "4", "scene3_4eski"));
            Load("3_4");
            Assert.Equal(Word(language._scene3_4Description), hint);
            ok();
            // This form places only a walk and guides with the arrow alone: first at btnDongu,
            // then the inventory loop, the placed loop and finally its count.
            Assert.Equal(new[] { constants.walk }, program);
            Assert.True(arrowAt(Find(constants.nameBtnDongu)));
            Click(constants.nameBtnDongu);
            tick();
            Assert.True(arrowAt(Inventory(constants.tagCodeLoop)));
            var loop = Drop(Inventory(constants.tagCodeLoop), Under(placed(0)));
            tick();
            Assert.True(arrowAt(loop));
            var first = Drop(Inventory(constants.walk), Inside(loop));
            Drop(Inventory(constants.turnLeft), Under(first));
            tick();
            Assert.True(arrowAt(loop.transform.Find(constants.nameTopObject).gameObject));
            // Four seconds after pointing at the count, the arrow is hidden.
            Engine.Seconds(4);
            Assert.False(Find("arrow").GetComponent<Image>().enabled);
            NoErrors();
        }
    }
}
