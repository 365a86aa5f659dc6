// Stand-in for the engine's prefab assets: reads the plain text prefab format into a tree outside the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Reads a .prefab file: an object a line, two spaces of indent a level, then `inactive` and `Type:member=value` tokens.</summary>
    internal static class PrefabReader
    {
        private const BindingFlags m_members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        /// <summary>The root of the tree in file, not in the world.</summary>
        internal static GameObject Read(string file)
        {
            var path = new List<GameObject>();
            var all = new List<GameObject>();
            var assignments = new List<(Component target, string member, string value)>();
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.TrimEnd();
                string body = line.TrimStart(' ');
                if (body.Length == 0 || body.StartsWith("#")) continue;
                int depth = (line.Length - body.Length) / 2;
                if (depth > path.Count || (depth == 0 && path.Count > 0)) throw new FormatException(file + ": bad indent: " + line);
                string[] tokens = body.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var go = new GameObject(tokens[0], false);
                if (depth > 0) go.transform.Attach(path[depth - 1].transform);
                path.RemoveRange(depth, path.Count - depth);
                path.Add(go);
                all.Add(go);
                for (int i = 1; i < tokens.Length; i++)
                {
                    if (tokens[i] == "inactive")
                    {
                        go.m_active = false;
                        continue;
                    }
                    string[] parts = tokens[i].Split(':');
                    Type type = FindType(parts[0]) ?? throw new FormatException(file + ": no component type " + parts[0]);
                    Component c = type == typeof(Transform) ? go.transform : go.Add(type, false);
                    for (int p = 1; p < parts.Length; p++)
                    {
                        int eq = parts[p].IndexOf('=');
                        if (eq < 0) throw new FormatException(file + ": no value in " + tokens[i]);
                        assignments.Add((c, parts[p].Substring(0, eq), parts[p].Substring(eq + 1)));
                    }
                }
            }
            // Values are set once the whole tree exists, so that they may name later objects.
            foreach ((Component target, string member, string value) in assignments) Assign(target, member, value, all, file);
            return path.Count > 0 ? path[0] : null;
        }

        private static void Assign(Component target, string member, string value, List<GameObject> all, string file)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(member, m_members);
                if (field != null)
                {
                    field.SetValue(target, Parse(field.FieldType, value, all));
                    return;
                }
                PropertyInfo property = t.GetProperty(member, m_members);
                if (property != null && property.CanWrite)
                {
                    property.SetValue(target, Parse(property.PropertyType, value, all));
                    return;
                }
            }
            throw new FormatException(file + ": " + target.GetType().Name + " has no member " + member);
        }

        private static object Parse(Type type, string value, List<GameObject> all)
        {
            // A value names another object by its name, and the first object in the file with that
            // name wins. A Unity prefab refers to objects by file ID instead, so two objects that
            // share a name are never confused there.
            GameObject named = all.Find(go => go.name == value);
            if (type == typeof(GameObject)) return named ?? Resources.Load<GameObject>(value);
            if (typeof(Component).IsAssignableFrom(type)) return (named ?? Resources.Load<GameObject>(value))?.GetComponent(type);
            // Each Material value makes a new Material of that name. In a Unity prefab, every
            // renderer that names one material asset shares that asset.
            if (type == typeof(Material)) return new Material(value);
            if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(value, type);
            Type element = type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (string item in value.Split(',', StringSplitOptions.RemoveEmptyEntries)) list.Add(Parse(element, item, all));
                if (!type.IsArray) return list;
                Array array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
            {
                float[] n = Array.ConvertAll(value.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture));
                float At(int i, float missing) => i < n.Length ? n[i] : missing;
                if (type == typeof(Vector3)) return new Vector3(At(0, 0f), At(1, 0f), At(2, 0f));
                if (type == typeof(Vector2)) return new Vector2(At(0, 0f), At(1, 0f));
                return new Color(At(0, 0f), At(1, 0f), At(2, 0f), At(3, 1f));
            }
            if (type.IsEnum) return Enum.Parse(type, value, true);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The component type of that simple name in any loaded assembly (the game's included), or null.</summary>
        private static Type FindType(string name)
        {
            if (s_types.TryGetValue(name, out Type found)) return found;
            try
            {
                Assembly.Load("Game");
            }
            catch (Exception)
            {
                // Only a host without the game (a stand-in test) lacks it.
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                found = Array.Find(types, t => t != null && t.Name == name && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
                if (found != null) break;
            }
            return s_types[name] = found;
        }
    }
}
