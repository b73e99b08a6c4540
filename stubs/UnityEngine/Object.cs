// Stand-in for the game engine: the base of every engine object. A destroyed object compares equal
// to null, Instantiate copies a whole hierarchy and Destroy takes effect at the end of the frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// The rotation argument is ignored here, whereas Unity gives the clone that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component asComponent = original as Component;
			GameObject source = asComponent != null ? asComponent.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			foreach (Object made in map.Values) {
				if (made is Component c) Repoint(c, map);
			}
			Engine.roots.Add(copy);
			Engine.Wake(copy);
			return asComponent != null ? map[asComponent] : copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			foreach (Component c in source.components) {
				Component made;
				if (c is Transform t) {
					made = copy.transform;
					copy.transform.localPosition = t.localPosition;
					copy.transform.localScale = t.localScale;
					copy.transform.localEulerAngles = t.localEulerAngles;
				} else {
					// MemberwiseClone copies every field, private and non-serialized ones too,
					// where Unity's Instantiate copies only the serialized fields.
					made = (Component)c.MemberwiseClone();
					made.gameObject = copy;
					if (made is Behaviour b) b.Forget();
					made.Copied();
					copy.components.Add(made);
				}
				map[c] = made;
			}
			foreach (Transform child in source.transform.children) {
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		// Fields of the game's scripts that point into the original are pointed at the copy.
		static void Repoint(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != null && type.Assembly != typeof(Object).Assembly; type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) {
						field.SetValue(c, mapped);
					} else if (value is Array array && typeof(Object).IsAssignableFrom(field.FieldType.GetElementType())) {
						var copied = (Array)array.Clone();
						for (int i = 0; i < copied.Length; i++) {
							if (copied.GetValue(i) is Object item && map.TryGetValue(item, out Object mappedItem)) copied.SetValue(mappedItem, i);
						}
						field.SetValue(c, copied);
					}
				}
			}
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (obj != null) Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			// Here a child's whole root hierarchy is kept; Unity keeps only root objects and warns
			// for others.
			Engine.kept.Add(go.transform.root.gameObject);
		}
	}
}
