/*
 * A stand-in for the Unity engine: time, the application, the console, the engine's random
 * numbers, coroutine handles, materials, meshes and gizmos, with the members the library calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float fixedDeltaTime { get; set; } = 0.02f;

		/// <summary>The host's clock: the sum of the frame times run so far.</summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Application
	{
		/// <summary>The stand-in always plays.</summary>
		public static bool isPlaying
		{
			get { return true; }
		}
	}

	/// <summary>Writes each message to standard output, marked with its severity.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("Log: " + message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Random
	{
		/// <summary>The whole state of the generator.</summary>
		public static int seed { get; set; } = Environment.TickCount;

		/// <summary>A number from min up to but not including max; min when max is not above it.</summary>
		public static int Range(int min, int max)
		{
			if (max <= min) return min;

			seed = unchecked(seed * 1103515245 + 12345);
			uint bits = (uint)seed;
			bits ^= bits >> 16;
			bits *= 0x7feb352d;
			bits ^= bits >> 15;
			bits *= 0x846ca68b;
			bits ^= bits >> 16;
			return (int)(min + bits % ((long)max - min));
		}
	}

	/// <summary>A running routine; yielding it waits until it has finished.</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour _owner;
		internal readonly IEnumerator _routine;
		internal object _wait;
		internal int _yieldFrame;
		internal float _resumeTime;
		internal bool _finished;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			_owner = owner;
			_routine = routine;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}

	public class Texture : Object
	{
	}

	public class ComputeBuffer
	{
		public ComputeBuffer(int count, int stride)
		{
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }

		public Vector2[] uv { get; set; }

		public int[] triangles { get; set; }
	}

	/// <summary>A material whose shader has a given set of properties; the Set calls store values to read back.</summary>
	public class Material : Object
	{
		private readonly HashSet<string> _shaderProperties;
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public Material(params string[] shaderProperties)
		{
			_shaderProperties = new HashSet<string>(shaderProperties);
		}

		public bool HasProperty(string name)
		{
			return _shaderProperties.Contains(name);
		}

		public void SetFloat(string name, float value) { _values[name] = value; }
		public void SetBuffer(string name, ComputeBuffer value) { _values[name] = value; }
		public void SetColor(string name, Color value) { _values[name] = value; }
		public void SetMatrix(string name, Matrix4x4 value) { _values[name] = value; }
		public void SetTexture(string name, Texture value) { _values[name] = value; }
		public void SetVector(string name, Vector4 value) { _values[name] = value; }

		public float GetFloat(string name) { return Get<float>(name); }
		public Color GetColor(string name) { return Get<Color>(name); }
		public Matrix4x4 GetMatrix(string name) { return Get<Matrix4x4>(name); }
		public Texture GetTexture(string name) { return Get<Texture>(name); }
		public Vector4 GetVector(string name) { return Get<Vector4>(name); }

		private T Get<T>(string name)
		{
			object value;
			return _values.TryGetValue(name, out value) ? (T)value : default(T);
		}
	}

	/// <summary>Records each line drawn, with its colour, in Host.GizmoLines.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to)
		{
			Host.GizmoLines.Add((from, to, color));
		}
	}
}
