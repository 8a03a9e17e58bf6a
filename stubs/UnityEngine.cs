// A plain stand-in for the Unity engine: only what CandyWar's code uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		public static GameObject Instantiate(GameObject original)
		{
			var copy = new GameObject();
			copy.SetActive(false);
			// The copy gets a new Transform, so its scale and rotation start at defaults, and its
			// components are shallow member copies. Unity copies the transform values into the
			// clone.
			foreach (var component in original._components.Skip(1))
			{
				copy.Attach((Component)component.MemberwiseClone());
			}
			copy.SetActive(original.activeSelf);
			return copy;
		}

		public static void Destroy(GameObject obj)
		{
			// The object and its components stay in place and keep responding, because they are
			// only deactivated and sent OnDestroy. Unity removes the object at the end of the
			// frame.
			obj.SetActive(false);
			obj.SendMessage("OnDestroy");
		}

		public static void Destroy(Material material)
		{
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> _components = new();

		public GameObject() => AddComponent<Transform>();

		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)_components[0];

		public T AddComponent<T>() where T : Component, new() => Attach(new T());

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			_components.Add(component);
			return component;
		}

		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				activeSelf = value;
				SendMessage(value ? "OnEnable" : "OnDisable");
			}
		}

		public void SendMessage(string methodName) => _components.ForEach(component => component.Call(methodName));
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponentInParent<T>() where T : Component => gameObject._components.OfType<T>().FirstOrDefault() ?? transform.parent?.GetComponentInParent<T>();

		internal void Call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Time.s_invokes.Add((this, Time.time + time, methodName));

		public void CancelInvoke() => Time.s_invokes.RemoveAll(invoke => invoke.target == this);
	}

	public static class Time
	{
		internal static readonly List<(MonoBehaviour target, float due, string methodName)> s_invokes = new();

		public static float time { get; private set; }

		// The stand-in's frame loop: moves the clock on, running each Invoke that falls due.
		public static void Advance(float seconds)
		{
			time += seconds;
			foreach (var invoke in s_invokes.Where(invoke => invoke.due <= time).ToList())
			{
				if (s_invokes.Remove(invoke))
				{
					invoke.target.Call(invoke.methodName);
				}
			}
		}
	}

	public class Renderer : Component
	{
		public Material[] materials;
	}

	public class Material
	{
		public Texture2D mainTexture;
	}

	public class Texture2D
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 one => new(1f, 1f, 1f);

		public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Random
	{
		public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
	}
}
