// Stand-in for the Unity engine: plain physics with no rotation, bounce or friction. A collider is
// the box of its object's position and localScale; a rigidbody falls, moves with its velocity and
// is pushed out of solid colliders that have no rigidbody; a pair that starts to touch sends
// OnTriggerEnter or OnCollisionEnter to both objects, once until they part.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {
		public bool useGravity = true;
		public Vector3 velocity;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		public void AddForce (Vector3 force) {
			AddForce(force, ForceMode.Force);
		}

		public void AddForce (Vector3 force, ForceMode mode) {
			velocity += force * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
		}
	}

	public class Collider : Component {
		public bool isTrigger;

		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public struct ContactPoint {
		public Vector3 point;
		public Collider otherCollider;
	}

	public class Collision {
		public ContactPoint[] contacts;
	}

	internal static class Physics {
		const float tocco = 0.01f;
		static HashSet<(Collider, Collider)> coppie = new HashSet<(Collider, Collider)>();

		internal static void Clear () {
			coppie.Clear();
		}

		internal static void Step () {
			float dt = Time.deltaTime;
			List<Collider> colliders = new List<Collider>();
			List<Rigidbody> corpi = new List<Rigidbody>();
			HashSet<Collider> mobili = new HashSet<Collider>();
			foreach (GameObject g in Scene.objects)
				foreach (Component c in g.components) {
					if (c is Collider)
						colliders.Add((Collider)c);
					if (c is Collider && g.rigidbody != null)
						mobili.Add((Collider)c);
					if (c is Rigidbody)
						corpi.Add((Rigidbody)c);
				}
			foreach (Rigidbody corpo in corpi) {
				if (corpo.useGravity)
					corpo.velocity += new Vector3(0, -9.81f, 0) * dt;
				corpo.position += corpo.velocity * dt;
				Collider proprio = corpo.collider;
				if (proprio != null && !proprio.isTrigger)
					foreach (Collider muro in colliders)
						if (!muro.isTrigger && !mobili.Contains(muro))
							Spingi(corpo, proprio.bounds, muro.bounds);
			}
			// each pair of which at least one moves, in scene order
			HashSet<(Collider, Collider)> ora = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = 0; j < colliders.Count && mobili.Contains(colliders[i]); j++) {
					if (j == i || (j < i && mobili.Contains(colliders[j])))
						continue;
					Collider a = colliders[Math.Min(i, j)], b = colliders[Math.Max(i, j)];
					if (a.gameObject == b.gameObject || !Toccano(a.bounds, b.bounds))
						continue;
					ora.Add((a, b));
					if (!coppie.Contains((a, b)))
						Entra(a, b);
				}
			coppie = ora;
		}

		// out along the shallowest axis, where that axis of the velocity stops
		static void Spingi (Rigidbody corpo, Bounds a, Bounds m) {
			Vector3 dentro = Vector3.zero;
			int asse = 0;
			for (int i = 0; i < 3; i++) {
				dentro[i] = Math.Min(a.max[i] - m.min[i], m.max[i] - a.min[i]);
				if (dentro[i] <= 0)
					return;
				if (dentro[i] < dentro[asse])
					asse = i;
			}
			Vector3 spinta = Vector3.zero;
			spinta[asse] = a.center[asse] >= m.center[asse] ? dentro[asse] : -dentro[asse];
			corpo.position += spinta;
			Vector3 v = corpo.velocity;
			v[asse] = 0;
			corpo.velocity = v;
		}

		static bool Toccano (Bounds a, Bounds b) {
			for (int i = 0; i < 3; i++)
				if (a.min[i] > b.max[i] + tocco || b.min[i] > a.max[i] + tocco)
					return false;
			return true;
		}

		static void Entra (Collider a, Collider b) {
			if (a.isTrigger || b.isTrigger) {
				Scene.Tell(a.gameObject, "OnTriggerEnter", b);
				Scene.Tell(b.gameObject, "OnTriggerEnter", a);
				return;
			}
			Bounds x = a.bounds, y = b.bounds;
			Vector3 punto = Vector3.zero;
			for (int i = 0; i < 3; i++)
				punto[i] = (Math.Max(x.min[i], y.min[i]) + Math.Min(x.max[i], y.max[i])) / 2;
			Scene.Tell(a.gameObject, "OnCollisionEnter", Urto(b, punto));
			Scene.Tell(b.gameObject, "OnCollisionEnter", Urto(a, punto));
		}

		static Collision Urto (Collider altro, Vector3 punto) {
			return new Collision { contacts = new[] { new ContactPoint { point = punto, otherCollider = altro } } };
		}
	}
}
