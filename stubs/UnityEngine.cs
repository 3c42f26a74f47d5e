// A stand-in for the Unity engine: only the members this project calls, no physics, no rendering.
using System;
using System.Linq;
using static System.Reflection.BindingFlags;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	public record struct Vector2(float x, float y);

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 up => new(0, 1, 0);
		public static Vector3 right => new(1, 0, 0);
		public static Vector3 forward => new(0, 0, 1);
		public Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public static class Mathf { public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1); }
	/// <summary>
	/// deltaTime is a fixed 1/60 s here; in Unity it is the measured time of the last frame.
	/// </summary>
	public static class Time { public static float deltaTime = 1f / 60; }
	public static class Random { public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min); }
	public static class LayerMask { public static int NameToLayer(string name) => Array.IndexOf(new[] { "Default", "Ground" }, name); }

	public class GameObject
	{
		public int layer;
		public bool activeSelf = true;
		public Transform transform = new();
		List<Component> components = new();
		/// <summary>
		/// SetActive only flips the flag here; in Unity an inactive object gets no Update and no
		/// SendMessage.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			components.Add(new T { gameObject = this });
			return (T)components[^1];
		}

		/// <summary>
		/// A missing receiver is skipped silently here, unlike Unity's default, which reports an
		/// error.
		/// </summary>
		public void SendMessage(string name, object value = null)
		{
			foreach(var component in components)
				for(var type = component.GetType(); type != null; type = type.BaseType)
					if(type.GetMethod(name, Instance | Public | NonPublic | DeclaredOnly) is { } method)
					{
						method.Invoke(component, value == null ? null : new[] { value });
						break;
					}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }
	public class Collider : Component { }
	public class Rigidbody : Component { public Vector3 velocity; public bool useGravity = true; }

	public class Transform
	{
		public Vector3 eulerAngles;
		public Vector3 forward => Forward(eulerAngles * (MathF.PI / 180));
		static Vector3 Forward(Vector3 a) => new(MathF.Sin(a.y) * MathF.Cos(a.x), -MathF.Sin(a.x), MathF.Cos(a.y) * MathF.Cos(a.x));
	}
}
