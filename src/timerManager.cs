/*
 * Runs callbacks after game-time delays from one persistent object, which GetInstance creates on
 * first use. Each addTimer overload takes the next id from a counter and queues a Timer whose left
 * starts at the delay. Every Update subtracts the frame's deltaTime from each timer and fires
 * those at or below 0.0001. A one-shot timer is removed before its callback runs; a repeating one
 * is moved on by its interval. cancelTimer removes by id and may be called from inside a callback.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 定时器管理: fires each timer once after its delay, or again every interval until cancelled.
/// </summary>
public class timerManager : MonoBehaviour
{
    private static timerManager instance;
    private List<Timer> timers = new List<Timer>();
    private int lastID = 0;

    public static timerManager GetInstance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject();
            obj.name = "timerManager";
            instance = obj.AddComponent<timerManager>();
            DontDestroyOnLoad(obj);
        }
        return instance;
    }

    public int addTimer(float delay, Timer.TimerCallback cb)
    {
        return addTimer(delay, 0, cb, null);
    }

    public int addTimer(float delay, Timer.TimerCallback cb, object obj)
    {
        return addTimer(delay, 0, cb, obj);
    }

    public int addTimer(float delay, float interval, Timer.TimerCallback cb)
    {
        return addTimer(delay, interval, cb, null);
    }

    private int addTimer(float delay, float interval, Timer.TimerCallback cb, object obj)
    {
        lastID++;
        timers.Add(new Timer(lastID, delay, interval, cb, obj));
        return lastID;
    }

    public void cancelTimer(int id)
    {
        timers.RemoveAll(t => t.id == id);
    }

    void Update()
    {
        // Iterating a copy lets callbacks add or cancel timers mid-loop; the Contains check skips
        // a timer cancelled earlier in this same frame.
        foreach (Timer t in timers.ToArray())
        {
            t.left -= Time.deltaTime;
            if (t.left > 0.0001f || !timers.Contains(t))
            {
                continue;
            }
            if (t.interval > 0)
            {
                // Adding keeps the overshoot: with interval 1 and left at -0.02, the next firing
                // comes 0.98 s later. A timer fires at most once per frame, even when it is
                // overdue by several intervals.
                t.left += t.interval;
            }
            else
            {
                timers.Remove(t);
            }
            t.callback(t.id, t.obj);
        }
    }
}

/// <summary>
/// 定时器: one entry of timerManager.
/// </summary>
public class Timer
{
    public delegate void TimerCallback(int id, object obj);

    public int id;
    public float left;
    public float interval;
    public TimerCallback callback;
    public object obj;

    public Timer(int id, float delay, float interval, TimerCallback callback, object obj)
    {
        this.id = id;
        this.left = delay;
        this.interval = interval;
        this.callback = callback;
        this.obj = obj;
    }
}
