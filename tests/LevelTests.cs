// The coding screen, building a program, running it, winning, failing, the field's
// objects, stop and edit again, speed and field view.
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A level is expected to be won by a program made only of two walks.
    /// </summary>
    public class LevelTests : LevelPlay
    {
        [Fact]
        public void AProgramOfWalksReachesTheChest()
        {
            Load("4_8");
            Program(constants.walk, constants.walk);
            // RunToEnd's result is compared with "finish", the outcome expected once the chest is
            // reached.
            Assert.Equal("finish", RunToEnd());
            NoErrors();
        }
    }
}

namespace Tests
{
    public class BuildingTests : LevelPlay
    {
        [Fact]
        public void CodingScreenShowsItsLabelsScrollsToEachTabAndCyclesTheLoopCount()
        {
            Load("4_8");
            // Each label is compared with language's word for the current language, not with a
            // literal, so the checks hold in either language.
            Assert.Equal(Word(language._walk), Inventory(constants.walk).GetComponentInChildren<Text>().text);
            Assert.Equal(Word(language._start), CodeStart.GetComponentInChildren<Text>().text);
            Assert.Equal(Word(language._movement), Text(constants.nameBtnHareket));
            Assert.Equal(Word(language._enemyFront), Inventory(constants.tagEnemyif).transform.Find("topObject/condition").GetComponent<Text>().text);
            Assert.Equal(Word(language._repeat), Inventory(constants.tagCodeLoop).transform.Find("topObject/label").GetComponent<Text>().text);

            var inventory = Find(constants.nameScrollInventory).GetComponent<ScrollRect>();
            // Each tab button scrolls the inventory to its own fixed position: 0.51, 0.735, 0.865,
            // and 1 for the top tab. The floats are compared exactly.
            Click(constants.nameBtnDongu);
            Assert.Equal(0.51f, inventory.verticalNormalizedPosition);
            Click(constants.nameBtnSart);
            Assert.Equal(0.735f, inventory.verticalNormalizedPosition);
            Click(constants.nameBtnYon);
            Assert.Equal(0.865f, inventory.verticalNormalizedPosition);
            Click(constants.nameBtnHareket);
            Assert.Equal(1f, inventory.verticalNormalizedPosition);
            // Holding the down arrow for one second from the top (1) must leave the scroll between
            // 0.65 and 0.75, about 0.3 per second. The button is released only after the check.
            Engine.Press(Find("btnDown"));
            Engine.Seconds(1);
            Assert.InRange(inventory.verticalNormalizedPosition, 0.65f, 0.75f);
            Engine.Release(Find("btnDown"));

            var count = Inventory(constants.tagCodeLoop).transform.Find("topObject/btnAdet").gameObject;
            var label = count.GetComponentInChildren<Text>();
            // The count starts at 1. Clicks 1 to 8 show "2" to "9", and the ninth click wraps back
            // to "1".
            for (int i = 2; i <= 9; i++)
            {
                Click(count);
                Assert.Equal(i.ToString(), label.text);
            }
            Click(count);
            Assert.Equal("1", label.text);
            // When the label holds text that is not a number, the next click resets it to "1".
            label.text = "x";
            Click(count);
            Assert.Equal("1", label.text);
            NoErrors();
        }

        [Fact]
        public void DroppedBlocksJoinAtTheEndUnderTheBlockTheyTouchOrInsideALoopOrIf()
        {
            Load("4_8");
            var walkInInventory = Inventory(constants.walk);
            Vector3 inventoryPlace = walkInInventory.transform.position;
            // Dropping from the inventory makes a new block. The inventory block stays where it
            // was, and it is still the one Inventory returns.
            var walk = DropAtEnd(walkInInventory);
            // The first block hangs under the start block's subD child, and each later block hangs
            // under the subD child of the block above it.
            Assert.Same(CodeStart.transform.Find(constants.subD), walk.transform.parent);
            Assert.Equal(inventoryPlace, walkInInventory.transform.position);
            Assert.Same(walkInInventory, Inventory(constants.walk));

            var loop = DropAtEnd(Inventory(constants.tagCodeLoop));
            Assert.Same(walk.transform.Find(constants.subD), loop.transform.parent);
            // The empty loop is 40 high. With the turn inside and the jump under the turn, it
            // grows to 80.
            Assert.Equal(40, loop.GetComponent<RectTransform>().sizeDelta.y);
            var turn = Drop(Inventory(constants.turnRight), Inside(loop));
            Assert.Same(loop.transform.Find(constants.insideD), turn.transform.parent);
            // A block dropped under a block that is inside the loop chains to that block's subD,
            // not directly to the loop's insideD.
            var jump = Drop(Inventory(constants.jump), Under(turn));
            Assert.Same(turn.transform.Find(constants.subD), jump.transform.parent);
            Assert.Equal(80, loop.GetComponent<RectTransform>().sizeDelta.y);

            // After(loop) puts the condition under the loop's subD, so it follows the loop instead
            // of going inside it.
            var condition = Drop(Inventory(constants.tagItemif), After(loop));
            Assert.Same(loop.transform.Find(constants.subD), condition.transform.parent);
            var run = Drop(Inventory(constants.run), Inside(condition));
            Assert.Same(condition.transform.Find(constants.insideD), run.transform.parent);
            // DropAtEnd goes to the end of the top-level chain, the condition's subD, not into the
            // condition's insideD.
            var last = DropAtEnd(Inventory(constants.turnLeft));
            Assert.Same(condition.transform.Find(constants.subD), last.transform.parent);
            NoErrors();
        }

        [Fact]
        public void ALongProgramScrollsDownToItsEndAndThenLetsThePlayerScrollBack()
        {
            Load("4_8");
            var scroll = Find(constants.nameScrollTarget).GetComponent<ScrollRect>();
            // Fourteen walks make the program taller than its view, and the view must reach the
            // bottom (0) within the limit of 20.
            for (int i = 0; i < 14; i++) DropAtEnd(Inventory(constants.walk));
            Assert.True(Engine.Until(() => scroll.verticalNormalizedPosition == 0, 20));
            Engine.Seconds(0.5f);
            // Once the player scrolls back to the top, the position must still be 1 a second
            // later, so the view no longer pulls back to the end.
            scroll.verticalNormalizedPosition = 1;
            Engine.Seconds(1);
            Assert.Equal(1, scroll.verticalNormalizedPosition);
            NoErrors();
        }

        [Fact]
        public void BlocksDroppedOutsideTheProgramAreThrownAwayOrGoBack()
        {
            Load("4_8");
            var walk = DropAtEnd(Inventory(constants.walk));
            var loop = DropAtEnd(Inventory(constants.tagCodeLoop));
            var turn = Drop(Inventory(constants.turnRight), Inside(loop));
            var jump = Drop(Inventory(constants.jump), Under(turn));

            // Drag returns true when the drag was carried out. The point (1100, 400) lies outside
            // the program area.
            Assert.True(Engine.Drag(turn, new Vector2(1100, 400)));
            Engine.Frame();
            // Dropping the turn outside also throws away the jump chained under it. The loop is
            // left empty, goes back to a height of 40, and the trash sound plays.
            Assert.Null(GameObject.Find(turn.name));
            Assert.Null(GameObject.Find(jump.name));
            Assert.Equal(0, loop.transform.Find(constants.insideD).childCount);
            Assert.Equal(40, loop.GetComponent<RectTransform>().sizeDelta.y);
            Assert.Contains(GameObject.FindGameObjectsWithTag("sounds"), s => s.GetComponent<AudioSource>().clip.name == sounds._trash);

            // An inventory block dropped outside the program goes back to its place, and the count
            // in constants.name is unchanged.
            var run = Inventory(constants.run);
            Vector3 home = run.transform.localPosition;
            int blocks = constants.name;
            Assert.True(Engine.Drag(run, new Vector2(1100, 400)));
            Engine.Frame();
            Assert.Equal(home, run.transform.localPosition);
            Assert.Equal(blocks, constants.name);

            Assert.Same(walk.transform.Find(constants.subD), loop.transform.parent);
            NoErrors();
        }
    }

    public class RunningTests : LevelPlay
    {
        /// <summary>
        /// The count starts at 1, so count - 1 clicks are needed. For example, count 3 takes two
        /// clicks: 1 to 2, then 2 to 3.
        /// </summary>
        static void setCount(GameObject loop, int count)
        {
            var button = loop.transform.Find("topObject/btnAdet").gameObject;
            for (int i = 1; i < count; i++) Click(button);
        }

        [Fact]
        public void StartExpandsTheProgramHidesThePanelsAndRunsEachBlockHighlighted()
        {
            Load("2_9");
            var walk = DropAtEnd(Inventory(constants.walk));
            var loop = DropAtEnd(Inventory(constants.tagCodeLoop));
            setCount(loop, 3);
            Drop(Inventory(constants.turnBack), Inside(loop));
            var condition = DropAtEnd(Inventory(constants.tagItemif));
            Drop(Inventory(constants.run), Inside(condition));
            DropAtEnd(Inventory(constants.walk));
            StartRun();

            // The run list repeats the turnBack three times and puts the condition's run in line.
            // nesneSayisi is 6 because six blocks were dropped: walk, loop, turnBack, condition,
            // run and walk.
            Assert.Equal(new[] { constants.walk, constants.turnBack, constants.turnBack, constants.turnBack, constants.run, constants.walk }, RunList());
            Assert.Equal(6, Find(constants.nameClickButton).GetComponent<clickButton>().nesneSayisi);
            // While running, the inventory and menu panels are gone, a stop button exists, and the
            // follower camera replaces the main camera.
            Assert.Null(GameObject.Find(constants.nameInventoryPanel));
            Assert.Null(GameObject.FindWithTag(constants.tagMenuPanel));
            Assert.NotNull(GameObject.FindWithTag(constants.tagBtnStop));
            Assert.True(GameObject.FindWithTag(constants.tagFollowerCam).GetComponent<Camera>().enabled);
            Assert.True(GameObject.FindWithTag(constants.tagFollowerCam).GetComponent<followerCam>().enabled);
            Assert.False(GameObject.FindWithTag(constants.tagMainCam).GetComponent<Camera>().enabled);

            var passes = loop.transform.Find("bottomObject/loopCurrentNumber").GetComponent<Text>();
            // After 1.1 seconds the walk is the active command, highlighted green, with
            // komutSirasi at 1. After another 1.1 seconds it is white again and the loop shows
            // pass "1".
            Engine.Seconds(1.1f);
            Assert.Same(walk, Character.aktifKomut);
            Assert.Equal(new Color(0, 255, 0, 100), walk.GetComponent<Image>().color);
            Assert.Equal(1, Character.komutSirasi);
            Engine.Seconds(1.1f);
            Assert.Equal("1", passes.text);
            Assert.Equal(new Color(255, 255, 255), walk.GetComponent<Image>().color);
            // The pass counter follows komutSirasi: "2" when it reaches 3, and "3" when it reaches
            // 4.
            Assert.True(Engine.Until(() => Character.komutSirasi == 3, 5));
            Assert.Equal("2", passes.text);
            Assert.True(Engine.Until(() => Character.komutSirasi == 4, 5));
            Assert.Equal("3", passes.text);
            NoErrors();
        }

        [Fact]
        public void NestedLoopsAndIfsExpandInOrderAndCountOnce()
        {
            Load("4_8");
            var outer = DropAtEnd(Inventory(constants.tagCodeLoop));
            setCount(outer, 2);
            var walk = Drop(Inventory(constants.walk), Inside(outer));
            var condition = Drop(Inventory(constants.tagEnemyif), Under(walk));
            Drop(Inventory(constants.magicAttack), Inside(condition));
            var inner = Drop(Inventory(constants.tagCodeLoop), After(condition));
            setCount(inner, 2);
            Drop(Inventory(constants.turnLeft), Inside(inner));
            DropAtEnd(Inventory(constants.jump));
            StartRun();

            string[] pass = { constants.walk, constants.magicAttack, constants.turnLeft, constants.turnLeft };
            // Each of the two outer passes expands to walk, magicAttack and two turnLefts, and the
            // jump follows, nine entries in all. nesneSayisi is 7 because seven blocks were
            // dropped: outer, walk, condition, magicAttack, inner, turnLeft and jump.
            Assert.Equal(pass.Concat(pass).Append(constants.jump), RunList());
            Assert.Equal(7, Find(constants.nameClickButton).GetComponent<clickButton>().nesneSayisi);
            var list = clickButton.siraliListe;
            // The walk is the first step of the outer loop, and the magicAttack is linked to its
            // condition but is not first in a loop. The first turnLeft is first in the inner loop.
            // The final jump, at index 8, has no loop.
            Assert.Same(outer, list[0].loopParent);
            Assert.True(list[0].isFirstinaLoop);
            Assert.Same(condition, list[1].ifParent);
            Assert.False(list[1].isFirstinaLoop);
            Assert.Same(inner, list[2].loopParent);
            Assert.True(list[2].isFirstinaLoop);
            Assert.Null(list[8].loopParent);
            NoErrors();
        }

        /// <summary>
        /// The character starts facing +z. A right turn faces +x, a left turn -x, one turnBack -z,
        /// and two turnBacks +z again.
        /// </summary>
        [Theory]
        [InlineData(new[] { "turnRight" }, 1, 0, 0)]
        [InlineData(new[] { "turnLeft" }, -1, 0, 0)]
        [InlineData(new[] { "turnBack" }, 0, 0, -1)]
        [InlineData(new[] { "turnBack", "turnBack" }, 0, 0, 1)]
        public void TurnsChangeTheCharactersDirection(string[] turns, float x, float y, float z)
        {
            Load("2_9");
            // A walk is put before the turns, and the wait below lasts until komutSirasi has
            // passed all the turns and the walk animation is playing.
            Program(turns.Prepend(constants.walk).ToArray());
            StartRun();
            var animator = Character.GetComponent<Animator>();
            Assert.True(Engine.Until(() => Character.komutSirasi == turns.Length + 1 && animator.GetCurrentAnimatorStateInfo(0).IsName(constants.walk), 10));
            Assert.Equal(new Vector3(x, y, z), Character.direction);
            // The stored direction and the rotation applied to the transform must agree.
            Assert.Equal(new Vector3(x, y, z), Character.transform.rotation * Vector3.forward);
        }

        [Fact]
        public void WalkRunAndJumpMoveTheCharacterForward()
        {
            Load("2_9");
            Program(constants.run, constants.jump, constants.turnBack);
            StartRun();
            Assert.True(Engine.Until(() => Character.komutSirasi == 2, 10));
            // After the run, z is about 2. After the jump it is about 7, so the jump covers about
            // 5 along z and rises to a height of about 2.
            Assert.InRange(Character.transform.position.z, 1.9f, 2.1f);
            Assert.True(Engine.Until(() => Character.komutSirasi == 3, 10));
            Assert.InRange(Character.transform.position.z, 6.9f, 7.1f);
            Assert.InRange(Character.transform.position.y, 1.9f, 2.1f);
        }
    }
}
