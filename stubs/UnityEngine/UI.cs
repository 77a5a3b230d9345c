// Stand-in for Unity's UI (UnityEngine.UI), UnityEvent, the pointer-click interface of the
// EventSystem and AudioSource (a device: it keeps what it was asked to play, no sound).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        // a call bound in the inspector: its argument is a literal or an object of the scene
        readonly List<(Object target, string method, object arg)> persistent = new List<(Object, string, object)>();

        internal void AddPersistent(Object target, string method, object arg) { persistent.Add((target, method, arg)); }

        internal UnityEventBase CloneWith(Func<Object, Object> remap)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var p in persistent) copy.persistent.Add((remap(p.target), p.method, p.arg is Object o ? remap(o) : p.arg));
            return copy;
        }

        protected void InvokePersistent(object dynamicArg)
        {
            foreach (var p in persistent)
            {
                if (!p.target) continue;
                MethodInfo m = p.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .First(x => x.Name == p.method && x.GetParameters().Length <= 1);
                ParameterInfo[] ps = m.GetParameters();
                object[] args = null;
                if (ps.Length == 1)
                {
                    Type want = ps[0].ParameterType;
                    args = new[] { p.arg is string text ? SceneText.Parse(text, want, null)
                        : p.arg is GameObject go && want != typeof(GameObject) ? go.GetComponent(want)
                        : p.arg ?? dynamicArg };
                }
                try { m.Invoke(p.target, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        }

        protected static void Guard(Action call)
        {
            try { call(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction a in listeners.ToList()) Guard(() => a());
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void Invoke(T0 arg)
        {
            InvokePersistent(arg);
            foreach (UnityAction<T0> a in listeners.ToList()) Guard(() => a(arg));
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// Does nothing in this stub; Unity's SetNativeSize resizes the image's RectTransform to
        /// the sprite's pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public string text = "";
        public SubmitEvent onEndEdit = new SubmitEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float current;
        public SliderEvent onValueChanged = new SliderEvent();
        public float value
        {
            get { return current; }
            set
            {
                // This stub does no clamping; Unity's Slider keeps value between minValue and
                // maxValue (0 to 1 by default) before it compares and notifies.
                if (value == current) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : Behaviour { }
}

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        /// <summary>Every clip played, in order, with its volume (a device: no sound).</summary>
        public static readonly List<string> Played = new List<string>();
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public void Play() { Record(clip); }
        public void PlayOneShot(AudioClip c) { Record(c); }
        void Record(AudioClip c)
        {
            Played.Add(c.name);
            Debug.Log("sound " + c.name + " volume " + volume);
        }
    }
}
