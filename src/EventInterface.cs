using UnityEngine;

/// <summary>
/// 事件接口: on the event of target, receiver gets SendMessage(method, target).
/// </summary>
public class EventInterface
{
    public static void AddOnEvent(GameObject target, GameObject receiver, string method, string type)
    {
        NewEventInterface.AddOnEvent(target.transform, tr => receiver.SendMessage(method, target), type);
    }
}
