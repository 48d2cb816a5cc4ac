// Stand-in for the Unity engine's 2D physics (UnityEngine): plain boxes, no physics engine. Bodies
// move by their velocity, fall, land on solid boxes, and overlapping boxes send the collision and
// trigger messages. Written from the game's calls; only the members its scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;

		/// <summary>A force over one step, on a mass of 1.</summary>
		public void AddForce (Vector2 force) { velocity += force * Engine.Step; }
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 center;

		// The box in the world: at its object's position, scaled by it.
		internal void Bounds (out Vector2 min, out Vector2 max) {
			Vector3 s = transform.lossyScale;
			Vector2 c = transform.position + Vector3.Scale(center, s);
			// The box ignores rotation, unlike Unity, where the collider turns with its transform.
			Vector2 half = new Vector2(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y)) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public class Collision2D {
		public readonly GameObject gameObject;

		public Collision2D (GameObject gameObject) { this.gameObject = gameObject; }

		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public float fraction;

		public static implicit operator bool (RaycastHit2D hit) { return hit.collider != null; }
	}

	public struct Ray2D {
		public Vector2 origin, direction;

		public Ray2D (Vector2 origin, Vector2 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct LayerMask {
		public int value;

		// The game's layers, in one table.
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "", "Ground", "", "", "", "Enemy" };

		public static int NameToLayer (string layerName) { return Array.IndexOf(names, layerName); }
		public static implicit operator int (LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Physics2D {
		const float Gravity = 9.81f;
		static readonly HashSet<int> ignored = new HashSet<int>();
		static HashSet<Tuple<BoxCollider2D, BoxCollider2D>> contacts = new HashSet<Tuple<BoxCollider2D, BoxCollider2D>>();

		public static void IgnoreLayerCollision (int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }

		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore) {
			if (ignore) {
				ignored.Add(Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2));
			} else {
				ignored.Remove(Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2));
			}
		}

		static bool Ignored (Component a, Component b) {
			int l1 = a.gameObject.layer, l2 = b.gameObject.layer;
			return ignored.Contains(Math.Min(l1, l2) * 32 + Math.Max(l1, l2));
		}

		internal static void Clear () {
			ignored.Clear();
			contacts.Clear();
		}

		/// <summary>The nearest box on the mask's layers that the segment touches, triggers included.</summary>
		public static RaycastHit2D Linecast (Vector2 start, Vector2 end, int layerMask) {
			RaycastHit2D best = new RaycastHit2D { fraction = float.MaxValue };
			Vector2 d = end - start;
			foreach (BoxCollider2D box in Boxes().Where(b => (layerMask & 1 << b.gameObject.layer) != 0)) {
				box.Bounds(out Vector2 min, out Vector2 max);
				float enter = 0, exit = 1;
				if (Slab(start.x, d.x, min.x, max.x, ref enter, ref exit) && Slab(start.y, d.y, min.y, max.y, ref enter, ref exit) && enter < best.fraction)
					best = new RaycastHit2D { collider = box, fraction = enter };
			}
			return best.collider == null ? new RaycastHit2D() : best;
		}

		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance, int layerMask) {
			return Linecast(origin, origin + direction.normalized * distance, layerMask);
		}

		static bool Slab (float s, float d, float min, float max, ref float enter, ref float exit) {
			if (d == 0) return s >= min && s <= max;
			float t1 = (min - s) / d, t2 = (max - s) / d;
			enter = Math.Max(enter, Math.Min(t1, t2));
			exit = Math.Min(exit, Math.Max(t1, t2));
			return enter <= exit;
		}

		static List<BoxCollider2D> Boxes () {
			return Engine.Live().SelectMany(o => o.GetComponents<BoxCollider2D>()).Where(b => b.enabled).ToList();
		}

		// The body a box moves with: its own object's or a parent's Rigidbody2D.
		static Rigidbody2D Body (Component c) {
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody2D>() != null) return t.GetComponent<Rigidbody2D>();
			return null;
		}

		static bool Overlap (BoxCollider2D a, BoxCollider2D b) {
			a.Bounds(out Vector2 amin, out Vector2 amax);
			b.Bounds(out Vector2 bmin, out Vector2 bmax);
			return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y;
		}

		/// <summary>One physics step: move and land the bodies, then send the contacts that begin or end.</summary>
		internal static void Simulate (float dt) {
			List<BoxCollider2D> boxes = Boxes();
			foreach (Rigidbody2D body in Engine.Live().SelectMany(o => o.GetComponents<Rigidbody2D>())) {
				if (!body.isKinematic)
					body.velocity.y -= Gravity * body.gravityScale * dt;
				float fall = body.velocity.y * dt;
				body.transform.position += (Vector3)(body.velocity * dt);
				// Only a falling body that reaches a solid box with no body or a kinematic one is
				// pushed out. Sideways and upward overlaps stay, unlike Unity's solver, which
				// separates them.
				if (body.isKinematic || fall >= 0) continue;
				// A falling box that crossed the top of a solid one this step stands on it.
				foreach (BoxCollider2D own in boxes.Where(b => !b.isTrigger && Body(b) == body))
					foreach (BoxCollider2D floor in boxes.Where(b => !b.isTrigger && Body(b) != body && (Body(b) == null || Body(b).isKinematic) && !Ignored(own, b))) {
						own.Bounds(out Vector2 min, out Vector2 max);
						floor.Bounds(out Vector2 fmin, out Vector2 fmax);
						if (min.x < fmax.x && max.x > fmin.x && min.y < fmax.y && min.y - fall >= fmax.y - 0.0001f) {
							body.transform.position += new Vector3(0, fmax.y - min.y, 0);
							body.velocity.y = 0;
						}
					}
			}
			var now = new HashSet<Tuple<BoxCollider2D, BoxCollider2D>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (Body(a) == null && Body(b) == null || Body(a) == Body(b) || Ignored(a, b) || !Overlap(a, b)) continue;
					now.Add(Tuple.Create(a, b));
				}
			var old = contacts;
			contacts = now;
			foreach (var pair in now.Except(old))
				Touch(pair.Item1, pair.Item2, "Enter");
			foreach (var pair in old.Except(now).Where(p => !p.Item1.destroyed && !p.Item2.destroyed))
				Touch(pair.Item1, pair.Item2, "Exit");
		}

		static void Touch (BoxCollider2D a, BoxCollider2D b, string phase) {
			bool trigger = a.isTrigger || b.isTrigger;
			// Trigger exits are dropped and no Stay messages are sent, unlike Unity, which sends
			// OnTriggerExit2D and the Stay callbacks.
			if (trigger && phase == "Exit") return;
			foreach (var pair in new[] { Tuple.Create(a, b), Tuple.Create(b, a) })
				if (pair.Item1.gameObject.activeInHierarchy)
					Engine.Send(pair.Item1.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollision" + phase + "2D", trigger ? (object)pair.Item2 : new Collision2D(pair.Item2.gameObject));
		}
	}
}
