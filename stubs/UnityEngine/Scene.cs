// Stand-in for the Unity player's main loop and for the engine's Time, Input, Resources and Application:
// the host builds the scene, registers its levels and runs frames; each frame runs in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Scene
	{
		class Routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; public float until; }

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static string nextLevel;
		internal static int frame;

		public static void Frame()
		{
			frame++;
			foreach (var behaviour in Live(objects))
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Start", null);
				}
			foreach (var behaviour in Live(objects)) Send(behaviour, "FixedUpdate", null);
			Triggers();
			foreach (var behaviour in Live(objects)) Send(behaviour, "Update", null);
			foreach (var routine in routines.ToArray())
				if (routine.frame < frame && Time.time >= routine.until) Step(routine);
			foreach (var gone in doomed.ToArray()) Remove(gone);
			doomed.Clear();
			if (nextLevel == null) return;
			foreach (var gone in objects.ToArray()) Remove(gone);
			touching.Clear();
			Application.loadedLevelName = nextLevel;
			nextLevel = null;
			Application.levels[Application.loadedLevelName]();
		}

		// the enabled behaviours of the active objects
		static List<MonoBehaviour> Live(IEnumerable<GameObject> among) =>
			among.Where(o => o.active && !o.destroyed).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		// calls a script's method by name; what it throws goes to the log and the frame goes on
		internal static void Send(Component component, string methodName, object value)
		{
			var method = component.GetType().GetMethod(methodName);
			if (method == null) return;
			try
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		// runs a coroutine to its first yield, then on at the frames its yields ask for
		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			var routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			try
			{
				if (routine.steps.MoveNext())
				{
					routine.frame = frame;
					routine.until = Time.time + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
					return;
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			routines.Remove(routine);
		}

		// each trigger and each collider that is not one, while they overlap: enter, stay, and exit once apart
		static void Triggers()
		{
			var colliders = objects.Where(o => o.active).SelectMany(o => o.components).OfType<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var trigger in colliders.Where(c => c.isTrigger))
				foreach (var other in colliders.Where(c => !c.isTrigger && Overlap(trigger, c)))
				{
					now.Add((trigger, other));
					if (!touching.Contains((trigger, other))) Tell(trigger, other, "OnTriggerEnter");
					Tell(trigger, other, "OnTriggerStay");
				}
			foreach (var (trigger, other) in touching.Where(pair => !now.Contains(pair)).ToList()) Tell(trigger, other, "OnTriggerExit");
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y;
		}

		static void Tell(Collider trigger, Collider other, string message)
		{
			foreach (var behaviour in Live(new[] { trigger.gameObject })) Send(behaviour, message, other);
			foreach (var behaviour in Live(new[] { other.gameObject })) Send(behaviour, message, trigger);
		}

		// an object and its children leave the scene, and its coroutines end
		static void Remove(GameObject gone)
		{
			foreach (Transform child in gone.transform) Remove(child.gameObject);
			gone.destroyed = true;
			gone.components.ForEach(c => c.destroyed = true);
			gone.transform.parent = null;
			objects.Remove(gone);
			routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, gone));
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
		public static float time => Scene.frame * deltaTime;
	}

	// what the host holds: Horizontal, Vertical, Jump
	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
	}

	// the game's Resources folder, copied beside the assembly: a prefab is a text file, one component type a line
	public static class Resources
	{
		public static Object Load(string path)
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
			if (!File.Exists(file)) return null;
			var prefab = new GameObject(path);
			Scene.objects.Remove(prefab);
			foreach (var line in File.ReadAllLines(file).Where(l => l.Trim() != ""))
				prefab.AddComponent(typeof(Resources).Assembly.GetType(line.Trim(), true));
			return prefab;
		}
	}

	// the scenes are not files here: the host registers a builder for each level
	public static class Application
	{
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;

		// empties the scene and builds the level at the end of the frame
		public static void LoadLevel(string name) => Scene.nextLevel = name;
	}

	public class HideInInspector : Attribute { }

	public class ExecuteInEditMode : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
