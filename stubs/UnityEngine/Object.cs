// Stand-in for the Unity engine's objects (UnityEngine.dll runs only inside the Unity player):
// GameObjects with components, Unity's null rule, and what the game's scripts call on them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string ownName;

		public virtual string name { get => ownName; set => ownName = value; }

		// Unity's null: a destroyed object equals null and converts to false
		static bool Gone(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);

		// takes the object (a GameObject) and its children out at the end of the frame
		public static void Destroy(Object obj) => Scene.doomed.Add((GameObject)obj);

		// a copy of a GameObject, its components and their field values, put into the scene
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			// Children are not copied, and cloned fields still point at the original's objects,
			// unlike Unity, which copies the hierarchy and remaps them.
			foreach (var component in source.components)
				if (!(component is Transform)) copy.Attach((Component)component.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Camera camera => (Camera)GetComponent(typeof(Camera));
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Scene.Run(this, routine);

		// the player's log
		public static void print(object message) => Console.Error.WriteLine(message);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public GameObject gameObject => this;

		public static GameObject Find(string name) => Scene.objects.Find(o => o.active && o.name == name);

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Scene.Send(component, "Awake", null);
			return component;
		}

		// calls the method of that name on each of the object's behaviours, as NGUI does for OnClick
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray()) Scene.Send(component, methodName, value);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPosition;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Position only adds the parent's position, so unlike Unity a parent's rotation and
			// scale neither turn nor scale a child.
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		// a child keeps its place in the world when its parent changes, and moves with its parent after
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles);

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}
}
