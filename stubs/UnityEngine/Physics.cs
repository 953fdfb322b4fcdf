// Stand-in for the Unity engine: a plain physics step with box and sphere colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		/// <summary>
		/// Has no effect here, since Step never rotates a body; Unity simulates angular motion and
		/// uses this flag to stop it.
		/// </summary>
		public bool freezeRotation;
		public float mass = 1;
		public float drag;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		/// <summary>
		/// Changes velocity as soon as it is called, while Unity stores the force and applies it
		/// during the next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic)
				return;
			switch (mode)
			{
			case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
			case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			default: velocity += force; break;
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null)
						return rb;
				}
				return null;
			}
		}

		internal Vector3 Center(Vector3 local)
		{
			return transform.TransformPoint(local);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 HalfExtents
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	/// <summary>
	/// Holds only the other collider, while Unity's Collision also gives contact points, impulse
	/// and relative velocity.
	/// </summary>
	public class Collision
	{
		public Collider collider;

		public Transform transform
		{
			get { return collider.transform; }
		}

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>
		/// These apply to every contact, while Unity takes bounciness and friction from each
		/// collider's physic material, and its default material does not bounce.
		/// </summary>
		const float Bounciness = 0.5f, BounceThreshold = 2, Friction = 0.6f;
		const int DefaultRaycastLayers = ~(1 << 2);
		static readonly Dictionary<(int, int), (Collider, Collider)> touching = new Dictionary<(int, int), (Collider, Collider)>();

		internal static void Reset()
		{
			touching.Clear();
			gravity = new Vector3(0, -9.81f, 0);
		}

		static bool Live(Collider c)
		{
			return c && c.enabled && c.gameObject.activeInHierarchy;
		}

		static bool Dynamic(Rigidbody rb)
		{
			return rb != null && !rb.isKinematic;
		}

		static bool Listens(Collider c)
		{
			foreach (Component x in c.gameObject.components)
				if (x is MonoBehaviour mb && (mb.Has("OnTriggerEnter") || mb.Has("OnTriggerExit") || mb.Has("OnCollisionEnter")))
					return true;
			return false;
		}

		// One fixed step: move the bodies, then report overlaps that start or end.
		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Engine.bodies.ToArray())
			{
				if (!rb || rb.isKinematic || !rb.gameObject.activeInHierarchy)
					continue;
				if (rb.useGravity)
					rb.velocity += gravity * dt;
				rb.velocity = rb.velocity * Math.Max(0, 1 - rb.drag * dt);
				rb.transform.position += rb.velocity * dt;
			}
			List<Collider> live = new List<Collider>();
			List<Rigidbody> rbs = new List<Rigidbody>();
			List<bool> takesPart = new List<bool>();
			foreach (Collider c in Engine.colliders)
				if (Live(c))
				{
					Rigidbody rb = c.attachedRigidbody;
					live.Add(c);
					rbs.Add(rb);
					takesPart.Add(rb != null || Listens(c));
				}
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			List<(Collider, Collider, Collision, Collision)> entered = new List<(Collider, Collider, Collision, Collision)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					// Two colliders with no Rigidbody at all still get trigger messages here when
					// one object listens for them; Unity sends trigger messages only when at least
					// one side has a Rigidbody.
					if (!takesPart[i] && !takesPart[j])
						continue;
					Collider a = live[i], b = live[j];
					if (rbs[i] != null && rbs[i] == rbs[j])
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger && !Dynamic(rbs[i]) && !Dynamic(rbs[j]))
						continue;
					Vector3 normal;
					float depth;
					if (!Overlap(a, b, out normal, out depth))
						continue;
					(int, int) key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
					now.Add(key);
					bool isNew = !touching.ContainsKey(key);
					touching[key] = (a, b);
					if (trigger)
					{
						if (isNew)
							entered.Add((a, b, null, null));
						continue;
					}
					Resolve(rbs[i], rbs[j], normal, depth);
					if (isNew)
						entered.Add((a, b, new Collision { collider = b }, new Collision { collider = a }));
				}
			List<(Collider, Collider)> exited = new List<(Collider, Collider)>();
			foreach (KeyValuePair<(int, int), (Collider, Collider)> kv in new List<KeyValuePair<(int, int), (Collider, Collider)>>(touching))
				if (!now.Contains(kv.Key))
				{
					touching.Remove(kv.Key);
					Collider a = kv.Value.Item1, b = kv.Value.Item2;
					if ((a.isTrigger || b.isTrigger) && Live(a) && Live(b))
						exited.Add((a, b));
				}
			// Only OnTriggerEnter, OnTriggerExit and OnCollisionEnter are sent; Unity also sends
			// OnTriggerStay, OnCollisionStay and OnCollisionExit.
			foreach ((Collider a, Collider b, Collision ca, Collision cb) in entered)
			{
				if (ca == null)
				{
					Send(a, "OnTriggerEnter", b);
					Send(b, "OnTriggerEnter", a);
				}
				else
				{
					Send(a, "OnCollisionEnter", ca);
					Send(b, "OnCollisionEnter", cb);
				}
			}
			foreach ((Collider a, Collider b) in exited)
			{
				Send(a, "OnTriggerExit", b);
				Send(b, "OnTriggerExit", a);
			}
		}

		static void Send(Collider to, string message, object arg)
		{
			if (!Live(to))
				return;
			Engine.SendToObject(to.gameObject, message, arg);
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject)
				Engine.SendToObject(rb.gameObject, message, arg);
		}

		// normal points from b to a.
		static void Resolve(Rigidbody ra, Rigidbody rb, Vector3 normal, float depth)
		{
			bool da = Dynamic(ra), db = Dynamic(rb);
			if (da && db)
			{
				Bounce(ra, normal, depth / 2);
				Bounce(rb, -normal, depth / 2);
			}
			else if (da)
				Bounce(ra, normal, depth);
			else if (db)
				Bounce(rb, -normal, depth);
		}

		static void Bounce(Rigidbody body, Vector3 normal, float depth)
		{
			body.transform.position += normal * depth;
			float vn = Vector3.Dot(body.velocity, normal);
			if (vn >= 0)
				return;
			Vector3 tangent = body.velocity - normal * vn;
			float e = -vn > BounceThreshold ? Bounciness : 0;
			float impulse = -vn * (1 + e);
			// Friction acts on a bounce; a ball rolling along a surface is slowed by its drag alone.
			float t = tangent.magnitude;
			if (t > 0 && e > 0)
				tangent = tangent * (Math.Max(0, t - Friction * impulse) / t);
			body.velocity = tangent - normal * (vn * e);
		}

		static bool Overlap(Collider a, Collider b, out Vector3 normal, out float depth)
		{
			normal = Vector3.zero;
			depth = 0;
			if (a is SphereCollider sa && b is SphereCollider sb)
			{
				Vector3 d = sa.Center(sa.center) - sb.Center(sb.center);
				float r = sa.WorldRadius + sb.WorldRadius, m = d.magnitude;
				if (m >= r)
					return false;
				normal = m > 1e-6f ? d / m : Vector3.up;
				depth = r - m;
				return true;
			}
			if (a is SphereCollider s1 && b is BoxCollider b1)
				return SphereBox(s1, b1, out normal, out depth);
			if (a is BoxCollider b2 && b is SphereCollider s2)
			{
				bool hit = SphereBox(s2, b2, out normal, out depth);
				normal = -normal;
				return hit;
			}
			if (a is BoxCollider ba && b is BoxCollider bb)
				return BoxBox(ba, bb, out normal, out depth);
			return false;
		}

		// normal points from the box to the sphere.
		static bool SphereBox(SphereCollider s, BoxCollider box, out Vector3 normal, out float depth)
		{
			Quaternion rot = box.transform.rotation;
			Vector3 bc = box.Center(box.center), h = box.HalfExtents;
			Vector3 local = Quaternion.Inverse(rot) * (s.Center(s.center) - bc);
			Vector3 closest = new Vector3(Mathf.Clamp(local.x, -h.x, h.x), Mathf.Clamp(local.y, -h.y, h.y), Mathf.Clamp(local.z, -h.z, h.z));
			Vector3 d = local - closest;
			float r = s.WorldRadius, m = d.magnitude;
			normal = Vector3.zero;
			depth = 0;
			if (m >= r)
				return false;
			if (m > 1e-6f)
			{
				normal = rot * (d / m);
				depth = r - m;
				return true;
			}
			// centre inside the box: out through the nearest face
			float dx = h.x - Math.Abs(local.x), dy = h.y - Math.Abs(local.y), dz = h.z - Math.Abs(local.z);
			Vector3 n;
			if (dy <= dx && dy <= dz)
			{
				n = new Vector3(0, local.y < 0 ? -1 : 1, 0);
				depth = dy + r;
			}
			else if (dx <= dz)
			{
				n = new Vector3(local.x < 0 ? -1 : 1, 0, 0);
				depth = dx + r;
			}
			else
			{
				n = new Vector3(0, 0, local.z < 0 ? -1 : 1);
				depth = dz + r;
			}
			normal = rot * n;
			return true;
		}

		static void Bounds(BoxCollider box, out Vector3 min, out Vector3 max)
		{
			Vector3 c = box.Center(box.center), h = box.HalfExtents;
			Quaternion rot = box.transform.rotation;
			Vector3 ex = Abs(rot * new Vector3(h.x, 0, 0)) + Abs(rot * new Vector3(0, h.y, 0)) + Abs(rot * new Vector3(0, 0, h.z));
			min = c - ex;
			max = c + ex;
		}

		static Vector3 Abs(Vector3 v)
		{
			return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		}

		/// <summary>
		/// Compares the world-axis bounds of the two boxes, while Unity tests the rotated boxes
		/// themselves. As a result, rotated boxes touch over a larger region here, and the push-out
		/// normal is always a world axis.
		/// </summary>
		static bool BoxBox(BoxCollider a, BoxCollider b, out Vector3 normal, out float depth)
		{
			Vector3 amin, amax, bmin, bmax;
			Bounds(a, out amin, out amax);
			Bounds(b, out bmin, out bmax);
			normal = Vector3.zero;
			depth = 0;
			float ox = Math.Min(amax.x, bmax.x) - Math.Max(amin.x, bmin.x);
			float oy = Math.Min(amax.y, bmax.y) - Math.Max(amin.y, bmin.y);
			float oz = Math.Min(amax.z, bmax.z) - Math.Max(amin.z, bmin.z);
			if (ox <= 0 || oy <= 0 || oz <= 0)
				return false;
			Vector3 d = (amin + amax) - (bmin + bmax);
			if (oy <= ox && oy <= oz)
			{
				normal = new Vector3(0, d.y < 0 ? -1 : 1, 0);
				depth = oy;
			}
			else if (ox <= oz)
			{
				normal = new Vector3(d.x < 0 ? -1 : 1, 0, 0);
				depth = ox;
			}
			else
			{
				normal = new Vector3(0, 0, d.z < 0 ? -1 : 1);
				depth = oz;
			}
			return true;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0)
				return false;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Engine.colliders)
			{
				if (!Live(c) || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float t;
				Vector3 n;
				if (!RayHit(c, origin, dir, out t, out n) || t > best)
					continue;
				best = t;
				found = true;
				hitInfo = new RaycastHit { collider = c, distance = t, point = origin + dir * t, normal = n };
			}
			return found;
		}

		/// <summary>
		/// A ray that starts inside a sphere or box hits it at distance 0, and a box then gives a
		/// zero normal; Unity's raycast does not detect a collider that contains its origin.
		/// </summary>
		static bool RayHit(Collider c, Vector3 o, Vector3 d, out float t, out Vector3 n)
		{
			t = 0;
			n = Vector3.zero;
			if (c is SphereCollider s)
			{
				Vector3 center = s.Center(s.center), oc = o - center;
				float r = s.WorldRadius, b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - r * r;
				if (q > 0 && b > 0)
					return false;
				float disc = b * b - q;
				if (disc < 0)
					return false;
				t = Math.Max(0, -b - (float)Math.Sqrt(disc));
				n = (o + d * t - center).normalized;
				return true;
			}
			if (c is BoxCollider box)
			{
				Quaternion inv = Quaternion.Inverse(box.transform.rotation);
				Vector3 lo = inv * (o - box.Center(box.center)), ld = inv * d, h = box.HalfExtents;
				float tmin = 0, tmax = float.MaxValue;
				int axis = -1;
				float[] po = { lo.x, lo.y, lo.z }, pd = { ld.x, ld.y, ld.z }, ph = { h.x, h.y, h.z };
				for (int k = 0; k < 3; k++)
				{
					if (Math.Abs(pd[k]) < 1e-9f)
					{
						if (po[k] < -ph[k] || po[k] > ph[k])
							return false;
						continue;
					}
					float t1 = (-ph[k] - po[k]) / pd[k], t2 = (ph[k] - po[k]) / pd[k];
					if (t1 > t2)
					{
						float x = t1;
						t1 = t2;
						t2 = x;
					}
					if (t1 > tmin)
					{
						tmin = t1;
						axis = k;
					}
					tmax = Math.Min(tmax, t2);
					if (tmin > tmax)
						return false;
				}
				t = tmin;
				if (axis >= 0)
				{
					float[] nn = new float[3];
					nn[axis] = pd[axis] > 0 ? -1 : 1;
					n = box.transform.rotation * new Vector3(nn[0], nn[1], nn[2]);
				}
				return true;
			}
			return false;
		}
	}
}
