// Stand-in for Unity's serialization as far as src/ depends on it: serialized-field defaults on a new
// component, and Object.Instantiate copying a hierarchy with references into it pointed at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();

        static bool IsScriptField(FieldInfo f)
        {
            return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly;
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Plain(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Plain(t.GetGenericArguments()[0]);
            return Plain(t);
        }

        /// <summary>
        /// A script's own [Serializable] class or struct, or an array or list of one, fails this
        /// test. So Instantiate leaves such a field as the new component's initializer set it, and
        /// ApplyDefaults skips it, whereas Unity serializes and copies those fields.
        /// </summary>
        static bool Plain(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == engine);
        }

        /// <summary>Fields copied by Instantiate: a script's public or [SerializeField] fields of serializable types, and the engine's own state.</summary>
        static FieldInfo[] Fields(Type type)
        {
            if (serialized.TryGetValue(type, out FieldInfo[] fields)) return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t.Assembly == engine ? !f.IsNotSerialized && !f.IsInitOnly : IsScriptField(f) && Serializable(f.FieldType))
                        list.Add(f);
            return serialized[type] = list.ToArray();
        }

        /// <summary>As Unity does for a created script: null string, array and list fields become empty.</summary>
        internal static void ApplyDefaults(Component c)
        {
            if (c.GetType().Assembly == engine) return;
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                if (f.DeclaringType.Assembly == engine || f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = Engine.building;
            Engine.building = true;
            GameObject root;
            try
            {
                root = CloneTree(source, map);
                root.name = source.name + "(Clone)";
                root.transform.localPosition = position;
                root.transform.rotation = rotation;
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from)
                        foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(pair.Value, Copy(f.GetValue(from), map));
                root.transform.localPosition = position;
                root.transform.rotation = rotation;
            }
            finally { Engine.building = wasBuilding; }
            if (!Engine.building)
                foreach (GameObject go in Engine.Subtree(root)) if (go.activeInHierarchy) Engine.Activate(go);
            return root;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            foreach (Component c in source.components)
                if (!(c is Transform) && !c.destroyed) map[c] = Engine.Attach(go, c.GetType());
            foreach (Transform child in source.transform.children)
            {
                GameObject copy = CloneTree(child.gameObject, map);
                copy.transform.parentTransform = go.transform;
                go.transform.children.Add(copy.transform);
            }
            return go;
        }

        static object Copy(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(Copy(item, map));
                    return newList;
                case UnityEventBase unityEvent: return unityEvent.Copy();
                default: return value;
            }
        }
    }
}
