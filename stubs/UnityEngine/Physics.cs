// A stand-in for the Unity engine, which can't run here: vectors, colors, colliders, the camera, raycasts
// and mouse input, written from how the scripts in src/ call them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public override string ToString() => $"({x}, {y})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float this[int index] => index == 0 ? x : index == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public override bool Equals(object other) => other is Vector3 v && v == this;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Collider : Component
	{
		/// <summary>The distance along ray to this collider, where ray meets it.</summary>
		internal virtual bool Hit(Ray ray, out float distance) { distance = 0; return false; }
	}

	public class CapsuleCollider : Collider { public float height; }
	public class CharacterController : Collider { public float height; }

	/// <summary>An axis-aligned box of size centred on its transform's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size;

		internal override bool Hit(Ray ray, out float distance)
		{
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				float low = transform.position[i] - size[i] / 2, high = transform.position[i] + size[i] / 2;
				if (d == 0)
				{
					if (o < low || o > high) far = -1;
					continue;
				}
				float t1 = (low - o) / d, t2 = (high - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest hit within maxDistance on a live collider whose object's layer is in layerMask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			bool found = false;
			foreach (var g in GameObject.all.Where(g => g.Live && (layerMask & 1 << g.layer) != 0))
				foreach (var c in g.components.OfType<Collider>())
					if (c.Hit(ray, out float distance) && distance <= maxDistance)
					{
						maxDistance = distance;
						hitInfo.point = ray.origin + ray.direction * distance;
						found = true;
					}
			return found;
		}
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default" };

		/// <summary>The layer's number, given to a new name on first use.</summary>
		public static int NameToLayer(string layerName)
		{
			if (!names.Contains(layerName)) names.Add(layerName);
			return names.IndexOf(layerName);
		}

		public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
	}

	/// <summary>Looks straight down (-y) from its position, one world unit a screen pixel.</summary>
	public class Camera : Behaviour
	{
		public static Camera main => GameObject.all.Where(g => g.Live).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, 0, pos.y), new Vector3(0, -1, 0));
	}

	public static class Input
	{
		internal static bool clicked, down;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) => button == 0 && down;

		/// <summary>For a host: moves the mouse to position and presses the left button in the next frame.</summary>
		public static void Click(Vector3 position)
		{
			mousePosition = position;
			clicked = true;
		}
	}
}
