// Stand-in for the Unity engine: the objects and components that src/ calls, doing their work
// plainly. It is not Unity; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		// Copies the prefab and the fields of its components into the scene, then wakes the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject vFrom = (GameObject)original;
			GameObject vCopy = new GameObject(vFrom.name) { tag = vFrom.tag };
			vCopy.transform.position = position;
			vCopy.transform.rotation = rotation;
			foreach (Component c in vFrom.vComponents)
				vCopy.vComponents.Add(c.Copy(vCopy));
			Engine.vScene.Add(vCopy);
			Engine.Wake(vCopy);
			return vCopy;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj) {
			Engine.vDestroyed.Add((GameObject)obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy(GameObject vTo) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = vTo;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool vStarted;

		// Calls the script's message of that name, where it has one.
		internal void SendMessage(string vName) {
			GetType().GetMethod(vName)?.Invoke(this, null);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> vComponents = new List<Component>();

		public GameObject(string name) {
			this.name = name;
		}

		public Light light { get { return GetComponent<Light>(); } }

		public T GetComponent<T>() {
			return vComponents.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			vComponents.Add(c);
			return c;
		}

		// Both searches see only the loaded scene, not prefabs.
		public static GameObject FindWithTag(string tag) {
			return Engine.vScene.Find(go => go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.vScene.FindAll(go => go.tag == tag).ToArray();
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// Turns by the angles, in degrees, about the object's own axes.
		public void Rotate(Vector3 eulers) {
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		// Turns the forward axis toward the target, keeping the world's up.
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float vDegrees = 180 / MathF.PI;
			rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * vDegrees, MathF.Atan2(d.x, d.z) * vDegrees, 0);
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}
	}

	public class Light : Component {
		public Color color;
		public float range = 10;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class AudioSource : Component {
		public int vPlayed;

		// Records that the sound played.
		public void Play() {
			vPlayed++;
		}
	}

	public class Texture2D : Object {
	}
}
