// The host's part: the coding screen that the level and dance scenes share. Blocks, their slots,
// anchors and colliders, the panels, the start block and the buttons, as the engine's editor would
// hold them. A plain block's position is its top edge; a loop's or if's is its bottom edge.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Coding
    {
        /// <summary>
        /// BlockHeight (40) is the height of a plain block and of the start block, and it places
        /// their subD and bottom-left markers one block below the top edge. ContainerHeight (100)
        /// is how far a container's top part sits above its bottom edge.
        /// </summary>
        public const float BlockHeight = 40, ContainerHeight = 100;

        /// <summary>
        /// Adds two 150×10 BoxCollider2D components to the block, the one at the top offset first
        /// and the one at the bottom offset second. Each caller sets which one is enabled: plain
        /// blocks turn on only the top one, the start block only the bottom one, and containers
        /// only the top one.
        /// </summary>
        static void colliders(GameObject block, Vector2 top, Vector2 bottom, bool topOn, bool bottomOn)
        {
            var first = block.AddComponent<BoxCollider2D>();
            first.offset = top;
            first.size = new Vector2(150, 10);
            first.enabled = topOn;
            var second = block.AddComponent<BoxCollider2D>();
            second.offset = bottom;
            second.size = new Vector2(150, 10);
            second.enabled = bottomOn;
        }

        /// <summary>A plain block: its tag is its command; subD holds the block that follows it.</summary>
        public static GameObject Block(string tag, Transform parent, float x, float y, out Text label)
        {
            // The tag is also used as the object's name. The block is 160 wide and BlockHeight
            // tall, and its position is its top edge.
            var block = Ui.Rect(tag, parent, x, y, 160, BlockHeight, tag);
            block.AddComponent<Image>();
            // subD and bottom-left both sit at -40, which is the block's lower edge, because the
            // position is the top edge. This is the point where the block that follows it
            // attaches.
            Ui.Rect(constants.subD, block.transform, 0, -BlockHeight);
            Ui.Rect(constants.nameBottomLeft, block.transform, 0, -BlockHeight);
            // The arrow point is at x 90, just past the right side of the 160-wide block, and at
            // -20, half the block's height down.
            Ui.Rect(constants.nameArrowPoint, block.transform, 90, -20);
            label = Ui.Label("label", block.transform, 0, -20);
            // The top collider at -5 sits just under the top edge, and it is on. The bottom
            // collider at -45 sits 5 below the lower edge (40 + 5), and it stays off.
            colliders(block, new Vector2(0, -5), new Vector2(0, -45), true, false);
            block.AddComponent<dragHandler>();
            return block;
        }

        /// <summary>
        /// A loop (with its count button) or an if (its top part tagged with the condition): insideD
        /// holds the body, subD the block after it; the bottom part's collider takes a block after it.
        /// </summary>
        public static GameObject Container(string tag, string conditionTag, Transform parent, float x, float y, out Text[] labels)
        {
            // Only the loop tag builds the count button. Every other tag is built as an if.
            bool loop = tag == constants.tagCodeLoop;
            var block = Ui.Rect(tag, parent, x, y, 160, BlockHeight, tag);
            block.AddComponent<Image>();
            // The top part is placed ContainerHeight (100) above the container's bottom edge. It
            // carries conditionTag, which is null when the container is a loop.
            var top = Ui.Rect(constants.nameTopObject, block.transform, 0, ContainerHeight, 160, 40, conditionTag);
            top.AddComponent<Image>();
            Ui.Rect(constants.nameArrowPoint, top.transform, 90, -20);
            if (loop)
            {
                // The count button sits at x 60 in the top part, and its text starts at "1".
                var count = Ui.Rect(constants.nameBtnAdet, top.transform, 60, -20, 30, 30);
                Ui.Label("Text", count.transform, 0, 0, "1");
                count.AddComponent<Image>();
                count.AddComponent<Button>();
                // A loop returns one label. An if returns three, in the order "if", condition,
                // "then", at x -60, 0 and 60. Callers index these arrays by that order.
                labels = new[] { Ui.Label("label", top.transform, -30, -20) };
            }
            else
            {
                labels = new[] { Ui.Label("if", top.transform, -60, -20), Ui.Label("condition", top.transform, 0, -20), Ui.Label("then", top.transform, 60, -20) };
            }
            // insideD and its bottom-left marker sit at (20, 60). That is indented 20, and 60 is
            // 100 - 40, the lower edge of the 40-tall top part, so the body's first block hangs
            // right under it.
            Ui.Rect(constants.insideD, block.transform, 20, 60);
            Ui.Rect(constants.nameBottomLeft, block.transform, 20, 60);
            // The bottom part is 160×20 at y 20 and carries tagBottomObject. Its own bottom-left
            // marker is at -20, its lower edge, which is the container's bottom edge.
            var bottom = Ui.Rect(constants.nameBottomObject, block.transform, 0, 20, 160, 20, constants.tagBottomObject);
            bottom.AddComponent<Image>();
            Ui.Label(constants.nameLoopCurrentNumber, bottom.transform, 60, -10);
            Ui.Rect(constants.nameBottomLeft, bottom.transform, 0, -20);
            // This collider sits 5 under the bottom part's lower edge and starts disabled. It is
            // the spot a block after the container attaches to.
            var afterLoop = bottom.AddComponent<BoxCollider2D>();
            afterLoop.offset = new Vector2(0, -25);
            afterLoop.size = new Vector2(150, 10);
            afterLoop.enabled = false;
            // subD is at 0, the container's own position and bottom edge. The block that follows
            // the container hangs there, below the bottom part.
            Ui.Rect(constants.subD, block.transform, 0, 0);
            Ui.Rect(constants.nameTopLeft, block.transform, 0, ContainerHeight);
            Ui.Rect(constants.nameMostBottomLeft, block.transform, 0, 0);
            // The two markers sit on the left at x -70, with zero height: centik at y 60 (the
            // body's top, level with insideD) and centik2 at y 20 (the bottom part's position).
            Ui.Rect(constants.nameCentik, block.transform, -70, ContainerHeight - 40, 20, 0);
            Ui.Rect(constants.nameCentik2, block.transform, -70, 20, 20, 0);
            Ui.Rect(constants.nameArrowPoint, block.transform, 90, 50);
            // The container's top collider is at 95, 5 under the top part's upper edge (100 + 40 -
            // 40 - 5 within the top part's band). The inner collider at (20, 55) is 5 below
            // insideD and starts off.
            colliders(block, new Vector2(0, 95), new Vector2(20, 55), true, false);
            block.AddComponent<dragHandler>();
            return block;
        }

        /// <summary>
        /// Holds what Panels builds, so each scene can hang its own components and links on it.
        /// labels maps a section button's name to its Text, and SectionButton fills it.
        /// </summary>
        public class Parts
        {
            public GameObject mudCanvas, panels, inventory, target, codeStart, menu, canvas2;
            public Text startLabel;
            public codeButtons codeButtons;
            public readonly Dictionary<string, Text> labels = new Dictionary<string, Text>();
        }

        /// <summary>The coding canvas (kept through a stop), its panels and the start block "0".</summary>
        public static Parts Panels()
        {
            var s = new Parts();
            s.mudCanvas = Ui.Canvas(constants.nameMudCanvas, constants.tagCanvas);
            // autoPaste goes on the coding canvas, which is the root of everything Panels builds
            // except canvas2.
            s.mudCanvas.AddComponent<autoPaste>();
            s.panels = Ui.Rect(constants.namePanels, s.mudCanvas.transform, 0, 0);
            // The coding screen uses a 1280×720 layout. The inventory scroll covers x 0 to 300
            // (centre 150, width 300), and the target scroll covers x 320 to 920 (centre 620,
            // width 600).
            var scrollInventory = Ui.Rect(constants.nameScrollInventory, s.panels.transform, 150, 360, 300, 720);
            var inventoryScroll = scrollInventory.AddComponent<ScrollRect>();
            // The scrollingVertical component is kept in upDown so that the Up and Down menu
            // buttons can drive it.
            var upDown = scrollInventory.AddComponent<scrollingVertical>();
            s.inventory = Ui.Rect(constants.nameInventoryPanel, scrollInventory.transform, 0, 0, 300, 720, constants.tagInventoryPanel);
            var scrollTarget = Ui.Rect(constants.nameScrollTarget, s.panels.transform, 620, 360, 600, 720);
            scrollTarget.AddComponent<ScrollRect>();
            s.target = Ui.Rect(constants.nameTargetPanel, scrollTarget.transform, 0, 0, 600, 720, constants.tagTargetPanel);
            s.target.AddComponent<Image>();
            // The start block is named "0" and sits near the target panel's top left at (-170,
            // 320). It uses the same 160×40 size and subD/bottom-left layout as a plain block.
            s.codeStart = Ui.Rect("0", s.target.transform, -170, 320, 160, BlockHeight, constants.tagCodeStart);
            s.codeStart.AddComponent<Image>();
            Ui.Rect(constants.subD, s.codeStart.transform, 0, -BlockHeight);
            Ui.Rect(constants.nameBottomLeft, s.codeStart.transform, 0, -BlockHeight);
            s.startLabel = Ui.Label("label", s.codeStart.transform, 0, -20);
            // This is the reverse of a plain block. The top collider is off, so nothing attaches
            // above the start block, and the bottom one is on, so the first command attaches below
            // it.
            colliders(s.codeStart, new Vector2(0, -5), new Vector2(0, -45), false, true);
            // The trash panel takes exactly the inventory scroll's rect (150, 360, 300×720). As a
            // later sibling under panels, it is drawn above the inventory.
            Ui.Image(constants.nameTrashPanel, s.panels.transform, 150, 360, 300, 720);
            // The untoucher panel spans the whole 1280×720 screen and starts inactive.
            Ui.Image(constants.nameUntoucherPanel, s.panels.transform, 640, 360, 1280, 720).gameObject.SetActive(false);
            s.menu = Ui.Rect("menuPanel", s.panels.transform, 640, 30, 600, 60, constants.tagMenuPanel);
            // codeButtons is given the inventory's ScrollRect. The section buttons that scroll the
            // inventory call handlers on this object.
            s.codeButtons = Ui.Obj("codeButtons", s.menu.transform, constants.tagCodeButtons).AddComponent<codeButtons>();
            s.codeButtons.scrollInventoryPanel = inventoryScroll;
            // Ui.Presses is given the start-scrolling handler and stopScroll for both arrow
            // buttons. Up and Down differ only in which start handler they pass.
            Ui.Presses(Ui.Button("btnUp", s.menu.transform, 250, 0).gameObject, upDown.startScrollTop, upDown.stopScroll);
            Ui.Presses(Ui.Button("btnDown", s.menu.transform, 280, 0).gameObject, upDown.startScrollBottom, upDown.stopScroll);
            Ui.Obj(constants.nameTemporary, s.mudCanvas.transform);

            // canvas2 is a separate root canvas, not a child of mudCanvas.
            s.canvas2 = Ui.Canvas("canvas2", constants.tagCanvas2);
            return s;
        }

        /// <summary>A menu button that scrolls the inventory to its section; its label is kept by name.</summary>
        public static Button SectionButton(Parts s, string name, float x, UnityEngine.Events.UnityAction onClick, string tag = null)
        {
            // Every section button sits in the menu at y 0, and only x differs. When the same name
            // is used twice, the later button's Text replaces the earlier one in labels. The Text
            // stored is the first Text found in the button's children.
            var b = Ui.Button(name, s.menu.transform, x, 0, onClick, tag);
            s.labels[name] = b.GetComponentInChildren<Text>();
            return b;
        }
    }
}
