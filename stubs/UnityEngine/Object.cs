// Stand-in for the Unity engine: objects, components, coroutines and the host's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static List<GameObject> dead = new List<GameObject>();

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			var root = GameObject.Of(original).Copy(map);
			foreach (var copy in map.Values)
			{
				for (var type = copy.GetType(); type != null; type = type.BaseType)
				{
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(copy) is Object value && map.TryGetValue(value, out var mapped))
						{
							field.SetValue(copy, mapped);
						}
					}
				}
			}
			GameObject.all.AddRange(map.Values.OfType<GameObject>());
			// Here the copy is always made active, while in Unity a copy of an inactive original
			// stays inactive.
			root.active = true;
			root.transform.parent = null;
			root.transform.position = position;
			return (T)map[original];
		}

		/// <summary>
		/// This cast makes destroying a component throw InvalidCastException here, while Unity
		/// would remove just that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			dead.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject.Of(target).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.Live().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		internal Object Clone(Dictionary<Object, Object> map)
		{
			var copy = (Object)MemberwiseClone();
			map[this] = copy;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public string name, tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf => active;
		internal bool live => all.Contains(this) && !Any(g => !g.active);

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			var inChildren = Children().Where(g => g.active).Select(g => g.GetComponentInChildren<T>());
			return new[] { GetComponent<T>() }.Concat(inChildren).FirstOrDefault(c => c != null);
		}

		internal List<GameObject> Children() => all.Where(g => g.transform.parent == transform).ToList();

		internal bool Any(System.Predicate<GameObject> match) => match(this) || transform.parent != null && transform.parent.gameObject.Any(match);

		internal static List<GameObject> Live() => all.Where(g => g.live).ToList();

		internal static GameObject Of(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

		internal GameObject Copy(Dictionary<Object, Object> map)
		{
			var copy = (GameObject)Clone(map);
			copy.kept = false;
			copy.components = components.Select(c => (Component)c.Clone(map)).ToList();
			copy.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.started = false);
			Children().ForEach(child => child.Copy(map));
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
		internal bool started;

		/// <summary>
		/// Unlike Unity, any yielded value other than an unfinished WWW resumes on the next frame,
		/// so WaitForEndOfFrame waits a whole frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((this, routine, Player.frameCount));
			}
		}

		internal static void RunCoroutines()
		{
			foreach (var r in routines.ToList())
			{
				if (r.frame < Player.frameCount && !(r.routine.Current is WWW www && !www.done))
				{
					routines.Remove(r);
					if (r.owner.gameObject.live)
					{
						r.owner.StartCoroutine(r.routine);
					}
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles;
		public Transform parent;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles += eulers;
		}
	}

	// The host's part, not Unity's API: one frame of the player loop.
	public static class Player
	{
		internal static int frameCount;

		public static void Frame(float seconds)
		{
			if (Application.quit)
			{
				return;
			}
			frameCount++;
			SceneManagement.SceneManager.Load();
			Time.deltaTime = seconds * Time.timeScale;
			// Only Start, FixedUpdate and Update are sent, with FixedUpdate once per frame. Awake
			// and OnEnable never run here, unlike in Unity.
			Each("Start");
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Triggers();
			}
			Each("Update");
			MonoBehaviour.RunCoroutines();
			GameObject.all.RemoveAll(g => g.Any(Object.dead.Contains));
			Object.dead.Clear();
			Input.touches = new Touch[0];
		}

		static void Each(string message)
		{
			foreach (var b in GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			{
				if (b.enabled && b.gameObject.live && b.started == (message != "Start"))
				{
					b.started = true;
					Send(b, message);
				}
			}
		}

		internal static void Send(MonoBehaviour target, string message, params object[] args)
		{
			target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
