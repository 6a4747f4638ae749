// A plain stand-in for the Unity members that the scripts call; Unity is not rebuilt.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new();

		public GameObject() => transform = AddComponent<Transform>();

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.Find(component => component is T) as T;

		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
			{
				// Unlike Unity, whose default option logs an error when no component has the
				// method, a missing method is skipped here.
				component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		Transform parent;
		List<Transform> children = new();
		Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Vector3 position
		{
			get => (parent?.position ?? default) + localPosition;
			set => localPosition = value - (parent?.position ?? default);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent = newParent;
			newParent.children.Add(this);
		}

		public void LookAt(Transform target)
		{
			Vector3 toTarget = target.position - position;
			// Only the yaw is set, from the horizontal offset, where Unity's LookAt sets the full
			// rotation.
			localEulerAngles.y = (MathF.Atan2(toTarget.x, toTarget.z) * 180 / MathF.PI + 360) % 360;
		}
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static float Distance(Vector3 a, Vector3 b) => System.Numerics.Vector3.Distance(new(a.x, a.y, a.z), new(b.x, b.y, b.z));
	}

	public class Color
	{
		public static readonly Color white = new(), red = new();
	}

	public record struct Rect(float x, float y, float width, float height);

	public class Material
	{
		public Color color;
	}

	public class MeshRenderer : Component
	{
		public Material material = new();
	}

	public class Light : Component
	{
		public float intensity;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
	}

	public class Collider : Component
	{
	}

	public record Collision(Collider collider, ContactPoint[] contacts);

	public record struct ContactPoint(Vector3 point);

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	public static class Time
	{
		public static float timeSinceLevelLoad;
	}

	public static class Random
	{
		public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			// No scene is loaded here, unlike Unity; only the index is stored and the level clock
			// reset.
			loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
		}
	}
}

namespace UnityEngine.UI
{
}
