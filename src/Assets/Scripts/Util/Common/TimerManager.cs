/*
 * Owns the running Timer list and a pool of released timers. Get takes a pooled or new Timer,
 * resets it and adds it to the list. Update ticks every running timer once per frame with the
 * shared scale, and Remove moves a timer from the list to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

//用于Timer管理
public class TimerManager : MonoSingleton<TimerManager> {
    List<Timer> mTimers = new List<Timer>();
    List<Timer> cacheList = new List<Timer>();
    float timeScale = 1;
    [HideInInspector]
    public bool isPause = false;

    /// <summary>
    /// 设置计时器时间轴速率
    /// </summary>
    /// <param name="newTimeScale"></param>
    public static void SetTimeScale(float newTimeScale) {
        Instance.timeScale = newTimeScale;
        if (Instance.timeScale < 0) Instance.timeScale = 0;
    }

    /// <summary>
    /// 获取计时器
    /// </summary>
    /// <param name="duration">时长</param>
    /// <returns></returns>
    public static Timer Get(float duration) {
        return Instance.GetTimer(duration);
    }

    /// <summary>
    /// 释放计时器
    /// </summary>
    /// <param name="timer">需要释放的计时器</param>
    public static void Remove(Timer timer) {
        if (timer != null) {
            Instance.mTimers.Remove(timer);
            Instance.cacheList.Add(timer);
        }
    }

    private void Update() {
        if (isPause) {
            return;
        }
        if (mTimers.Count == 0) {
            return;
        }

        // Runs backwards because a tick can remove its timer from mTimers, which would skip the
        // next timer in a forward loop.
        for(int i = mTimers.Count-1; i >= 0; --i) {
            mTimers[i].Update(timeScale);
        }
    }

    private Timer Add(Timer timer) {
        mTimers.Add(timer);
        return timer;
    }

    private Timer GetTimer(float duration) {
        Timer timer = null;
        if(cacheList.Count > 0) {
            timer = cacheList[0];
            cacheList.RemoveAt(0);
        }
        else {
            timer = new Timer();
        }
        return Add(timer.Reset().Start(duration));
    }
}
