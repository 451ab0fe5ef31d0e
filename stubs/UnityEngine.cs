// A plain stand-in for Unity, which does not run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Removes the object at once, while Unity destroys it at the end of the frame.
		/// </summary>
		public static void Destroy(Object target)
		{
			if (target is Component component) component.gameObject.components.Remove(component);
			else foreach (var transform in ((GameObject)target).GetComponentsInChildren<Transform>()) GameObject.all.Remove(transform.gameObject);
		}
		public static void DontDestroyOnLoad(Object target) =>
			Array.ForEach(((GameObject)target).GetComponentsInChildren<Transform>(), transform => transform.gameObject.kept = true);
		/// <summary>
		/// Copies only the name, position and parent, with no components, and ignores rotation;
		/// Unity clones the whole object.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) =>
			new GameObject(original.name) { transform = { position = position, parent = parent } };
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = [];
		internal List<Component> components = [];
		internal bool kept;
		bool active = true;
		public Transform transform;
		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}
		public static GameObject Find(string name) => all.FirstOrDefault(gameObject => gameObject.active && gameObject.name == name);
		public void SetActive(bool value) => active = value;
		public T AddComponent<T>() where T : Component, new()
		{
			components.Add(new T { gameObject = this });
			return (T)components[^1];
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() =>
			components.OfType<T>().Concat(transform.Cast<Transform>().SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>())
			{
				var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(behaviour, method.GetParameters().Length > 0 ? [value] : null);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }
	/// <summary>
	/// Defaults to false here; Unity's default is true.
	/// </summary>
	public class Rigidbody2D : Component { public bool simulated; }
	public class Renderer : Component { public Bounds bounds => new(transform.position, transform.localScale); }

	public class Transform : Component, IEnumerable
	{
		public Transform parent;
		public Vector3 position, localScale = new(1, 1, 1);
		public Quaternion rotation;
		List<Transform> children => GameObject.all.ConvertAll(gameObject => gameObject.transform).FindAll(child => child.parent == this);
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.GetEnumerator();
		/// <summary>
		/// Angles add up unbounded, so −25 stays −25, whereas Unity reports eulerAngles within 0 to
		/// 360.
		/// </summary>
		public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);
	}

	public class Collision2D { public ContactPoint2D[] contacts; }
	public struct ContactPoint2D { public Vector2 point; }
	public struct Vector2 { public float x, y; }
	public struct Quaternion { public Vector3 eulerAngles; public static Quaternion identity => default; }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 zero => default;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	}

	public struct Bounds
	{
		Vector3 min, max;
		public Bounds(Vector3 center, Vector3 size) => (min, max) = (center - size * 0.5f, center + size * 0.5f);
		public Vector3 center => (min + max) * 0.5f;
		public Vector3 extents => (max - min) * 0.5f;
		public void Encapsulate(Bounds other) => (min, max) = (new(Math.Min(min.x, other.min.x), Math.Min(min.y, other.min.y), Math.Min(min.z, other.min.z)),
			new(Math.Max(max.x, other.max.x), Math.Max(max.y, other.max.y), Math.Max(max.z, other.max.z)));
	}

	public static class Input
	{
		public static Dictionary<string, float> axes = [];
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}
	public static class Time { public static float time; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string[] scenesInBuild;
		public static Action<string> sceneLoader;
		public static void LoadScene(int sceneBuildIndex) => LoadScene(scenesInBuild[sceneBuildIndex]);
		/// <summary>
		/// Loads immediately, while Unity finishes the load on the next frame.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			GameObject.all.RemoveAll(gameObject => !gameObject.kept);
			sceneLoader(sceneName);
		}
	}
}

namespace UnityEngine.Video
{
	public class VideoPlayer : Component
	{
		public event Action<VideoPlayer> loopPointReached;
		/// <summary>
		/// Fires the end event at once, while Unity raises it when playback reaches the end.
		/// </summary>
		public void Play() => loopPointReached?.Invoke(this);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
