// Winning, failing, the field's keys, gates, magic, obstacles and boat, stop and
// edit again.
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs levels to their finish or failed screen and checks what each screen shows, saves and
    /// leads to. The base constructor gives every test a fresh PlayerPrefs folder, so saved stars
    /// start empty unless a test writes them.
    /// </summary>
    public class OutcomeTests : LevelPlay
    {
        /// <summary>
        /// Counts the three star objects that GameObject.Find can see. It finds only active
        /// objects, so the result runs from 0 to 3 and hidden stars are not counted.
        /// </summary>
        static int starsShown => new[] { "star1", "star2", "star3" }.Count(s => GameObject.Find(s) != null);

        [Fact]
        public void ReachingTheChestOpensItAndShowsTheStarsSavedUnderTheLevel()
        {
            Load("4_8");
            // Two walks are enough to reach the chest in level 4_8; the star test below adds turns
            // after these same two walks.
            Program(constants.walk, constants.walk);
            Assert.Equal("finish", RunToEnd());
            Assert.True(Character.chestAnimator.GetBool(constants.animationOpenChest));
            // Stars and texts are checked only after three seconds of play, which gives the finish
            // screen time to show them.
            Engine.Seconds(3);
            Assert.Equal(3, starsShown);
            Assert.Equal(Word(language._threeStarTitle), Text("title"));
            Assert.Equal(Word(language._threeStarDescription), Text("description"));
            // Stars are saved with the scene name as the key, here 3 for the shortest program.
            Assert.Equal(3, PlayerPrefs.GetInt("4_8"));
            // Restart hides the finish screen within half a second and leaves the built program
            // under the start block, so the same program can run again at once.
            Click("btnRestart");
            Engine.Seconds(0.5f);
            Assert.Null(GameObject.Find("canvasFinish"));
            Assert.Equal(constants.walk, CodeStart.transform.Find(constants.subD).GetChild(0).tag);
            Assert.Equal("finish", RunToEnd());
            // One frame lets the scene load take effect before activeScene is read.
            Click("btnCategories");
            Engine.Frame();
            Assert.Equal("Categories", Engine.activeScene);
            NoErrors();
        }

        [Theory]
        [InlineData(3, 2, "twostartitle")]
        [InlineData(4, 2, "twostartitle")]
        [InlineData(5, 1, "onestartitle")]
        public void StarsFollowTheBlockCountAndTheLevelsThresholds(int blocks, int stars, string title)
        {
            // A stored 3 is written first, so the final assertion shows that a poorer run
            // overwrites it rather than keeping the best score.
            PlayerPrefs.SetInt("4_8", 3);
            Load("4_8");
            // Builds two walks followed by blocks minus two left turns. With blocks at 5 that is
            // walk, walk and three turnLeft, which still finishes but earns one star; 3 or 4
            // blocks earn two.
            Program(Enumerable.Repeat(constants.walk, 2).Concat(Enumerable.Repeat(constants.turnLeft, blocks - 2)).ToArray());
            Assert.Equal("finish", RunToEnd());
            Engine.Seconds(3);
            Assert.Equal(stars, starsShown);
            Assert.Equal(Word(title), Text("title"));
            Assert.Equal(stars, PlayerPrefs.GetInt("4_8"));
        }

        [Fact]
        public void NextLoadsTheNextLevelAndAfterTheLastTheCategories()
        {
            Load("4_8");
            Program(constants.walk, constants.walk);
            RunToEnd();
            // Next from 4_8 loads 4_9 with no extra frame in between.
            Click("btnNext");
            Assert.Equal("4_9", Engine.activeScene);
            // From 4_10, Next leads to the Categories scene instead of another level.
            Load("4_10");
            Program(constants.walk, constants.walk);
            RunToEnd();
            Click("btnNext");
            Assert.Equal("Categories", Engine.activeScene);
            NoErrors();
        }

        /// <summary>
        /// Each row gives a level, the command tags to place in a straight line and the language
        /// key expected in the description. A single walk in 4_8 stops short of the chest that two
        /// walks reach.
        /// </summary>
        [Theory]
        [InlineData("4_8", new[] { "walk" }, "lineendfailedmessage")]
        [InlineData("4_8", new[] { "walk", "turnRight" }, "hitthewall")]
        [InlineData("4_3", new[] { "walk", "walk", "walk", "walk" }, "hittheenemy")]
        [InlineData("4_2", new[] { "walk", "walk", "walk" }, "hittheobstacle")]
        [InlineData("4_9", new[] { "walk", "walk" }, "nocastlekey")]
        [InlineData("2_8", new[] { "walk", "walk" }, "noportkey")]
        [InlineData("4_8", new[] { "getOnBoat" }, "_wrongommand")]
        public void EachFailureShowsItsOwnMessage(string level, string[] commands, string message)
        {
            Load(level);
            Program(commands);
            Assert.Equal("failed", RunToEnd());
            Assert.Equal(Word(message), Text("description"));
            // Whatever the cause, the title is the same keepTrying word.
            Assert.Equal(Word(language._keepTrying), Text("title"));
        }

        [Fact]
        public void FailedScreenRestartsTheLevelOrGoesToTheCategories()
        {
            Load("4_8");
            Program(constants.walk);
            RunToEnd();
            // Restart on the failed screen reloads the same scene and keeps the one-walk program,
            // shown by its first block still being a walk.
            Click("btnRestart");
            Engine.Seconds(0.5f);
            Assert.Equal("4_8", Engine.activeScene);
            Assert.Null(GameObject.Find("canvasFailed"));
            Assert.Equal(constants.walk, CodeStart.transform.Find(constants.subD).GetChild(0).tag);
            // The unchanged program fails again, which brings back the failed screen whose
            // categories button is clicked next.
            RunToEnd();
            Click("btnCategories");
            Engine.Frame();
            Assert.Equal("Categories", Engine.activeScene);
            NoErrors();
        }
    }

    /// <summary>
    /// Checks the level objects the character meets: keys and gates, magic balls and guards,
    /// obstacles and the boat.
    /// </summary>
    public class FieldTests : LevelPlay
    {
        /// <summary>
        /// Reads the counter text of a named element under the object tagged tagCanvas2, such as
        /// the gold key or magic ball count.
        /// </summary>
        static Text count(string ui) => GameObject.FindWithTag(constants.tagCanvas2).transform.Find(ui + "/count").GetComponent<Text>();

        [Fact]
        public void AKeyIsPickedUpAndACastleGateOpensWithIt()
        {
            Load("4_5");
            Program(constants.walk, constants.walk, constants.walk, constants.walk);
            StartRun();
            var key = GameObject.FindWithTag(constants.tagKeyGold);
            var gate = GameObject.Find("castleGate");
            // The left leaf's rotation is recorded before the gate moves, so a later difference
            // proves the gate opened.
            Quaternion closed = gate.transform.Find("leaves/left").rotation;
            // Waiting until komutSirasi is 2, with a ten-second limit, lets the character pass the
            // key. By then the counter reads 1 and the key object is deactivated.
            Assert.True(Engine.Until(() => Character.komutSirasi == 2, 10));
            Assert.Equal("1", count(constants.nameKeyGoldUI).text);
            Assert.False(key.activeSelf);
            // hadKeyGolds empties when the key is spent at the gate, and the counter drops back to
            // 0.
            Assert.True(Engine.Until(() => Character.hadKeyGolds.Count == 0, 5));
            Assert.Equal("0", count(constants.nameKeyGoldUI).text);
            // Two and a half seconds lets the leaves turn before the rotation is compared.
            Engine.Seconds(2.5f);
            Assert.NotEqual(closed, gate.transform.Find("leaves/left").rotation);
            Assert.True(Engine.Until(() => GameObject.Find("canvasFinish") != null, 20));
            NoErrors();
        }

        [Fact]
        public void APortGateOpensWithAKey()
        {
            Load("4_6");
            Program(constants.walk, constants.walk, constants.walk, constants.walk);
            StartRun();
            var door = GameObject.Find(constants.namePortDoor).GetComponent<Animator>();
            // The port door counts as open once its animator reaches the open-gate state on layer
            // 0.
            Assert.True(Engine.Until(() => door.GetCurrentAnimatorStateInfo(0).IsName(constants.animationOpenGate), 10));
            Assert.Equal("0", count(constants.nameKeyGoldUI).text);
            Assert.True(Engine.Until(() => GameObject.Find("canvasFinish") != null, 20));
            NoErrors();
        }

        [Fact]
        public void UseMagicThrowsTheBallThatKnocksOutTheGuard()
        {
            Load("4_3");
            // Program returns the placed blocks in order, so index 2 is the enemy if block. The
            // magic attack goes inside it, and three walks are then dropped at the end of the
            // program.
            var walks = Program(constants.walk, constants.walk, constants.tagEnemyif);
            Drop(Inventory(constants.magicAttack), Inside(walks[2]));
            for (int i = 0; i < 3; i++) DropAtEnd(Inventory(constants.walk));
            StartRun();
            var enemy = GameObject.FindWithTag(constants.tagEnemy);
            // By komutSirasi 2 the ball has been picked up and the counter reads 1.
            Assert.True(Engine.Until(() => Character.komutSirasi == 2, 10));
            Assert.Equal("1", count(constants.nameMagicBallUI).text);
            // A disabled BoxCollider is the first sign that the guard is hit; one more frame lets
            // its animator enter the dead state.
            Assert.True(Engine.Until(() => !enemy.GetComponent<BoxCollider>().enabled, 10));
            Engine.Frame();
            Assert.True(enemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(constants.animationDead));
            Assert.True(Engine.Until(() => GameObject.Find("canvasFinish") != null, 20));
            Assert.Equal("0", count(constants.nameMagicBallUI).text);
            // Assert.True with == is used because a destroyed Unity object compares equal to null
            // through Unity's overloaded operator, although the reference itself is not null.
            Assert.True(enemy == null);
            NoErrors();
        }

        [Fact]
        public void UseMagicBeforeTheGuardsAreaKnocksOutTheGuardItHits()
        {
            Load("4_3");
            // Here the magic attack is a plain block after one walk, with no enemy if around it,
            // and it still knocks out the guard.
            Program(constants.walk, constants.magicAttack);
            var enemy = GameObject.FindWithTag(constants.tagEnemy);
            StartRun();
            Assert.True(Engine.Until(() => !enemy.GetComponent<BoxCollider>().enabled, 10));
            Engine.Frame();
            Assert.True(enemy.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(constants.animationDead));
            NoErrors();
        }

        [Fact]
        public void UseMagicWithoutABallShowsTheCharacterHasNone()
        {
            // Level 4_8 offers no ball, so the character plays the noMagicBall animation and no
            // thrown ball object appears.
            Load("4_8");
            Program(constants.walk, constants.magicAttack);
            StartRun();
            var animator = Character.GetComponent<Animator>();
            Assert.True(Engine.Until(() => animator.GetCurrentAnimatorStateInfo(0).IsName(constants.noMagicBall), 10));
            Assert.Null(GameObject.FindWithTag(constants.tagMagicBallGo));
        }

        [Fact]
        public void JumpInsideItsIfClearsTheObstacle()
        {
            Load("4_2");
            var placed = Program(constants.walk, constants.tagObstacleif);
            Drop(Inventory(constants.jump), Inside(placed[1]));
            DropAtEnd(Inventory(constants.walk));
            Assert.Equal("finish", RunToEnd());
            // Jumping clears the obstacle without disabling its collider, unlike the guard, whose
            // collider is turned off.
            Assert.True(GameObject.FindWithTag(constants.tagObstacle).GetComponent<BoxCollider>().enabled);
            NoErrors();
        }

        [Fact]
        public void TheBoatCarriesTheCharacterAcrossTheRiver()
        {
            Load("4_4");
            var placed = Program(constants.walk, constants.tagBoatif);
            Drop(Inventory(constants.getOnBoat), Inside(placed[1]));
            DropAtEnd(Inventory(constants.walk));
            StartRun();
            var boat = GameObject.Find("boat").GetComponent<boatMovement>();
            // While moveBoat is true, the character is parented to the boat and the river sound
            // plays.
            Assert.True(Engine.Until(() => boat.moveBoat, 10));
            Assert.Same(boat.transform, Character.transform.parent);
            Assert.True(boat.riverAs.isPlaying);
            Assert.True(Engine.Until(() => !boat.moveBoat, 10));
            // The boat stops exactly at farShore's position, and the character is unparented.
            Assert.Equal(GameObject.Find("farShore").transform.position, boat.transform.position);
            Assert.Null(Character.transform.parent);
            // The sound counts as stopped whether riverAs is missing or simply not playing.
            Assert.False(boat.riverAs != null && boat.riverAs.isPlaying);
            Assert.True(Engine.Until(() => GameObject.Find("canvasFinish") != null, 20));
            NoErrors();
        }
    }

    public class StopTests : LevelPlay
    {
        [Fact]
        public void StopReloadsTheLevelWithTheProgramInPlace()
        {
            Load("4_8");
            var walk = Program(constants.walk)[0];
            StartRun();
            // After 1.5 seconds the run has started, so Stop interrupts it midway.
            Engine.Seconds(1.5f);
            Assert.True(Character.started);
            Click("btnStop");
            Engine.Seconds(0.5f);
            Assert.Equal("4_8", Engine.activeScene);
            Assert.False(Character.started);
            // The very same block object sits under the start block after the reload, not a copy.
            // The checks that follow show no leftover canvases and exactly one start block.
            Assert.Same(walk, CodeStart.transform.Find(constants.subD).GetChild(0).gameObject);
            Assert.NotNull(Find(constants.nameInventoryPanel));
            Assert.Null(GameObject.Find(constants.nameDontDestroyCanvas));
            Assert.Null(GameObject.FindWithTag(constants.tagCanvasTutorial));
            Assert.Single(GameObject.FindGameObjectsWithTag(constants.tagCodeStart));

            // Adding a second walk completes the kept program, so the level can still be finished
            // after a stop.
            DropAtEnd(Inventory(constants.walk));
            Assert.Equal("finish", RunToEnd());
            Click("btnNext");
            Engine.Frame();
            Assert.Equal("4_9", Engine.activeScene);
            // The program does not carry into the next level: its start block holds no blocks.
            Assert.Equal(0, CodeStart.transform.Find(constants.subD).childCount);
            NoErrors();
        }
    }

    public class ViewTests : LevelPlay
    {
        [Fact]
        public void SpeedSliderSetsTheGameSpeedWithinItsBounds()
        {
            Load("4_8");
            var speed = Find("speedSlider").GetComponent<Slider>();
            // The slider maps 0 to 1 linearly onto a time scale of 0.85 to 1.35, so 0.5 gives 0.85
            // + 0.5 × 0.5 = 1.1. Each value is compared to three decimals.
            speed.value = 0;
            Assert.Equal(0.85f, Time.timeScale, 3);
            speed.value = 1;
            Assert.Equal(1.35f, Time.timeScale, 3);
            speed.value = 0.5f;
            Assert.Equal(1.1f, Time.timeScale, 3);
        }

        [Fact]
        public void MinimizeHidesThePanelsForTouchesOnTheFieldAndMaximizeBringsThemBack()
        {
            Load("4_8");
            Program(constants.walk);
            var target = Find(constants.nameTargetPanel);
            Vector3 place = target.transform.localPosition;
            var camera = Find("Main Camera");
            // Minimize hides the inventory, the object named 0, the start and stop buttons and the
            // slider. It also makes the target panel transparent, shifts it 675 to the left and
            // turns on TouchCamera.
            Click("btnMinimize");
            Assert.Null(GameObject.Find(constants.nameInventoryPanel));
            Assert.Null(GameObject.Find("0"));
            Assert.Null(GameObject.Find(constants.nameBtnStart));
            Assert.Null(GameObject.Find("btnStop"));
            Assert.Null(GameObject.FindWithTag(constants.tagSlider));
            Assert.Equal(0, target.GetComponent<Image>().color.a);
            Assert.Equal(place.x - 675, target.transform.localPosition.x);
            Assert.True(camera.GetComponent<TouchCamera>().enabled);

            Vector3 before = camera.transform.position;
            // A one-finger move of (100, 50) pixels moves the camera by (-2, 0, -1). The move is
            // opposite to the drag, one unit per 50 pixels, and screen y moves world z.
            Engine.Touches(new Touch { phase = TouchPhase.Moved, position = new Vector2(600, 300), deltaPosition = new Vector2(100, 50) });
            Engine.Frame();
            Assert.Equal(before - new Vector3(2, 0, 1), camera.transform.position);
            // Two fingers moving apart by 50 pixels each set the field of view to 50.
            Engine.Touches(new Touch { position = new Vector2(500, 300), deltaPosition = new Vector2(-50, 0) },
                new Touch { position = new Vector2(700, 300), deltaPosition = new Vector2(50, 0) });
            Engine.Frame();
            Assert.Equal(50, camera.GetComponent<Camera>().fieldOfView, 3);
            // Clearing the touches stops later frames from moving the camera again.
            Engine.Touches();

            // Maximize brings the panels back, hides its own button, restores the target panel's
            // place and opacity, and turns TouchCamera off.
            Click("btnMaximize");
            Assert.NotNull(GameObject.Find(constants.nameInventoryPanel));
            Assert.NotNull(GameObject.Find("0"));
            Assert.NotNull(GameObject.Find(constants.nameBtnStart));
            Assert.Null(GameObject.Find("btnMaximize"));
            Assert.Equal(place, target.transform.localPosition);
            Assert.Equal(1, target.GetComponent<Image>().color.a);
            Assert.False(camera.GetComponent<TouchCamera>().enabled);
            NoErrors();
        }

        [Fact]
        public void TheFollowCameraKeepsBehindTheCharacterAndTurnsWithIt()
        {
            Load("2_9");
            Program(constants.walk, constants.turnBack);
            var cam = Find("followerCam").transform;
            // The camera's offset to the character is taken before the run starts.
            Vector3 offset = cam.position - Character.transform.position;
            StartRun();
            Assert.True(Engine.Until(() => Character.komutSirasi == 1, 10));
            Engine.Seconds(0.5f);
            // After the walk, the camera keeps exactly the starting offset.
            Assert.Equal(offset, cam.position - Character.transform.position);
            Assert.True(Engine.Until(() => Character.komutSirasi == 2, 10));
            Engine.Seconds(0.5f);
            // Half a second into the turn, followerCam.rotating reads 3 and the camera has swung
            // sideways to between 3.5 and 4.5 units away on x.
            Assert.Equal(3, followerCam.rotating);
            Assert.InRange(Mathf.Abs(cam.position.x - Character.transform.position.x), 3.5f, 4.5f);
            Assert.True(Engine.Until(() => followerCam.rotating == 0, 5));
            Engine.Frame();
            // Once rotating is 0, the camera sits on the character's other side. Only the z of the
            // offset changes sign, so 6 units behind along -z becomes 6 units along +z.
            Assert.Equal(new Vector3(offset.x, offset.y, -offset.z), cam.position - Character.transform.position);
        }
    }
}
