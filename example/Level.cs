// The host's part: a level scene "<category>_<n>". The coding screen, the run's buttons and
// counters, the finish and failed screens, the tutorial canvas (with the level's tutorial script
// where one exists), the cameras, and a field of a few boxes: the character, the chest, fences and
// the level's keys, gates, guards, obstacles or boat. Field colliders are tall, so a character
// still meets them after a jump.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>Stands in for the castle gate's opening animation clip, which sets gates.openGate.</summary>
    public class GateOpening : StateMachineBehaviour
    {
        /// <summary>
        /// Sets gates.openGate on the animator's own object whenever the state this behaviour sits
        /// on is entered. place attaches it only to the gate's animationOpenGate state.
        /// </summary>
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
            => animator.GetComponent<gates>().openGate = true;
    }

    public static class Level
    {
        /// <summary>
        /// Each level's field along the path (z, in walks): items, the chest, and the star thresholds
        /// (three stars at or under the first block count, two at or under the second).
        /// </summary>
        public static readonly Dictionary<string, string> Fields = new Dictionary<string, string>
        {
            ["1_1"] = "chest 1.5; stars 1 2",
            ["1_7"] = "key 1; gate 2.5; chest 4.5; stars 4 6",
            ["2_1"] = "obstacle 2.3; chest 5.5; stars 4 6",
            ["2_3"] = "ball 0.9; enemy 3.5; chest 5; stars 6 8",
            ["2_7"] = "boat 1.8; chest 6; stars 4 6",
            ["2_8"] = "port 1.5; chest 3.5; stars 3 5",
            ["2_9"] = "chest 9.5; stars 8 10",
            ["4_2"] = "obstacle 2.3; chest 5.5; stars 4 6",
            ["4_3"] = "ball 0.9; enemy 3.5; chest 5; stars 6 8",
            ["4_4"] = "boat 1.8; chest 6; stars 4 6",
            ["4_5"] = "key 1; gate 2.5; chest 4.5; stars 4 6",
            ["4_6"] = "key 1; port 2.5; chest 4.5; stars 4 6",
            ["4_7"] = "turn 1.2; chest 2.5; stars 2 4",
            ["4_9"] = "gate 1.5; chest 3.5; stars 3 5",
        };
        /// <summary>
        /// This field is used for any scene name missing from Fields: a chest at z 2.5, three stars
        /// at 2 or fewer blocks and two stars at 4 or fewer.
        /// </summary>
        public const string DefaultField = "chest 2.5; stars 2 4";

        /// <summary>The condition each guided tutorial drags into the program.</summary>
        static readonly Dictionary<string, string> tutorialIf = new Dictionary<string, string>
        {
            ["2_1"] = constants.tagObstacleif, ["2_3"] = constants.tagEnemyif, ["2_4"] = constants.tagItemif, ["2_7"] = constants.tagBoatif,
        };

        /// <summary>
        /// The order of this list sets each block's place in the inventory: index i goes to y 330 -
        /// 50i, so the eight blocks run from 330 down to -20.
        /// </summary>
        static readonly string[] plainBlocks = { constants.walk, constants.run, constants.jump, constants.magicAttack, constants.getOnBoat, constants.turnLeft, constants.turnRight, constants.turnBack };
        /// <summary>
        /// The order of this list must match the conditionTexts indexes used for the mud fields: 0
        /// item, 1 enemy, 2 obstacle, 3 boat.
        /// </summary>
        static readonly string[] conditions = { constants.tagItemif, constants.tagEnemyif, constants.tagObstacleif, constants.tagBoatif };

        /// <summary>
        /// InvariantCulture makes "2.5" parse with a dot as the decimal mark, whatever the device's
        /// locale.
        /// </summary>
        static float f(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// The default tutorial type name is "scene" + cat + "_" + number, for example "scene2_1"
        /// for category 2, level 1.
        /// </summary>
        public static void Build(string cat, string number) => Build(cat, number, "scene" + cat + "_" + number);

        public static void Build(string cat, string number, string tutorialScript)
        {
            // This name is the key into Fields and tutorialIf.
            string name = constants.getSceneName(cat, number);
            var click = Ui.Obj(constants.nameClickButton).AddComponent<clickButton>();
            Ui.Obj("purchaser").AddComponent<Purchaser>();

            // Three cameras are made. The main camera starts with TouchCamera disabled, the
            // follower camera and its followerCam start disabled, and the left-up camera stays on.
            var mainCam = Ui.Obj("Main Camera", null, constants.tagMainCam, new Vector3(0, 8, -6));
            mainCam.AddComponent<Camera>();
            mainCam.AddComponent<TouchCamera>().enabled = false;
            var followCam = Ui.Obj("followerCam", null, constants.tagFollowerCam, new Vector3(0, 3, -4));
            followCam.AddComponent<Camera>().enabled = false;
            followCam.AddComponent<followerCam>().enabled = false;
            Ui.Obj("leftUpCam", null, constants.tagLeftUpCam, new Vector3(-6, 10, -6)).AddComponent<Camera>();

            var character = Ui.Obj("character", null, constants.tagCharacter);
            // The collider's centre is raised 0.5, so its 1-high box spans from the feet to height
            // 1.
            var body = character.AddComponent<BoxCollider>();
            body.center = new Vector3(0, 0.5f, 0);
            body.size = new Vector3(0.8f, 1, 0.8f);
            character.AddComponent<Rigidbody>();
            var animator = character.AddComponent<Animator>();
            // A single animationBehaviour instance is shared by all nine movement states.
            var moves = ScriptableObject.CreateInstance<animationBehaviour>();
            foreach (string state in new[] { constants.walk, constants.run, constants.jump, constants.flipJump, constants.turnLeft, constants.turnRight, constants.turnBack, constants.magicAttack, constants.noMagicBall })
                animator.AddStateBehaviour(state, moves);
            Ui.Obj(constants.nameMagicBallPoint, character.transform, null, new Vector3(0, 1, 0));
            var movement = character.AddComponent<characterMovement>();

            // The side walls at x ±1.3 run 20 long around z 9, so from -1 to 19. The cross wall at
            // z -1 closes the start end. Together they leave a corridor about 2.4 wide.
            fence(new Vector3(-1.3f, 0, 9), new Vector3(0.2f, 10, 20));
            fence(new Vector3(1.3f, 0, 9), new Vector3(0.2f, 10, 20));
            fence(new Vector3(0, 0, -1), new Vector3(2.4f, 10, 0.2f));
            // These defaults match DefaultField. They stay in effect when a field string has no
            // "stars" entry.
            int three = 2, two = 4;
            // Entries are split on ';', trimmed and split on single spaces. For "key 1; gate 2.5;
            // chest 4.5; stars 4 6" this places a key at z 1, a gate at 2.5 and a chest at 4.5,
            // then sets three = 4 and two = 6. place throws on an unknown kind.
            foreach (string item in (Fields.TryGetValue(name, out var field) ? field : DefaultField).Split(';'))
            {
                string[] p = item.Trim().Split(' ');
                if (p[0] == "stars") { three = int.Parse(p[1]); two = int.Parse(p[2]); }
                else place(p[0], f(p[1]), movement);
            }

            var s = Coding.Panels();
            var mud = s.mudCanvas.AddComponent<mudCanvas>();
            mud.textStart = s.startLabel;
            var inventory = new Dictionary<string, GameObject>();
            var labels = new Dictionary<string, Text>();
            // inventory and labels are keyed by block tag. Later the mud fields and the tutorial
            // links read from them by that tag.
            for (int i = 0; i < plainBlocks.Length; i++)
            {
                inventory[plainBlocks[i]] = Coding.Block(plainBlocks[i], s.inventory.transform, 0, 330 - 50 * i, out var label);
                labels[plainBlocks[i]] = label;
            }
            var conditionTexts = new List<Text[]>();
            for (int i = 0; i < conditions.Length; i++)
            {
                // The four if containers sit at y -180, -300, -420 and -540, 120 apart
                // (ContainerHeight plus 20). The loop follows at -660.
                inventory[conditions[i]] = Coding.Container(constants.tagCodeif, conditions[i], s.inventory.transform, 0, -180 - 120 * i, out var texts);
                conditionTexts.Add(texts);
            }
            inventory[constants.tagCodeLoop] = Coding.Container(constants.tagCodeLoop, null, s.inventory.transform, 0, -660, out var loopTexts);
            // The loop's count button is wired the same way as in the dance scene.
            inventory[constants.tagCodeLoop].transform.Find(constants.nameTopObject + "/" + constants.nameBtnAdet).GetComponent<Button>().onClick.AddListener(s.codeButtons.adetArttir);
            mud.textWalk = labels[constants.walk];
            mud.textRun = labels[constants.run];
            mud.textJump = labels[constants.jump];
            mud.textUseMagic = labels[constants.magicAttack];
            mud.textGetontheBoat = labels[constants.getOnBoat];
            mud.textTurnLeft = labels[constants.turnLeft];
            mud.textTurnRight = labels[constants.turnRight];
            mud.textTurnBack = labels[constants.turnBack];
            // Each Text[] from Container is ordered "if", condition, "then". Row i matches
            // conditions[i].
            mud.if1 = conditionTexts[0][0]; mud.objectReceived = conditionTexts[0][1]; mud.then1 = conditionTexts[0][2];
            mud.if2 = conditionTexts[1][0]; mud.enemyinFront = conditionTexts[1][1]; mud.then2 = conditionTexts[1][2];
            mud.if3 = conditionTexts[2][0]; mud.obstacleinFront = conditionTexts[2][1]; mud.then3 = conditionTexts[2][2];
            mud.if4 = conditionTexts[3][0]; mud.boatOnSide = conditionTexts[3][1]; mud.then4 = conditionTexts[3][2];
            mud.TextRepeat = loopTexts[0];
            // The section buttons sit at x -240, -120, 0, 120 and 200. The last button has no
            // click handler.
            var btnHareket = Coding.SectionButton(s, constants.nameBtnHareket, -240, s.codeButtons.hareketClick);
            var btnYon = Coding.SectionButton(s, constants.nameBtnYon, -120, s.codeButtons.yonlendirmeClick, constants.tagBtnYon);
            var btnSart = Coding.SectionButton(s, constants.nameBtnSart, 0, s.codeButtons.sartClick);
            var btnDongu = Coding.SectionButton(s, constants.nameBtnDongu, 120, s.codeButtons.donguClick);
            Coding.SectionButton(s, constants.nameBtnBos, 200, null);
            // These are the same Texts as in the returned buttons. They are read back through
            // s.labels by button name.
            mud.textMovement = s.labels[constants.nameBtnHareket];
            mud.textDirections = s.labels[constants.nameBtnYon];
            mud.textConditions = s.labels[constants.nameBtnSart];
            mud.textLoops = s.labels[constants.nameBtnDongu];

            var c2 = s.canvas2.transform;
            // The magic-ball and key counters sit at the top (y 680), at x 1100 and 1180. Both
            // start hidden and show "0".
            movement.textMagicBall = counter(constants.nameMagicBallUI, c2, 1100);
            movement.textKeyGold = counter(constants.nameKeyGoldUI, c2, 1180);
            click.startButton = Ui.Button(constants.nameBtnStart, c2, 1200, 300, click.startOver, constants.tagBtnStart).gameObject;
            click.stopButton = Ui.Button("btnStop", c2, 1200, 240, click.stop, constants.tagBtnStop).gameObject;
            click.stopButton.SetActive(false);
            // Minimize starts visible and maximize hidden.
            click.minimizeButton = Ui.Button("btnMinimize", c2, 1200, 180, click.hideAll, constants.tagMinimize).gameObject;
            click.maximizeButton = Ui.Button("btnMaximize", c2, 1200, 120, click.showAll).gameObject;
            click.maximizeButton.SetActive(false);
            // The level's speed slider runs from 0 to 1 and starts at 0.3, unlike the dance
            // scene's 0.5 to 2.
            var speed = Ui.Slider("speedSlider", c2, 1100, 60, 0, 1, 0.3f, constants.tagSlider);
            speed.onValueChanged.AddListener(v => click.fastSliderSlide(speed));
            Ui.Button("btnHome", c2, 60, 680, click.goHome);
            click.connectionProblemPanel = Ui.ConnectionProblem(c2);

            var finishCanvas = Ui.Canvas("canvasFinish");
            var finish = finishCanvas.AddComponent<canvasFinish>();
            // The star thresholds parsed from the field string go to canvasFinish.
            finish.treeStarMinCodeCount = three;
            finish.twoStarMinCodeCount = two;
            finish.titleObject = Ui.Label("title", finishCanvas.transform, 640, 600);
            finish.DescriptionObject = Ui.Label("description", finishCanvas.transform, 640, 300);
            // The three stars sit side by side at x 540, 640 and 740.
            finish.star1 = Ui.Image("star1", finishCanvas.transform, 540, 450).gameObject;
            finish.star2 = Ui.Image("star2", finishCanvas.transform, 640, 450).gameObject;
            finish.star3 = Ui.Image("star3", finishCanvas.transform, 740, 450).gameObject;
            Ui.Button("btnRestart", finishCanvas.transform, 500, 150, finish.buttonRestart);
            Ui.Button("btnNext", finishCanvas.transform, 640, 150, finish.buttonNext);
            Ui.Button("btnCategories", finishCanvas.transform, 780, 150, finish.buttonCategories);
            // The finish and failed canvases start hidden. characterMovement keeps a reference to
            // each one.
            finishCanvas.SetActive(false);
            movement.canvasFinish = finishCanvas;

            var failedCanvas = Ui.Canvas("canvasFailed");
            var failed = failedCanvas.AddComponent<canvasFailed>();
            failed.title = Ui.Label("title", failedCanvas.transform, 640, 600);
            failed.Aciklama = Ui.Label("description", failedCanvas.transform, 640, 400);
            Ui.Button("btnRestart", failedCanvas.transform, 560, 150, failed.buttonRestart);
            Ui.Button("btnCategories", failedCanvas.transform, 720, 150, failed.buttonCategories);
            failedCanvas.SetActive(false);
            movement.canvasFailed = failedCanvas;

            // The tutorial canvas and its hint objects are built for every level, whether or not a
            // tutorial script type exists.
            var tutorial = Ui.Canvas("canvasPopTutorial", constants.tagCanvasTutorial, false);
            tutorial.AddComponent<Enabling>();
            var panel = Ui.Image(constants.nameTutorialPanel, tutorial.transform, 640, 400, 700, 300).gameObject;
            Ui.Label(constants.nameDescription, panel.transform, 0, 50);
            var ok = Ui.Button("buttonOk", panel.transform, 0, -100);
            // The tutorial panel starts hidden.
            panel.SetActive(false);
            Ui.Image("arrow", tutorial.transform, 0, 0, 40, 40, constants.tagArrow).gameObject.AddComponent<arrowAnimation>();
            Ui.Image("hand", tutorial.transform, 0, 0, 40, 40, constants.tagHand).gameObject.AddComponent<dragAnimation>();
            Ui.Image("floatingHint", tutorial.transform, 640, 620).gameObject.AddComponent<floating>().delay = 1;

            // The type is looked up by its full name in the assembly that holds clickButton. When
            // none is found, the method returns here, after the rest of the level is already
            // complete.
            var type = typeof(clickButton).Assembly.GetType(tutorialScript);
            if (type == null) return;
            var script = tutorial.AddComponent(type);
            // This maps field names to objects. Both btnLoop and btnLoops map to the same loop
            // button, so a script may use either name.
            var links = new Dictionary<string, object>
            {
                ["buttonOk"] = ok, ["clickButtonScript"] = click, ["btnStart"] = click.startButton,
                ["btnHareket"] = btnHareket.gameObject, ["btnSart"] = btnSart.gameObject, ["btnYonlendirme"] = btnYon.gameObject,
                ["btnLoop"] = btnDongu.gameObject, ["btnLoops"] = btnDongu.gameObject,
                ["codeJump"] = inventory[constants.jump], ["codeMagicBall"] = inventory[constants.magicAttack],
                ["codeTurnBack"] = inventory[constants.turnBack], ["codeTurnRight"] = inventory[constants.turnRight],
                ["codeGetOnTheBoat"] = inventory[constants.getOnBoat], ["codeLoop"] = inventory[constants.tagCodeLoop],
                ["ifObstacle"] = inventory[constants.tagObstacleif],
                ["KeyGold"] = movement.textKeyGold.gameObject, ["magicBall"] = movement.textMagicBall.gameObject,
            };
            // Only levels listed in tutorialIf get codeIf. For "2_1", for example, it is the
            // obstacle if container.
            if (tutorialIf.TryGetValue(name, out string condition)) links["codeIf"] = inventory[condition];
            // Every public field whose name is a key gets that object. Other fields are left as
            // they are. A field whose type does not fit its value makes SetValue throw.
            foreach (var field in type.GetFields())
                if (links.TryGetValue(field.Name, out var value)) field.SetValue(script, value);
        }

        /// <summary>
        /// Makes a hidden counter icon at y 680 with a "0" label offset 30 to its right and an
        /// arrow point 30 under the label. It returns the label's Text.
        /// </summary>
        static Text counter(string name, Transform canvas, float x)
        {
            var ui = Ui.Image(name, canvas, x, 680).gameObject;
            var count = Ui.Label("count", ui.transform, 30, 0, "0");
            Ui.Rect(constants.nameArrowPoint, count.transform, 0, -30);
            ui.SetActive(false);
            return count;
        }

        /// <summary>
        /// The collider takes the given size, and trigger decides whether it blocks or only
        /// detects. With parent null, the box is a root object.
        /// </summary>
        static GameObject box(string name, string tag, Vector3 position, Vector3 size, bool trigger, Transform parent = null)
        {
            var go = Ui.Obj(name, parent, tag, position);
            var c = go.AddComponent<BoxCollider>();
            c.size = size;
            c.isTrigger = trigger;
            return go;
        }

        /// <summary>
        /// Fences are solid, not triggers.
        /// </summary>
        static void fence(Vector3 position, Vector3 size) => box("fence", constants.tagFence, position, size, false);

        /// <summary>
        /// area is a thin 2-wide strip across the corridor. item is a 0.5 square. Both are 10 tall.
        /// </summary>
        static readonly Vector3 area = new Vector3(2, 10, 0.2f), item = new Vector3(0.5f, 10, 0.5f);

        /// <summary>
        /// z is the item's distance along the path from the field string.
        /// </summary>
        static void place(string kind, float z, characterMovement movement)
        {
            var at = new Vector3(0, 0, z);
            switch (kind)
            {
                case "chest":
                    // The chest is a solid 1×10×1 box. If there is more than one chest entry, the
                    // last one's Animator is the one kept.
                    movement.chestAnimator = box("chest", constants.tagChest, at, new Vector3(1, 10, 1), false).AddComponent<Animator>();
                    break;
                case "key":
                    // The key is a trigger, with an itemText label one unit above it.
                    Ui.Obj("label", box("key", constants.tagKeyGold, at, item, true).transform, null, new Vector3(0, 1, 0)).AddComponent<itemText>();
                    break;
                case "ball":
                    var ball = box("magicBall", constants.tagMagicBall, at, item, true);
                    // The magic ball gets speed 4 and, like the key, a label one unit above.
                    ball.AddComponent<magicBall>().speed = 4;
                    Ui.Obj("label", ball.transform, null, new Vector3(0, 1, 0)).AddComponent<itemText>();
                    break;
                case "gate":
                    // The gate's trigger strip is 0.6 before the gate, so "gate 2.5" puts it at z
                    // 1.9.
                    box("gateArea", constants.tagGateArea, at - new Vector3(0, 0, 0.6f), area, true);
                    var gate = Ui.Obj("castleGate", null, null, at);
                    var leaves = Ui.Obj("leaves", gate.transform);
                    Ui.Obj("left", leaves.transform, null, new Vector3(-0.5f, 0, 0));
                    Ui.Obj("right", leaves.transform, null, new Vector3(0.5f, 0, 0));
                    gate.AddComponent<gates>();
                    movement.castleGateAnimator = gate.AddComponent<Animator>();
                    // Entering the opening state sets gates.openGate through GateOpening.
                    movement.castleGateAnimator.AddStateBehaviour(constants.animationOpenGate, ScriptableObject.CreateInstance<GateOpening>());
                    break;
                case "port":
                    var port = Ui.Obj("port", null, null, at);
                    // The port's strip is a child at -0.6 relative to the port.
                    box("portGateArea", constants.tagPortGateArea, new Vector3(0, 0, -0.6f), area, true, port.transform);
                    Ui.Obj(constants.namePortDoor, port.transform).AddComponent<Animator>();
                    break;
                case "enemy":
                    var guard = Ui.Obj("guard", null, null, at);
                    box("enemy", constants.tagEnemy, Vector3.zero, new Vector3(1, 10, 1), false, guard.transform).AddComponent<Animator>();
                    // The guard is solid. Its fire strip lies 1.5 before it.
                    box("fireArea", constants.tagFireArea, new Vector3(0, 0, -1.5f), area, true, guard.transform);
                    break;
                case "obstacle":
                    var obstacle = Ui.Obj("obstacleGroup", null, null, at);
                    box("obstacle", constants.tagObstacle, Vector3.zero, new Vector3(1, 10, 0.5f), false, obstacle.transform);
                    // The jumping strip lies 1 before the obstacle. For "obstacle 2.3" it is at z
                    // 1.3 if child positions are relative.
                    box("jumpingArea", constants.tagJumpingArea, new Vector3(0, 0, -1), area, true, obstacle.transform);
                    break;
                case "boat":
                    var boat = Ui.Obj("boat", null, null, at);
                    box("boatArea", constants.tagBoatArea, new Vector3(0, 0, -1), area, true, boat.transform);
                    Ui.Obj(constants.nameSitPoint, boat.transform, null, new Vector3(0, 0.5f, 0));
                    // The far shore is a root object 3 beyond the boat. For "boat 1.8" that is z
                    // 4.8.
                    boat.AddComponent<boatMovement>().karsiKiyi = Ui.Obj("farShore", null, null, at + new Vector3(0, 0, 3)).transform;
                    break;
                case "turn":
                    // Unlike the other strips, the turning strip sits at the item's own z.
                    box("turningArea", constants.tagTurningArea, at, area, true);
                    break;
                default:
                    // Field strings may only use the kinds handled above.
                    throw new ArgumentException("Unknown field item " + kind);
            }
        }
    }
}
