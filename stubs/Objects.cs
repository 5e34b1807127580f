// Stand-in for the Unity engine: objects and their components, the camera, colliders, the ray cast
// and the speaker. There are no parents: each transform is its own, local is world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (var component in components)
				if (component is T found) return found;
			return default(T);
		}

		/// <summary>Calls the named method, if it has one, on each script of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (var component in components.ToArray())
				if (component is MonoBehaviour script) Engine.Call(script, methodName);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		/// <summary>The rotation as degrees about z, then x, then y, each in [0, 360).</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double n = Math.Sqrt(rotation.x * rotation.x + rotation.y * rotation.y + rotation.z * rotation.z + rotation.w * rotation.w);
				double x = rotation.x / n, y = rotation.y / n, z = rotation.z / n, w = rotation.w / n;
				return new Vector3(
					Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
					Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
			set
			{
				double hx = value.x * Math.PI / 360, hy = value.y * Math.PI / 360, hz = value.z * Math.PI / 360;
				double sx = Math.Sin(hx), cx = Math.Cos(hx), sy = Math.Sin(hy), cy = Math.Cos(hy), sz = Math.Sin(hz), cz = Math.Cos(hz);
				rotation = new Quaternion(
					(float)(cz * cy * sx + cx * sy * sz),
					(float)(cz * cx * sy - cy * sx * sz),
					(float)(cx * cy * sz - cz * sx * sy),
					(float)(cx * cy * cz + sx * sy * sz));
			}
		}

		static float Degrees(double radians)
		{
			float degrees = (float)(((radians * 180 / Math.PI) % 360 + 360) % 360);
			return degrees >= 360 ? 0 : degrees;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>A ray from the screen point at the camera's depth straight into the scene, one world unit a pixel.</summary>
		public Ray ScreenPointToRay(Vector2 point)
		{
			return new Ray { origin = new Vector3(point.x, point.y, transform.position.z), direction = new Vector3(0, 0, 1) };
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform;
	}

	public abstract class Collider : Behaviour
	{
		/// <summary>How far along the ray it enters this collider; null when it misses or starts inside.</summary>
		internal abstract float? Enter(Ray ray);
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float? Enter(Ray ray)
		{
			float ox = ray.origin.x - transform.position.x, oy = ray.origin.y - transform.position.y, oz = ray.origin.z - transform.position.z;
			float b = ox * ray.direction.x + oy * ray.direction.y + oz * ray.direction.z;
			float d = b * b - (ox * ox + oy * oy + oz * oz - radius * radius);
			float t = d < 0 ? -1 : -b - (float)Math.Sqrt(d);
			return t > 0 ? t : null;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal override float? Enter(Ray ray)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = ray.origin[axis] - transform.position[axis], d = ray.direction[axis], half = size[axis] / 2;
				if (d == 0)
				{
					if (Math.Abs(o) > half) return null;
					continue;
				}
				float t1 = (-half - o) / d, t2 = (half - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near > 0 && near <= far ? near : null;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider, on an active object, that the ray meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (var o in Engine.objects)
				foreach (var component in o.components)
					if (o.activeSelf && component is Collider collider && collider.enabled && collider.Enter(ray) is float t && t < nearest)
					{
						nearest = t;
						hit.collider = collider;
						hit.transform = collider.transform;
					}
			return hit.collider != null;
		}
	}

	/// <summary>The phone's speaker: each sound played is a line on standard output.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play() { Console.WriteLine($"play {name} (volume {volume})"); }
	}

	public class Sprite { }
}
