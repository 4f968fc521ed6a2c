// A plain stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that
// the game's scripts and the example host call, and the engine's own part, the player loop, that the
// host drives. It renders nothing and plays no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// The clone carries the original's name and takes the given place; the prefabs of this
		// scene hold no scripts of their own.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>(){
			return gameObject.GetComponents<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		// Calls the method of that name, private ones too, as the engine does; false when there is none.
		internal bool Call(string methodName, object value = null){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null){
				return false;
			}
			object[] args = method.GetParameters().Length == 0 ? null : new object[]{ value };
			object result = method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			if (result is IEnumerator){
				PlayerLoop.Step((IEnumerator)result);
			}
			return true;
		}

		public void Invoke(string methodName, float time){
			PlayerLoop.Schedule(time, () => Call(methodName));
		}

		public void StartCoroutine(string methodName){
			Call(methodName);
		}
	}

	public class GameObject : Object {
		public Transform transform;
		List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>(){
			T[] found = GetComponents<T>();
			return found.Length == 0 ? default(T) : found[0];
		}

		public T[] GetComponents<T>(){
			List<T> found = new List<T>();
			foreach (Component component in components){
				if (component is T){
					found.Add((T)(object)component);
				}
			}
			return found.ToArray();
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive(bool value){
			active = value;
		}

		// Only active objects are found.
		public static GameObject Find(string name){
			foreach (GameObject obj in PlayerLoop.objects){
				if (obj.active && obj.name == name){
					return obj;
				}
			}
			return null;
		}

		public void SendMessage(string methodName){
			SendMessage(methodName, null);
		}

		// Every script of the object that has the method gets the call, as in Unity.
		public void SendMessage(string methodName, object value){
			bool received = false;
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>()){
				received |= script.Call(methodName, value);
			}
			if (!received){
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}
	}

	public class Rigidbody : Component {
		public void MovePosition(Vector3 position){
			transform.position = position;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material instance;

		public Material material {
			get {
				if (instance == null){
					instance = new Material();
				}
				return instance;
			}
		}
	}

	public class Material {
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset){
			offsets[name] = offset;
		}

		public Vector2 GetTextureOffset(string name){
			Vector2 offset;
			offsets.TryGetValue(name, out offset);
			return offset;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public int playCount;

		public void PlayOneShot(AudioClip clip){
			playCount++;
		}
	}

	public class Animator : Behaviour {
		public string lastTrigger;

		public void SetTrigger(string name){
			lastTrigger = name;
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	// Holds the Euler angles it was made from; they are read back each within 0 to 360, as Unity
	// reads them back from a rotation.
	public struct Quaternion {
		Vector3 euler;

		public static Quaternion Euler(float x, float y, float z){
			Quaternion rotation;
			rotation.euler = new Vector3(x, y, z);
			return rotation;
		}

		public Vector3 eulerAngles {
			get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); }
		}

		static float Wrap(float angle){
			angle %= 360.0f;
			return angle < 0.0f ? angle + 360.0f : angle;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public static class GUI {
		// The text that the last TextField drew.
		public static string lastText;

		public static string TextField(Rect position, string text, GUIStyle style){
			lastText = text;
			return text;
		}
	}

	public static class Screen {
		public static int width {
			get { return 363; }
		}

		public static int height {
			get { return 545; }
		}
	}

	public static class Application {
		public static int targetFrameRate;
		public static bool isEditor;

		public static void OpenURL(string url){
			Console.WriteLine("OpenURL " + url);
		}
	}

	// Kept in a file in the working directory, so the next launch reads what this one saved.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values(){
			if (values == null){
				values = new Dictionary<string, string>();
				if (File.Exists(FileName)){
					foreach (string line in File.ReadAllLines(FileName)){
						string[] pair = line.Split('\t');
						values[pair[0]] = pair[1];
					}
				}
			}
			return values;
		}

		static void Write(){
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values()){
				lines.Add(pair.Key + "\t" + pair.Value);
			}
			File.WriteAllLines(FileName, lines);
		}

		public static int GetInt(string key, int defaultValue){
			int value;
			return int.TryParse(GetString(key, null), out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue){
			string value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value){
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value){
			Values()[key] = value;
			Write();
		}

		public static void DeleteAll(){
			Values().Clear();
			Write();
		}
	}

	public static class Time {
		public static int frameCount;

		public static float deltaTime {
			get { return 1.0f / 30.0f; }
		}

		public static float time {
			get { return frameCount * deltaTime; }
		}
	}

	public static class Mathf {
		public static float Abs(float f){
			return Math.Abs(f);
		}

		public static int Abs(int value){
			return Math.Abs(value);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max){
			return generator.Next(min, max);
		}

		public static float value {
			get { return (float)generator.NextDouble(); }
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	// The engine's own part, which Unity runs by itself: the host calls it to run the frames, to tap
	// an object, to quit and to clear the scene for a fresh launch.
	public static class PlayerLoop {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<KeyValuePair<float, Action>> due = new List<KeyValuePair<float, Action>>();

		public static IReadOnlyList<GameObject> Objects {
			get { return objects; }
		}

		internal static void Schedule(float seconds, Action action){
			due.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
		}

		// Runs a coroutine on to its next yield; after a WaitForSeconds it goes on once that time has
		// passed, else in the next frame.
		internal static void Step(IEnumerator routine){
			if (routine.MoveNext()){
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Schedule(wait == null ? 0.0f : wait.seconds, () => Step(routine));
			}
		}

		static List<MonoBehaviour> Scripts(){
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject obj in objects.ToArray()){
				scripts.AddRange(obj.GetComponents<MonoBehaviour>());
			}
			return scripts;
		}

		// One frame: Awake once for each new script, then Start once for each, then Update on each
		// enabled script of an active object, then the Invokes and coroutines that are due, then OnGUI.
		public static void RunFrame(){
			foreach (MonoBehaviour script in Scripts()){
				if (!script.awoken && script.gameObject.activeSelf){
					script.awoken = true;
					script.Call("Awake");
				}
			}
			foreach (MonoBehaviour script in Scripts()){
				if (script.awoken && !script.started && script.enabled){
					script.started = true;
					script.Call("Start");
				}
			}
			foreach (MonoBehaviour script in Scripts()){
				if (script.started && script.enabled && script.gameObject.activeSelf){
					script.Call("Update");
				}
			}
			foreach (KeyValuePair<float, Action> item in due.ToArray()){
				if (item.Key <= Time.time + 0.0001f){
					due.Remove(item);
					item.Value();
				}
			}
			foreach (MonoBehaviour script in Scripts()){
				if (script.started && script.enabled && script.gameObject.activeSelf){
					script.Call("OnGUI");
				}
			}
			Time.frameCount++;
		}

		public static void Tap(GameObject target){
			foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>()){
				script.Call("OnMouseDown");
			}
		}

		public static void Quit(){
			foreach (MonoBehaviour script in Scripts()){
				script.Call("OnApplicationQuit");
			}
		}

		public static void Clear(){
			objects.Clear();
			due.Clear();
			Time.frameCount = 0;
			GUI.lastText = null;
		}
	}
}
