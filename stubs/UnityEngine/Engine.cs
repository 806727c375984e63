// Stand-in for the Unity player loop and its small services: Engine runs one frame at a time for the
// host and the tests (Start, FixedUpdate, physics, Update, coroutines, LateUpdate, Destroy) and loads
// the scenes that the host registers; Application, Time, Input, PlayerPrefs, Debug, WaitForSeconds,
// AsyncOperation and Ping as the scripts call them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		public static bool quit;
		internal static int frameCount;
		internal static bool loading;
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		internal static AsyncOperation async;
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
		}

		// The button is down for the next frame.
		public static void Press(string button) => pressed.Add(button);

		// A prefab is kept out of the scene; its clones join it.
		public static void Prefab(GameObject prefab)
		{
			prefab.inScene = false;
			objects.Remove(prefab);
			foreach (var child in prefab.transform.children) Prefab(child.gameObject);
		}

		public static void Frame(float seconds = 1 / 60f)
		{
			frameCount++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Each(b => { if (!b.started) { b.started = true; b.Send("Start"); } });
			Send("FixedUpdate");
			Physics2D.Step();
			Send("Update");
			foreach (var routine in routines.ToArray())
			{
				if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (routine.frame < frameCount && Ready(routine.body.Current)) Step(routine);
			}
			Send("LateUpdate");
			foreach (var obj in doomed.ToArray()) obj.Kill();
			doomed.Clear();
			if (async != null && frameCount > async.frame)
			{
				var done = async;
				async = null;
				Load(done.scene);
				done.isDone = true;
			}
			pressed.Clear();
		}

		// Destroys all but the DontDestroyOnLoad objects, builds the scene, wakes it, then sends OnLevelWasLoaded.
		internal static void Load(string scene)
		{
			foreach (var obj in objects.ToArray())
				if (obj.transform.parent == null && !obj.kept) obj.Kill();
			Application.loadedLevelName = scene;
			int first = objects.Count;
			loading = true;
			scenes[scene]();
			loading = false;
			foreach (var obj in objects.Skip(first).Where(g => g.transform.parent == null).ToArray()) obj.Wake();
			Each(b => b.Send("OnLevelWasLoaded"));
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			routine.frame = frameCount;
			if (!routine.body.MoveNext()) routines.Remove(routine);
		}

		static bool Ready(object wait) =>
			wait is WaitForSeconds seconds ? Time.time >= seconds.until : !(wait is AsyncOperation load) || load.isDone;

		static void Send(string message) => Each(b => { if (b.started) b.Send(message); });

		static void Each(System.Action<MonoBehaviour> message)
		{
			foreach (var obj in objects.ToArray())
				foreach (var behaviour in obj.GetComponents<MonoBehaviour>())
					if (behaviour.awoken && behaviour.enabled && !behaviour.destroyed && obj.activeInHierarchy) message(behaviour);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static string bundleIdentifier;

		public static void LoadLevel(string name) => Engine.Load(name);

		// The scene loads at the end of the frame after this one.
		public static AsyncOperation LoadLevelAsync(string name) =>
			Engine.async = new AsyncOperation { scene = name, frame = Engine.frameCount + 1 };

		public static void Quit() => Engine.quit = true;

		public static void OpenURL(string url) => Debug.Log("open " + url);
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, timeScale = 1;
	}

	public static class Input
	{
		public static bool GetButtonDown(string buttonName) => Engine.pressed.Contains(buttonName);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public class HideInInspector : System.Attribute
	{
	}

	public class WaitForSeconds
	{
		internal readonly float until;

		public WaitForSeconds(float seconds) => until = Time.time + seconds;
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		internal string scene;
		internal int frame;
	}

	// A real ping; time is the round trip in ms, -1 until it is done or when it failed.
	public class Ping
	{
		readonly Task<System.Net.NetworkInformation.PingReply> reply;

		public Ping(string address) => reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address, 2000);

		public bool isDone => reply.IsCompleted;

		public int time => reply.IsCompletedSuccessfully && reply.Result.Status == System.Net.NetworkInformation.IPStatus.Success
			? (int)reply.Result.RoundtripTime : -1;
	}
}
