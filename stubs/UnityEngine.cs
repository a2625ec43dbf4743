// A plain stand-in for the Unity engine, which does not run here. It turns about the vertical axis only.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 forward => new Vector3(0, 0, 1);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
	float yaw;
	/// <summary>
	/// This keeps only the y angle and drops x and z, unlike Unity, which rotates about all three
	/// axes.
	/// </summary>
	public static Quaternion Euler(float x, float y, float z) => new Quaternion { yaw = y * MathF.PI / 180 };
	public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(v.x * MathF.Cos(q.yaw) + v.z * MathF.Sin(q.yaw), v.y, v.z * MathF.Cos(q.yaw) - v.x * MathF.Sin(q.yaw));
}

public static class Mathf
{
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
	public static float LerpAngle(float a, float b, float t) => Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t);
}

/// <summary>
/// Time.time never advances here and deltaTime stays fixed, unlike Unity, which updates both each
/// frame.
/// </summary>
public static class Time { public static float time, deltaTime = 0.02f; }

public static class PlayerPrefs
{
	static Dictionary<string, float> values = new();

	public static void SetFloat(string key, float value) => values[key] = value;
	public static float GetFloat(string key) => values.GetValueOrDefault(key);
	public static void SetInt(string key, int value) => values[key] = value;
	public static int GetInt(string key) => (int)GetFloat(key);
}

public class GameObject
{
	public Transform transform;
	public bool activeSelf = true;
	internal List<Component> components = new();

	public GameObject() => transform = AddComponent<Transform>();
	public void SetActive(bool value) => activeSelf = value;

	public T AddComponent<T>() where T : Component, new()
	{
		components.Add(new T { gameObject = this });
		return (T)components[^1];
	}
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => (T)(object)gameObject.components.Find(c => c is T);
}

public class MonoBehaviour : Component { }
public class Camera : Component { public float fieldOfView; }
/// <summary>
/// Velocity is only stored here and nothing moves the body, unlike Unity physics.
/// </summary>
public class Rigidbody : Component { public Vector3 velocity; }
public class AudioClip { }
public class AudioSource : Component { public int plays; public void PlayOneShot(AudioClip clip) => plays++; }

public class Transform : Component
{
	public Vector3 position, eulerAngles;
	List<Transform> children = new();

	public void SetParent(Transform parent) => parent.children.Add(this);
	public Transform GetChild(int index) => children[index];
	public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Euler(0, -eulerAngles.y, 0) * direction;

	public void LookAt(Transform target) => eulerAngles.y = (MathF.Atan2(target.position.x - position.x, target.position.z - position.z) * 180 / MathF.PI + 360) % 360;
}
