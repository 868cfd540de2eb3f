// Stand-in for Unity 3's components: Component, Behaviour, MonoBehaviour, Transform, Collider,
// Animation and AudioSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
	}

	public class Collider : Behaviour
	{
	}

	public class Animation : Behaviour
	{
		/// <summary>
		/// Unity plays the default clip; this stub only prints the object's name.
		/// </summary>
		public void Play()
		{
			Console.WriteLine("animation " + gameObject.name);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform is not null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value is not null)
					value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}

		/// <summary>
		/// Unity's Transform.Find also takes a '/'-separated path. This stub matches only the name
		/// of a direct child.
		/// </summary>
		public Transform Find(string name)
		{
			return children.FirstOrDefault(child => child.gameObject.name == name);
		}

		// Unity 3's RotateAround(axis, angle) takes radians; the angles are kept in degrees.
		public void RotateAround(Vector3 axis, float angle)
		{
			float degrees = angle * 180 / Mathf.PI;
			Vector3 e = localEulerAngles;
			localEulerAngles = new Vector3(Wrap(e.x + axis.x * degrees), Wrap(e.y + axis.y * degrees), Wrap(e.z + axis.z * degrees));
		}

		static float Wrap(float degrees)
		{
			return (degrees % 360 + 360) % 360;
		}
	}
}
