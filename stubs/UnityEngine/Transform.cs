// Stand-in for the Unity engine: the transform hierarchy (position, rotation and scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform parentT;
		readonly List<Transform> children = new List<Transform> ();
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentT; } set { SetParent (value); } }

		/// <summary>Keeps the world position and rotation, as the engine does by default.</summary>
		public void SetParent (Transform newParent)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentT != null)
				parentT.children.Remove (this);
			parentT = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			// Only position and rotation are restored; the stub leaves localScale unchanged, while
			// Unity's SetParent also keeps the world scale.
			position = pos;
			rotation = rot;
		}

		internal void Collect (List<GameObject> tree)
		{
			tree.Add (gameObject);
			foreach (Transform child in children.ToArray ())
				child.Collect (tree);
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint (localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint (Vector3 point)
		{
			return position + rotation * Vector3.Scale (localScale, point);
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 p = Quaternion.Inverse (rotation) * (point - position);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void Rotate (Vector3 eulers) { localRot = localRot * Quaternion.Euler (eulers); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }
		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 point)
		{
			if (point != position)
				rotation = Quaternion.LookRotation (point - position);
		}
	}

	/// <summary>Every object's transform; anchoredPosition is its local x and y.</summary>
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
	}
}
