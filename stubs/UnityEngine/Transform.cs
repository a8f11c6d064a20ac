// Stand-in for Unity's engine, written for this project (not Unity's code): the Transform hierarchy, local and world.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = new Quaternion(0, 0, 0, 1);

		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position, worldScale = lossyScale;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				localScale = value == null ? worldScale : Vector3.Divide(worldScale, value.lossyScale);
			}
		}

		/// <summary>
		/// Internal here, while Unity's lossyScale is public.
		/// </summary>
		internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set => localPosition = parentTransform == null ? value : Vector3.Divide(Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position), parentTransform.lossyScale);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? Quaternion.Normalize(value) : Quaternion.Inverse(parentTransform.rotation) * Quaternion.Normalize(value);
		}

		public Vector3 localEulerAngles
		{
			// Only settable here; Unity's localEulerAngles can also be read.
			set => localRotation = Quaternion.Euler(value);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 right => rotation * Vector3.right;

		public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles);

		public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);

		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);

		void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			if (worldPosition - position != Vector3.zero)
			{
				rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
			}
		}
	}
}
