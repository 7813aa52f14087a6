// Stand-in for the Unity engine: the camera, sound, animation and renderers. Nothing sounds or
// draws: sounds print a line, and the host's show command prints what would be drawn.
using System.Linq;

namespace UnityEngine
{
    // Orthographic at (0, 0): the view is x -8.89..8.89 and y -5..5 on a 1920 x 1080 screen.
    public class Camera : Behaviour
    {
        public static Camera main => Host.All<Camera>().FirstOrDefault();

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3(position.x / 1920f * 17.78f - 8.89f, position.y / 1080f * 10f - 5f, 0f);
    }

    public class AudioSource : Behaviour
    {
        float currentPitch = 1f;

        public bool isPlaying { get; private set; }

        public float pitch
        {
            get => currentPitch;
            set
            {
                currentPitch = value;
                Host.Log($"sound pitch {gameObject.name} {value}");
            }
        }

        public void Play() => Set(true, "played");

        public void Stop() => Set(false, "stopped");

        public void Pause() => Set(false, "paused");

        public void UnPause() => Set(true, "resumed");

        void Set(bool playing, string what)
        {
            isPlaying = playing;
            Host.Log($"sound {what} {gameObject.name}");
        }
    }

    public class AudioListener : Behaviour
    {
        static bool paused;

        public static bool pause
        {
            get => paused;
            set
            {
                if (paused != value)
                {
                    Host.Log(value ? "all sound paused" : "all sound resumed");
                }
                paused = value;
            }
        }
    }

    // One state: entering it, at Start while enabled, calls each of its behaviours.
    public class Animator : Behaviour
    {
        public StateMachineBehaviour[] behaviours = new StateMachineBehaviour[0];
        public float clipLength;

        internal override void OnStart()
        {
            foreach (var b in behaviours)
            {
                b.OnStateEnter(this, new AnimatorStateInfo { length = clipLength }, 0);
            }
        }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal bool seen;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        internal readonly Vector3[] points = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => points[index] = position;
    }

    // A blank placeholder with a name.
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class Canvas : Behaviour
    {
    }
}
