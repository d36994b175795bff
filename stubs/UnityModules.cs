// Stand-in for Unity's UI, events, scene management, event system and Input System packages,
// which no registry serves: only what the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(l => l());
    }
}

namespace UnityEngine.UI
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color color;
        public static UIVertex simpleVert => new UIVertex { color = Color.white };
    }

    /// <summary>Keeps the mesh that a graphic builds.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        readonly List<int> indices = new List<int>();
        public int currentVertCount => vertices.Count;
        public int currentIndexCount => indices.Count;

        public void Clear() { vertices.Clear(); indices.Clear(); }
        public void AddVert(UIVertex v) => vertices.Add(v);
        public void AddTriangle(int idx0, int idx1, int idx2) => indices.AddRange(new[] { idx0, idx1, idx2 });
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
        public override string ToString() => $"{currentVertCount} vertices, {currentIndexCount / 3} triangles";
    }

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform = new RectTransform();
        /// <summary>The mesh of the last UI rebuild.</summary>
        public VertexHelper mesh { get; private set; }

        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

        internal void Rebuild()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            mesh = vh;
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public class Selectable : MonoBehaviour { }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    /// <summary>Scenes are built by the builders that the host registers; a load happens at the next frame.</summary>
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static int active = -1;
        static int? pending;

        public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            if (!builders.ContainsKey(index))
            {
                Debug.Log("Cannot load scene: invalid build index " + index);
                return;
            }
            Engine.Clear();
            active = index;
            builders[index]();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        /// <summary>The button the host just clicked.</summary>
        public GameObject currentSelectedGameObject { get; set; }
    }
}

namespace UnityEngine.InputSystem
{
    /// <summary>An action bound to one key; performed fires on that key while enabled.</summary>
    public class InputAction
    {
        internal static readonly List<InputAction> enabledActions = new List<InputAction>();
        readonly KeyCode key;

        public InputAction(KeyCode key) { this.key = key; }

        public struct CallbackContext { }

        public event Action<CallbackContext> performed;

        public void Enable() { if (!enabledActions.Contains(this)) enabledActions.Add(this); }
        public void Disable() => enabledActions.Remove(this);

        internal static void Fire()
        {
            foreach (InputAction a in enabledActions.Where(a => Input.GetKeyDown(a.key)).ToList())
            {
                try { a.performed?.Invoke(default); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
