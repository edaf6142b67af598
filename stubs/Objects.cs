// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, MonoBehaviour):
// only what the game's scripts, the example and the tests call. Positions add up without rotation or scale.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Clones a GameObject with its children and components into the loaded scene, named as Unity
		/// names clones. The rotation is not kept.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone(null, original.name + "(Clone)");
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// A GameObject (with its children) or a component goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroys.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get; private set; }

		/// <summary>
		/// A new object joins the loaded scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.Active().FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.Active().FirstOrDefault(o => o.tag == tag);
		}

		internal GameObject Clone(Transform parent, string cloneName)
		{
			GameObject copy = new GameObject(cloneName) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				copy.components.Add(component.CopyTo(copy));
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone(copy.transform, child.name);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		public void Translate(float x, float y, float z)
		{
			localPosition += new Vector3(x, y, z);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}
}
