// Stand-in for the Unity engine's values, components and services that the game's scripts use: they
// hold the values the scripts set and read. Nothing is drawn or simulated; what a player would hear or
// see of a device or service (a sound, the leaderboard) is printed on standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y, distance = MathF.Sqrt(dx * dx + dy * dy);
			if (distance <= maxDistanceDelta) return target;
			return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	// Only the angles are kept: nothing is rotated.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Floor(float f) => MathF.Floor(f);
		public static float Ceil(float f) => MathF.Ceiling(f);
		public static int FloorToInt(float f) => (int)MathF.Floor(f);
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
		public static int Abs(int value) => Math.Abs(value);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(next(), next(), next()); while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}
		static float next() => (float)random.NextDouble() * 2 - 1;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute) Console.WriteLine("sound " + clip.name);
		}

		public void Stop()
		{
			if (!mute) Console.WriteLine(gameObject.name + " stops");
		}
	}

	public enum RigidbodyConstraints2D { None, FreezePositionX }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1;
		public RigidbodyConstraints2D constraints;
		/// <summary>
		/// Adds the torque straight to angularVelocity in this stub, unlike Unity, where torque
		/// changes the spin through the body's inertia as physics steps.
		/// </summary>
		public void AddTorque(float torque) => angularVelocity += torque;
	}

	public class WheelJoint2D : Behaviour { }
	public class Collider2D : Behaviour { }
	public class Animator : Behaviour { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class Material
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		/// <summary>
		/// Both setters ignore the property name and always change mainTexture or
		/// mainTextureOffset, unlike Unity, where the name picks the shader property.
		/// </summary>
		public void SetTexture(string name, Texture texture) => mainTexture = texture;
		public void SetTextureOffset(string name, Vector2 offset) => mainTextureOffset = offset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	// The sign-in and leaderboard service: sign-in succeeds, and each board keeps the best score reported to it.
	public static class Social
	{
		public static SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();
		static Dictionary<string, long> boards = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (var board in boards) Console.WriteLine($"leaderboard {board.Key}: you {board.Value}");
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("signed in");
			callback(true);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
	}
}
