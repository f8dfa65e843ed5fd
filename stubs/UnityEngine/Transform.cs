// Stand-in for the Unity engine: Transform, the place, turn and size of an object, children following their parent.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Stores place, turn and scale relative to an optional parent and builds world values up the
	/// parent chain; changing parent keeps the world values, as in Unity.
	/// </summary>
	public class Transform : Component {
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform p;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return p is null ? localPosition : p.rotation * Vector3.Scale(p.lossyScale, localPosition) + p.position; }
			set { localPosition = p is null ? value : Vector3.Scale(Vector3.Inverse(p.lossyScale), p.rotation.Inverse() * (value - p.position)); }
		}

		public Quaternion rotation {
			get { return p is null ? localRotation : p.rotation * localRotation; }
			set { localRotation = p is null ? value : p.rotation.Inverse() * value; }
		}

		public Vector3 lossyScale {
			get { return p is null ? localScale : Vector3.Scale(p.lossyScale, localScale); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent {
			get { return p; }
			set {
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				Unlink();
				if (value) Link(value);
				position = pos;
				rotation = rot;
				localScale = p is null ? scale : Vector3.Scale(scale, Vector3.Inverse(p.lossyScale));
			}
		}

		public void Translate(float x, float y, float z) {
			position += rotation * new Vector3(x, y, z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		internal void Link(Transform parent) {
			p = parent;
			p.children.Add(this);
		}

		internal void Unlink() {
			if (p is object) p.children.Remove(this);
			p = null;
		}

		internal void Copy(Transform t) {
			localPosition = t.localPosition;
			localRotation = t.localRotation;
			localScale = t.localScale;
		}
	}
}
