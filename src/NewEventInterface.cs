/*
 * Routes UI events on one Transform to one callback per event type. AddOnEvent reuses or adds this
 * component, then stores the callback under its type. Only the first time a type is registered
 * does it subscribe the matching Button, InputField or Slider event, which then funnels into call.
 * Taps reach call as "onClick" through OnPointerClick. Registering the same type again only
 * replaces the stored callback, so the control never gets a second listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// 事件接口: calls back with the Transform it sits on. "onClick" a tap, "ButtononClick" the
/// Button, "onEditEnd" the InputField, "onSliderChang" the Slider. One callback per type.
/// </summary>
public class NewEventInterface : MonoBehaviour, IPointerClickHandler
{
    public delegate void callBC(Transform tr);
    private Dictionary<string, callBC> calls = new Dictionary<string, callBC>();

    public static void AddOnEvent(Transform tr, callBC cb, string type)
    {
        // A null Transform, as Find gives for a missing child, registers nothing and adds no
        // component.
        if (tr == null)
        {
            return;
        }
        NewEventInterface ev = tr.GetComponent<NewEventInterface>();
        if (ev == null)
        {
            ev = tr.gameObject.AddComponent<NewEventInterface>();
        }
        bool first = !ev.calls.ContainsKey(type);
        ev.calls[type] = cb;
        if (!first)
        {
            return;
        }
        switch (type)
        {
            case "ButtononClick":
                // The Transform must carry the control its type names; GetComponent returns null
                // otherwise and the listener call throws.
                tr.GetComponent<Button>().onClick.AddListener(() => ev.call(type));
                break;
            case "onEditEnd":
                tr.GetComponent<InputField>().onEndEdit.AddListener(s => ev.call(type));
                break;
            case "onSliderChang":
                tr.GetComponent<Slider>().onValueChanged.AddListener(v => ev.call(type));
                break;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        call("onClick");
    }

    private void call(string type)
    {
        callBC cb;
        // 组件销毁后不再回调
        if (this != null && calls.TryGetValue(type, out cb))
        {
            cb(transform);
        }
    }
}
