// Stand-in for the Unity engine: objects, components and behaviours, run by Host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal virtual bool Alive
		{
			get { return true; }
		}

		/// <summary>
		/// False for null and for an object whose destruction has taken effect.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj != null && obj.Alive;
		}

		/// <summary>
		/// Clones the object of original into the scene with the public fields of its components.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : original as GameObject;
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;

			foreach (Component c in source.components)
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType());
				foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					field.SetValue(copy, field.GetValue(c));
				}
				clone.Add(copy);
			}

			Host.Report("instantiated: " + clone.name + " at " + position);
			foreach (Component c in clone.components.ToList())
			{
				Host.Send(c, "Awake");
			}

			return part != null ? (T)(Object)clone.components[source.components.IndexOf(part)] : (T)(Object)clone;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform.gameObject = this;
			if (inScene)
			{
				Host.objects.Add(this);
			}
		}

		internal override bool Alive
		{
			get { return !destroyed; }
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Awake comes at once, or after the scene's builder has set the fields.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Add(component);
			if (!Host.loading && Host.objects.Contains(this))
			{
				Host.Send(component, "Awake");
			}
			return component;
		}

		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		internal override bool Alive
		{
			get { return gameObject.Alive; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>
		/// Turns forward (z) toward the target: yaw about y, then pitch about x.
		/// </summary>
		public void LookAt(Transform target)
		{
			float dx = target.position.x - position.x;
			float dy = target.position.y - position.y;
			float dz = target.position.z - position.z;
			double yaw = Math.Atan2(dx, dz) / 2;
			double pitch = -Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)) / 2;
			rotation = new Quaternion((float)(Math.Cos(yaw) * Math.Sin(pitch)), (float)(Math.Sin(yaw) * Math.Cos(pitch)),
				(float)(-Math.Sin(yaw) * Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		/// <summary>
		/// A repeatRate of 0 calls the method once.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Call { target = this, method = methodName, time = Time.time + time, repeat = repeatRate });
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}
}
