// Stand-in for Unity's physics: no simulation. A camera's ray hits the collider that the host put under its screen point (active, enabled, on a layer the camera sees); other rays test box colliders along z.
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		internal Camera camera;
		internal Vector2 screenPoint;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; camera = null; screenPoint = Vector2.zero; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Rigidbody rigidbody { get { return collider ? collider.GetComponent<Rigidbody>() : null; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			if (ray.camera == null) return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, -1);
			GameObject target = Input.TargetAt(ray.screenPoint);
			Collider col = target ? target.GetComponent<Collider>() : null;
			if (!col || !col.enabled || !target.activeInHierarchy || (ray.camera.cullingMask & (1 << target.layer)) == 0) return false;
			float distance = Mathf.Abs(target.transform.position.z - ray.origin.z);
			if (distance > maxDistance) return false;
			hitInfo = new RaycastHit { collider = col, point = target.transform.position, distance = distance };
			return true;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, -1); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (Collider col in Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				Vector3 p = col.transform.position, half = Vector3.Scale(col.Size(), col.transform.lossyScale) * 0.5f;
				float d = (p.z - origin.z) * Mathf.Sign(direction.z);
				// Unlike Unity, a ray with no z component hits nothing here. x and y are compared
				// at the ray's origin rather than along the ray.
				if (direction.z == 0f || d <= 0f || d > best) continue;
				if (Mathf.Abs(p.x - origin.x) <= Mathf.Abs(half.x) && Mathf.Abs(p.y - origin.y) <= Mathf.Abs(half.y))
				{ best = d; hitInfo = new RaycastHit { collider = col, point = new Vector3(origin.x, origin.y, p.z), distance = d }; }
			}
			return hitInfo.collider;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// Raycasts treat every collider as an axis-aligned box of this size, whereas Unity tests
		/// the true sphere, capsule or mesh shape.
		/// </summary>
		internal virtual Vector3 Size() { return Vector3.one; }
	}
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; internal override Vector3 Size() { return size; } }
	public class SphereCollider : Collider { public float radius = 0.5f; internal override Vector3 Size() { return Vector3.one * radius * 2f; } }
	public class CapsuleCollider : Collider { public float radius = 0.5f; public float height = 2f; internal override Vector3 Size() { return new Vector3(radius * 2f, height, radius * 2f); } }
	public class MeshCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		/// <summary>
		/// Force and Acceleration both divide by mass here, whereas Unity's Acceleration mode
		/// ignores mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / (mode == ForceMode.Impulse ? mass : 1f) : force * Time.deltaTime / mass; }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		internal void Move(float dt)
		{
			if (isKinematic || !gameObject.activeInHierarchy) return;
			if (useGravity) velocity += Physics.gravity * dt;
			transform.position += velocity * dt;
		}
	}
}
