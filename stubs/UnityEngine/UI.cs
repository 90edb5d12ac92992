/*
 * Stand-in for Unity's UI (not Unity's code): Text, Image, Selectable.interactable, Button with
 * onClick and Toggle with isOn and onValueChanged (a change of isOn raises it, as in Unity). A
 * press (OnPointerClick) counts only on an active, interactable control. Nothing is drawn; the
 * host prints what the screen would show.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (Action a in listeners.ToArray())
            {
                try { a(); }
                catch (Exception e) { Engine.Report(e, "a listener"); }
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<Action<T0>> listeners = new List<Action<T0>>();

        public void AddListener(Action<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg)
        {
            foreach (Action<T0> a in listeners.ToArray())
            {
                try { a(arg); }
                catch (Exception e) { Engine.Report(e, "a listener"); }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        protected bool Pressable { get { return isActiveAndEnabled && interactable; } }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Pressable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on = true;

        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (Pressable) isOn = !isOn;
        }
    }
}
