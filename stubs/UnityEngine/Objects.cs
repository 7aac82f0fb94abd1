// Stands in for the Unity engine and is not the engine: its scene objects, components and frame
// loop, with only the members that the scripts in src/ and the Player call. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		private List<Invocation> invocations = new List<Invocation>();

		private class Invocation
		{
			public string method;
			public double due;
			public float rate;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invocations.Add(new Invocation { method = methodName, due = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke()
		{
			invocations.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			invocations.RemoveAll(i => i.method == methodName);
		}

		// Awake, Start, Update and invoked methods are private in the scripts, so they are called by name.
		internal void Send(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) info.Invoke(this, null);
		}

		internal void RunInvocations()
		{
			foreach (Invocation invocation in invocations.ToArray())
			{
				if (invocations.Contains(invocation) && invocation.due <= Engine.time + 1e-6)
				{
					invocation.due += invocation.rate;
					Send(invocation.method);
				}
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public enum PrimitiveType { Quad }

	public sealed class GameObject : Object
	{
		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public string tag { get; set; }
		public GameObject gameObject { get { return this; } }
		public Transform transform { get; private set; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<MonoBehaviour> Scripts()
		{
			return components.OfType<MonoBehaviour>();
		}

		/// <summary>
		/// Any tag, defined or not, is simply matched here, giving null or an empty array when no
		/// object carries it; Unity throws for a tag that is not defined in the project's tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag).ToArray();
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject primitive = new GameObject(type.ToString());
			primitive.AddComponent<Renderer>();
			primitive.AddComponent<Collider>();
			return primitive;
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; }
		/// <summary>
		/// localRotation is the same value as rotation in this stub, which has no parent
		/// transforms; in Unity it is relative to the parent.
		/// </summary>
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Vector3 angles = rotation.eulerAngles;
			rotation = Quaternion.Euler(angles.x + xAngle, angles.y + yAngle, angles.z + zAngle);
		}
	}

	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
	}

	public class Material
	{
		public Color color { get; set; } = new Color(1, 1, 1);
		public Texture mainTexture { get; set; }

		public void SetTexture(string propertyName, Texture texture)
		{
			// The property name is ignored and the texture always becomes mainTexture, unlike
			// Unity, which sets the shader property that is named.
			mainTexture = texture;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; } = string.Empty;
		public Material material { get; set; } = new Material();
	}

	/// <summary>
	/// Stand-in only, Unity has no such class: the scene's objects and the frame loop that runs them.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static double time;
		internal static string level;

		/// <summary>
		/// Empties the scene, as loading another one does.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			level = null;
		}

		/// <summary>
		/// Runs one frame: Awake and Start for new scripts, Update for all, then the invokes that are
		/// due. Returns the scene that Application.LoadLevel asked for in it, or null.
		/// </summary>
		public static string Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			MonoBehaviour[] scripts = objects.SelectMany(o => o.Scripts()).ToArray();
			MonoBehaviour[] fresh = scripts.Where(s => !s.started).ToArray();
			foreach (MonoBehaviour script in fresh)
			{
				script.started = true;
				script.Send("Awake");
			}
			foreach (MonoBehaviour script in fresh) script.Send("Start");
			foreach (MonoBehaviour script in scripts) script.Send("Update");
			foreach (MonoBehaviour script in scripts) script.RunInvocations();
			string next = level;
			level = null;
			return next;
		}
	}
}
