// The host's part: small helpers that make the objects the engine's editor would hold in a scene.
// UI positions are screen pixels (1280 x 720); the canvases sit at the origin.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The editor's event trigger: pointer presses on an object (a scroll arrow, a slider).</summary>
    public class PointerEvents : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public UnityEvent onDown = new UnityEvent();
        public UnityEvent onUp = new UnityEvent();
        public void OnPointerDown(PointerEventData eventData) => onDown.Invoke();
        public void OnPointerUp(PointerEventData eventData) => onUp.Invoke();
    }

    public static class Ui
    {
        public static GameObject Obj(string name, Transform parent = null, string tag = null, Vector3 position = default)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            if (tag != null) go.tag = tag;
            go.transform.localPosition = position;
            return go;
        }

        /// <summary>A UI object at a position relative to its parent, with a box of the given size.</summary>
        public static GameObject Rect(string name, Transform parent, float x, float y, float w = 0, float h = 0, string tag = null)
        {
            var go = new GameObject(name, typeof(RectTransform));
            if (parent != null) go.transform.SetParent(parent, false);
            if (tag != null) go.tag = tag;
            var rt = (RectTransform)go.transform;
            rt.localPosition = new Vector3(x, y, 0);
            rt.sizeDelta = new Vector2(w, h);
            return go;
        }

        public static GameObject Canvas(string name, string tag = null, bool shown = true)
        {
            var go = Rect(name, null, 0, 0, Screen.width, Screen.height, tag);
            go.AddComponent<Canvas>().enabled = shown;
            return go;
        }

        public static Text Label(string name, Transform parent, float x = 0, float y = 0, string text = "")
        {
            var t = Rect(name, parent, x, y, 200, 30).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Image Image(string name, Transform parent, float x = 0, float y = 0, float w = 40, float h = 40, string tag = null)
            => Rect(name, parent, x, y, w, h, tag).AddComponent<Image>();

        /// <summary>A button with its "Text" label and an arrow point for the tutorials' arrow.</summary>
        public static Button Button(string name, Transform parent, float x, float y, UnityAction onClick = null, string tag = null)
        {
            var go = Rect(name, parent, x, y, 120, 40, tag);
            go.AddComponent<Image>();
            var b = go.AddComponent<Button>();
            Label("Text", go.transform);
            Rect(constants.nameArrowPoint, go.transform, 0, 30);
            if (onClick != null) b.onClick.AddListener(onClick);
            return b;
        }

        public static Slider Slider(string name, Transform parent, float x, float y, float min, float max, float value, string tag = null)
        {
            var s = Rect(name, parent, x, y, 200, 20, tag).AddComponent<Slider>();
            Rect(constants.nameArrowPoint, s.transform, 0, 20);
            s.minValue = min;
            s.maxValue = max;
            s.value = value;
            return s;
        }

        public static PointerEvents Presses(GameObject go, UnityAction down, UnityAction up)
        {
            var p = go.AddComponent<PointerEvents>();
            p.onDown.AddListener(down);
            p.onUp.AddListener(up);
            return p;
        }

        /// <summary>The hidden panel a level or the dance shows when the connection check fails; OK closes it.</summary>
        public static GameObject ConnectionProblem(Transform canvas)
        {
            var problem = Image("connectionProblemPanel", canvas, 640, 360, 500, 300).gameObject;
            Button("btnOk", problem.transform, 0, -100, () => problem.SetActive(false));
            problem.SetActive(false);
            return problem;
        }

        /// <summary>The music object that every menu scene holds; bgMusic keeps one of them.</summary>
        public static void Music()
        {
            var go = Obj(constants.nameMenuBgMusic);
            var source = go.AddComponent<AudioSource>();
            source.clip = Resources.Load("Sounds/" + sounds._menuMusic) as AudioClip;
            source.loop = true;
            go.AddComponent<bgMusic>();
        }
    }
}
