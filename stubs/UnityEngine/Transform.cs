// Stand-in for the Unity engine: Transform and RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		/// <summary>
		/// Keeps only the world position and rotation, leaving the local scale as it was, so the
		/// world scale changes under a scaled parent; Unity also adjusts the local scale to keep
		/// it.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.parentTransform != null)
					t = t.parentTransform;
				return t;
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			// For a placeholder object, an index past the last child creates blank children up to
			// it instead of throwing, while Unity throws for any out-of-range index.
			if (gameObject.isPlaceholder)
			{
				while (children.Count <= index)
				{
					GameObject child = new GameObject("child" + children.Count, gameObject.inScene, true);
					child.isPlaceholder = true;
					child.isTemplate = gameObject.isTemplate;
					child.transform.parentTransform = this;
					children.Add(child.transform);
				}
			}
			if (index < 0 || index >= children.Count)
				throw new UnityException("Transform child out of bounds");
			return children[index];
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return parentTransform == null ? q : parentTransform.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			q = Quaternion.Inverse(localRotation) * (q - localPosition);
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}

		static float Div(float a, float b)
		{
			return b == 0 ? 0 : a / b;
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public void LookAt(Transform target)
		{
			Vector3 dir = target.position - position;
			if (dir.sqrMagnitude > 1e-12f)
				rotation = Quaternion.LookRotation(dir);
		}
	}

	public class RectTransform : Transform
	{
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}
}
