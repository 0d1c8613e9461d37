// Stand-in for the Unity engine (not the engine): UnityEngine.Object, the base of everything the scene holds.
// Destroyed objects read as null and false; Instantiate clones a whole hierarchy as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			if (!aLive || !bLive) return !aLive && !bLive;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && !this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Gives the short type name, as in "Cube (GameObject)". Unity's ToString gives the
		/// namespace-qualified name, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (!obj) return;
			Host.QueueDestroy(obj, Time.time + t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.persistent = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (var o in Host.SceneObjectsOfType(type)) return o;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>(Host.SceneObjectsOfType(type));
			var array = (Object[])Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), found.Count);
			for (int i = 0; i < found.Count; i++) array[i] = found[i];
			return array;
		}

		public static Object Instantiate(Object original)
		{
			var go = original as GameObject;
			var comp = original as Component;
			if (!go && !comp)
			{
				// In this stub a null original ends in a NullReferenceException, where Unity
				// throws an ArgumentException. Other assets are copied member by member, so a list
				// or array field stays shared with the original. Unity gives the copy its own.
				var copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var source = go ? go : comp.gameObject;
			var map = new Dictionary<Object, Object>();
			var clone = Clone(source, null, map);
			clone.name = source.name + "(Clone)";
			foreach (var pair in map)
			{
				var from = pair.Key as Component;
				if (from != null && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			Host.Activated(clone);
			return go ? (Object)clone : map[comp];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = Instantiate(original);
			var t = clone is GameObject ? ((GameObject)clone).transform : ((Component)clone).transform;
			t.position = position;
			t.rotation = rotation;
			return clone;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name, false);
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.activeSelfField = source.activeSelfField;
			var st = source.transform;
			var ct = clone.transform;
			if (parent != null) ct.SetParentRaw(parent);
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			map[source] = clone;
			map[st] = ct;
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in st) Clone(child.gameObject, ct, map);
			Host.Register(clone);
			return clone;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (var type = from.GetType(); type != null && type != typeof(Object); type = type.BaseType)
			{
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		// Fields the engine serializes: public ones and [SerializeField] ones, of serializable types.
		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsNotSerialized) return false;
			if (f.IsDefined(typeof(global::NonSerializedAttribute), true)) return false;
			if (f.DeclaringType == typeof(Behaviour)) return true;
			if (f.DeclaringType.Assembly == typeof(Object).Assembly && f.DeclaringType.Namespace == "UnityEngine" && !f.IsPublic) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
			return IsSerializable(f.FieldType);
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t == typeof(object)) return false;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			// In this stub any value type outside the System namespaces counts as serializable.
			// Unity serializes a custom struct only if it is marked [Serializable].
			return t.IsValueType || t.IsSerializable;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			var o = value as Object;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out var mapped) ? mapped : o;
			var array = value as Array;
			if (array != null)
			{
				var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			var list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other object, such as an instance of a custom [Serializable] class, is returned
			// unchanged, so the clone shares it with the original. Unity gives the clone its own
			// copy and remaps the object references inside it.
			return value;
		}
	}
}
