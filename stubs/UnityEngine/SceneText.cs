// Stand-in for Unity's scene and prefab serialisation: reads the plain text the README describes
// and copies serialised fields as Instantiate does.
//   path : Type, Type        an object (a leading '-' makes it inactive) with its components
//   path > Type.field = v    a field: '@path' is a reference into the same text, else a literal
//   path > Button.onClick += @path Type.method [arg]   a call bound in the inspector
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class SceneText
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            // the game's scripts, built as Unity builds them
            try { Assembly.Load(new AssemblyName("Assembly-CSharp")); } catch (Exception) { }
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(x => (x.Name == name || x.FullName == name) && (typeof(Component).IsAssignableFrom(x) || x == typeof(GameObject)));
            if (t == null) throw new FormatException("unknown component type " + name);
            return types[name] = t;
        }

        internal static List<GameObject> Build(string[] lines, bool asset)
        {
            var byPath = new Dictionary<string, GameObject>();
            var made = new List<GameObject>();
            var fieldLines = new List<string>();
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (line.Contains(" > ")) { fieldLines.Add(line); continue; }
                bool inactive = line.StartsWith("-");
                if (inactive) line = line.Substring(1);
                string path = line, comps = "";
                int colon = line.IndexOf(" : ");
                if (colon >= 0) { path = line.Substring(0, colon); comps = line.Substring(colon + 3); }
                int slash = path.LastIndexOf('/');
                GameObject go = new GameObject(slash < 0 ? path : path.Substring(slash + 1), true);
                go.asset = asset;
                go.active = !inactive;
                if (slash < 0) made.Add(go);
                else
                {
                    Transform parent = byPath[path.Substring(0, slash)].transform;
                    go.transform.parentTr = parent;
                    parent.children.Add(go.transform);
                }
                byPath[path] = go;
                foreach (string c in comps.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
                    Host.AddComponent(go, FindType(c), false);
            }
            foreach (string line in fieldLines) SetField(line, byPath);
            return made;
        }

        /// <summary>Serialised strings and lists are never null, as Unity deserialises them.</summary>
        internal static void Defaults(Component c)
        {
            foreach (FieldInfo f in Serialised(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        static IEnumerable<FieldInfo> Serialised(Type type)
        {
            // Only public fields pass this filter, so a private field marked SerializeField is
            // neither defaulted nor copied to clones in this stub, whereas Unity serialises such
            // fields too.
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType) && !(f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                        && !(f.FieldType == typeof(ArrayList)))
                        yield return f;
        }

        static void SetField(string line, Dictionary<string, GameObject> byPath)
        {
            int gt = line.IndexOf(" > ");
            GameObject go = byPath[line.Substring(0, gt).Trim()];
            string rest = line.Substring(gt + 3);
            bool add = rest.Contains(" += ");
            string[] lr = rest.Split(new[] { add ? " += " : " = " }, 2, StringSplitOptions.None);
            string[] tf = lr[0].Trim().Split('.');
            Type type = FindType(tf[0]);
            object target = type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            if (target == null) throw new FormatException("no " + tf[0] + " on " + line);
            string value = lr.Length > 1 ? lr[1].Trim() : "";
            if (add)
            {
                // a call bound in the inspector: @path Type.method [arg]
                UnityEventBase ev = (UnityEventBase)Get(target, tf[1]);
                string[] parts = value.Split(new[] { ' ' }, 3);
                GameObject callee = byPath[parts[0].Substring(1)];
                string[] tm = parts[1].Split('.');
                Type ct = FindType(tm[0]);
                Object obj = ct == typeof(GameObject) ? callee : (Object)callee.GetComponent(ct);
                string arg = parts.Length > 2 ? parts[2] : null;
                ev.AddPersistent(obj, tm[1], arg != null && arg.StartsWith("@") ? byPath[arg.Substring(1)] : (object)arg);
                return;
            }
            Set(target, tf[1], Parse(value, MemberType(target, tf[1]), byPath));
        }

        static Type MemberType(object target, string name)
        {
            FieldInfo f = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) return f.FieldType;
            return target.GetType().GetProperty(name).PropertyType;
        }
        static object Get(object target, string name)
        {
            FieldInfo f = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return f != null ? f.GetValue(target) : target.GetType().GetProperty(name).GetValue(target);
        }
        static void Set(object target, string name, object value)
        {
            FieldInfo f = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) f.SetValue(target, value);
            else target.GetType().GetProperty(name).SetValue(target, value);
        }

        internal static object Parse(string value, Type type, Dictionary<string, GameObject> byPath)
        {
            if (value.StartsWith("@") && byPath != null)
            {
                GameObject go = byPath[value.Substring(1)];
                if (type == typeof(GameObject)) return go;
                return go.GetComponent(type);
            }
            if (type == typeof(string)) return value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\"") ? value.Substring(1, value.Length - 2) : value;
            if (type == typeof(int)) return int.Parse(value, CultureInfo.InvariantCulture);
            if (type == typeof(float)) return float.Parse(value, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return bool.Parse(value);
            if (type.IsEnum) return Enum.Parse(type, value);
            float[] n = value.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
            throw new FormatException("can't read " + value + " as " + type.Name);
        }

        /// <summary>Copies what Unity serialises from one component to its clone, references remapped.</summary>
        internal static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Transform) return;
            if (src is Behaviour b) ((Behaviour)dst).isEnabled = b.isEnabled;
            IEnumerable<FieldInfo> fields = Serialised(src.GetType());
            for (Type t = src.GetType(); t != null && t.Assembly == typeof(Object).Assembly && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                fields = fields.Concat(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            foreach (FieldInfo f in fields)
            {
                object v = f.GetValue(src);
                if (v is UnityEventBase ev) v = ev.CloneWith(o => Remap(o, map));
                else if (v is Object o) v = Remap(o, map);
                else if (v is IList list && (v is Array || f.FieldType.IsGenericType))
                {
                    IList copy = v is Array arr ? (IList)arr.Clone() : (IList)Activator.CreateInstance(v.GetType());
                    if (!(v is Array)) foreach (object item in list) copy.Add(item);
                    for (int i = 0; i < copy.Count; i++) if (copy[i] is Object io) copy[i] = Remap(io, map);
                    v = copy;
                }
                else if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                // Here a field holding an instance of a plain serialisable class, or a non-Object
                // item of a copied list, is assigned by reference, so clone and source share it;
                // Unity's Instantiate gives the clone its own copy of such data.
                f.SetValue(dst, v);
            }
        }

        static Object Remap(Object o, Dictionary<Object, Object> map)
        {
            return !ReferenceEquals(o, null) && map.TryGetValue(o, out Object m) ? m : o;
        }
    }
}
