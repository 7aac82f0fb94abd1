// Stands in for the Unity engine and is not the engine: input, camera, physics, files, sound and the
// Android activity, with only the members that the scripts in src/ and the Player call. The
// activity, the sounds and the log are printed, one line each, and nothing more is done with them.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Set by the frame loop for each frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp, escape;

		public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
		public static bool GetKey(KeyCode key) { return key == KeyCode.Escape && escape; }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 800; } }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	/// <summary>
	/// An orthographic camera of size 10 at the origin: 10 world units to half the screen's height.
	/// </summary>
	public class Camera : Behaviour
	{
		private const float PIXELS_PER_UNIT = 40f;

		public static Camera main
		{
			get
			{
				GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
				return obj == null ? null : obj.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = new Vector3((position.x - Screen.width / 2) / PIXELS_PER_UNIT, (position.y - Screen.height / 2) / PIXELS_PER_UNIT, 0) };
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * PIXELS_PER_UNIT + Screen.width / 2, position.y * PIXELS_PER_UNIT + Screen.height / 2, 0);
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest (lowest z) collider whose box, position plus or minus half its scale, holds
		/// the ray's point.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (GameObject obj in Engine.objects)
			{
				Collider collider = obj.GetComponent<Collider>();
				Vector3 p = obj.transform.position, s = obj.transform.localScale;
				if (collider != null && Math.Abs(ray.origin.x - p.x) <= s.x / 2 && Math.Abs(ray.origin.y - p.y) <= s.y / 2
					&& (hit.collider == null || p.z < hit.collider.transform.position.z))
				{
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The file at path, without its extension, under the Resources folder beside the binaries: a
		/// WAV file as an AudioClip, any other as a Texture2D; null when there is none.
		/// </summary>
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			if (file.EndsWith(".wav")) return new AudioClip(file);
			return new Texture2D { name = Path.GetFileNameWithoutExtension(file) };
		}
	}

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		public static string persistentDataPath { get; set; }

		/// <summary>
		/// The frame loop loads the scene when the frame ends.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.level = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("log " + message);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// Reads a WAV file; its length comes from the header's byte rate and data size.
		/// </summary>
		internal AudioClip(string path)
		{
			byte[] wav = File.ReadAllBytes(path);
			name = Path.GetFileNameWithoutExtension(path);
			length = (float)BitConverter.ToInt32(wav, 40) / BitConverter.ToInt32(wav, 28);
			isReadyToPlay = true;
		}

		public float length { get; private set; }
		public bool isReadyToPlay { get; private set; }
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	/// <summary>
	/// Reads a file:// url from disk.
	/// </summary>
	public class WWW
	{
		private string path;

		public WWW(string url)
		{
			path = new Uri(url).LocalPath;
		}

		public AudioClip GetAudioClip(bool threeD, bool stream)
		{
			return new AudioClip(path);
		}
	}

	/// <summary>
	/// The game's Android activity, which the host provides: each call is printed as
	/// "activity METHOD ARG", and nothing more is done.
	/// </summary>
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("activity " + methodName + " " + string.Join(" ", args));
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject();
		}
	}
}
