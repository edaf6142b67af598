// Stand-in for the Unity player loop: holds the loaded scene and runs its frames. The host (example/)
// hands in the scene builder, sets the pointer through Input and reads the scene's objects to show them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Called with the scene's name to make the objects of a scene that loads.
		/// </summary>
		public static Action<string> sceneBuilder;

		internal static List<GameObject> scene = new List<GameObject>();

		internal static List<Object> destroys = new List<Object>();

		internal static string levelToLoad;

		public static IEnumerable<GameObject> objects { get { return scene; } }

		internal static IEnumerable<GameObject> Active()
		{
			return scene.Where(o => o.activeInHierarchy);
		}

		/// <summary>
		/// Takes an object out of the scene, as a prefab: it runs no frames, only its clones do.
		/// </summary>
		public static GameObject Prefab(GameObject root)
		{
			Remove(root);
			return root;
		}

		/// <summary>
		/// The old scene's objects go and the builder makes the new one.
		/// </summary>
		public static void Load(string level)
		{
			scene.Clear();
			destroys.Clear();
			levelToLoad = null;
			Physics.touching.Clear();
			Application.loadedLevelName = level;
			sceneBuilder(level);
		}

		/// <summary>
		/// Runs one frame: physics (first, as in Unity, so that Update and LateUpdate see where the
		/// bodies moved), Start, Update, LateUpdate, destroys, then a scene load if one was asked for.
		/// Returns true while the scene is still settling: a scene was loaded, or an active behaviour
		/// has yet to start.
		/// </summary>
		public static bool Frame()
		{
			Physics.Step();
			List<MonoBehaviour> behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy && !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (string step in new[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy && b.started))
				{
					Call(behaviour, step);
				}
			}
			Input.EndFrame();
			foreach (Object gone in destroys)
			{
				if (gone is GameObject gameObject)
				{
					gameObject.transform.parent = null;
					Remove(gameObject);
				}
				else if (gone is Component component)
				{
					component.gameObject.components.Remove(component);
				}
			}
			destroys.Clear();
			if (levelToLoad != null)
			{
				Load(levelToLoad);
				return true;
			}
			return Active().Any(o => o.components.OfType<MonoBehaviour>().Any(b => !b.started));
		}

		/// <summary>
		/// Calls the message on each behaviour of the object, found by name, private or public.
		/// </summary>
		internal static void Send(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
			{
				Call(behaviour, message, argument);
			}
		}

		static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
		{
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
			{
				found.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		static void Remove(GameObject gameObject)
		{
			scene.Remove(gameObject);
			foreach (Transform child in gameObject.transform.children)
			{
				Remove(child.gameObject);
			}
		}
	}
}
