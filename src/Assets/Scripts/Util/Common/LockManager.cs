/*
 * Keeps named time locks that throttle repeated actions. TryLock succeeds only when the name has
 * no running lock, then records an end time of now plus duration, in scaled or unscaled time.
 * IsLock reports the seconds left, rounded up, and removes a lock once it has expired, so expiry
 * is noticed only on the next query. Removed LockInfo objects go to a pool that Lock reuses. Timer
 * is a pooled, chainable countdown that TimerManager ticks each frame, and it goes back to
 * TimerManager when it ends or is killed.
 */
using System.Collections.Generic;
using UnityEngine;

//锁管理器
public class LockManager {
    /// <summary>
    /// Static state tied to no scene, so locks last for the whole run.
    /// </summary>
    static Dictionary<string, LockInfo> lockMap = new Dictionary<string, LockInfo>();
    static List<LockInfo> cacheList = new List<LockInfo>();
    //尝试去加锁
    static public bool TryLock(string lockName, float duration,bool isUnScaletime=false) {
        // TryLock("a", 2) at time 10 sets endtime to 12. A call at 11.3 sees 0.7 left and returns
        // false; a call at 12.0 sees 0 and locks again until 14.
        float leftTime = IsLock(lockName);
        if (leftTime <= 0) {
            Lock(lockName, duration,isUnScaletime);
            return true;
        }
        return false;
    }

    //是否锁住
    static public float IsLock(string lockName,int validNum=2) {
        float time = 0;
        if (lockMap.ContainsKey(lockName)) {
           
            LockInfo info = lockMap[lockName];
            float curTime = info.isUnScaletime ? Time.unscaledTime : Time.time;
            if (curTime < info.endtime) {
                time = info.endtime - curTime;
                float pow = Mathf.Pow(10, validNum); //保留小数位数
                // Rounds up: 0.123 seconds left with validNum 2 gives ceil(12.3)/100 = 0.13, so
                // any positive remainder reports at least 0.01.
                time = Mathf.Ceil(time * pow)/pow;
                //防止时间显示0，实则还没解锁
                if (time <= 0) {
                    time = 0;
                }

            }
            //已结束
            if (time == 0) {
                // An expired lock is removed and pooled here, so callers never need to unlock
                // timed locks themselves.
                UnLock(lockName);
            }
        }
        return time;
    }

    //加锁
    static public void Lock(string lockName,float duration, bool isUnScaletime = false) {
        // Overwrites any running lock of the same name, so a direct Lock call resets the end time
        // whatever is left; only TryLock checks first.
        if(!lockMap.ContainsKey(lockName)) {
            lockMap.Add(lockName, GetLock());
        }
        lockMap[lockName].lockName = lockName;
        lockMap[lockName].isUnScaletime = isUnScaletime;
        // The clock chosen here is stored, so IsLock reads the same one later; unscaled time keeps
        // counting while Time.timeScale is 0.
        lockMap[lockName].endtime = (isUnScaletime? Time.unscaledTime : Time.time) + duration;
    }

    //增加锁时间
    static public void AddTime(string lockName, float duration) {
        // A negative duration shortens the lock, and an unknown name is ignored.
        if (lockMap.ContainsKey(lockName)) {
            lockMap[lockName].endtime += duration;
        }
    }

    //解锁
    static public void UnLock(string lockName) {
        if(lockMap.ContainsKey(lockName)) {
            PutLock(lockMap[lockName]);
            lockMap.Remove(lockName);
        }
    }

    /// <summary>
    /// Reuses the first pooled entry after clearing it, or allocates a new one when the pool is
    /// empty.
    /// </summary>
    static LockInfo GetLock() {
        LockInfo info = null;
        if(cacheList.Count > 0) {
            info = cacheList[0];
            ClearLock(info);
            cacheList.RemoveAt(0);
        }
        else {
            info = new LockInfo();
        }
        return info;
    }

    static void PutLock(LockInfo info) {
        cacheList.Add(info);
    }

    static void ClearLock(LockInfo info) {
        info.lockName = string.Empty;
        info.endtime = 0;
        info.isUnScaletime = false;
    }
}

//锁里面的信息
public class LockInfo {
    public string lockName;
    public float endtime;
    public bool isUnScaletime;
}

/// <summary>
/// 简易计时器
/// </summary>
public class Timer {
    /// <summary>
    /// A value of 1 or less runs once. A value n above 1 restarts n-1 times, so with 3, OnComplete
    /// fires three times and OnEnd's callback once.
    /// </summary>
    private int looptimes;
    private float duration;
    private float time;
    /// <summary>
    /// Per-timer scale, multiplied each tick by the manager's scale; Reset sets it to 1.
    /// </summary>
    private float timeScale;

    private bool isStart;
    /// <summary>
    /// True from Reset until Remove. Update does nothing while it is false, and Remove checks it so
    /// that a timer reaches the pool only once.
    /// </summary>
    private bool isUsing;
    private bool isIndependentUpdate;
    public bool isPause;

    // start回调
    private TimerCallBack mOnStart;
    // update回调
    private TimerCallBack mOnUpdate;
    // 每次循环结束回调
    private TimerCallBack mOnComplete;
    // 计时器结束回调
    private TimerCallBack mOnEnd;
    // kill时回调
    private TimerCallBack mOnKill;

    public float leftTime {
        get {
            float leftTime = duration - time;
            if (leftTime < 0) leftTime = 0;
            return leftTime;
        }
    }

    /// <summary>
    /// Goes from 1 at the start down to 0; a zero duration returns 0 instead of dividing by zero.
    /// </summary>
    public float leftRadio {
        get {
            var leftRadio = 0.0f;
            if (duration > 0f) leftRadio = leftTime / duration;
            return leftRadio;
        }
    }

    /// <summary>
    /// 设置持续时间
    /// </summary>
    /// <param name="newDuration">持续时间</param>
    /// <returns></returns>
    public Timer Start(float newDuration) {
        duration = newDuration;
        return this;
    }

    /// <summary>
    /// 改变持续时间
    /// </summary>
    /// <param name="addDuration"></param>
    /// <returns></returns>
    public Timer ChangeDuration(float addDuration) {
        duration += addDuration;
        if (duration < 0) duration = 0;
        return this;
    }

    /// <summary>
    /// 改变当前时间增加时间
    /// </summary>
    /// <param name="addTime"></param>
    /// <returns></returns>
    public Timer ChangeTime(float addTime) {
        time += addTime;
        if (time < 0) time = 0f;
        return this;
    }

    /// <summary>
    /// 设置时间缩放比
    /// </summary>
    /// <param name="newTimeScale"></param>
    /// <returns></returns>
    public Timer SetTimeScale(float newTimeScale) {
        timeScale = newTimeScale;
        if (timeScale < 0) timeScale = 0;
        return this;
    }

    /// <summary>
    /// True makes the timer count Time.unscaledDeltaTime, ignoring Time.timeScale; its own scale
    /// and the manager's still apply.
    /// </summary>
    public Timer SetUpdate(bool isIndependentUpdate) {
        this.isIndependentUpdate = isIndependentUpdate;
        return this;
    }

    /// <summary>
    /// 设置循环次数
    /// </summary>
    /// <param name="times"></param>
    /// <returns></returns>
    public Timer SetLoops(int times) {
        looptimes = times;
        return this;
    }

    /// <summary>
    /// 手动关闭计时器
    /// </summary>
    /// <returns></returns>
    public Timer Kill() {
        // After Kill the object may be handed to another Get caller, so drop references to it.
        OnKill();
        Remove();
        return this;
    }

    /// <summary>
    /// 开始后回调
    /// </summary>
    /// <param name="onStart"></param>
    /// <returns></returns>
    public Timer OnStart(TimerCallBack onStart) {
        mOnStart = onStart;
        return this;
    }

    /// <summary>
    /// 开始后每帧回调
    /// </summary>
    /// <param name="onUpdate"></param>
    /// <returns></returns>
    public Timer OnUpdate(TimerCallBack onUpdate) {
        mOnUpdate = onUpdate;
        return this;
    }

    /// <summary>
    /// 每次循环结束回调
    /// </summary>
    /// <param name="onComplete"></param>
    /// <returns></returns>
    public Timer OnComplete(TimerCallBack onComplete) {
        mOnComplete = onComplete;
        return this;
    }

    /// <summary>
    /// 计时器结束回调
    /// </summary>
    /// <param name="onEnded"></param>
    /// <returns></returns>
    public Timer OnEnd(TimerCallBack onEnded) {
        mOnEnd = onEnded;
        return this;
    }

    /// <summary>
    /// 计时器关闭回调
    /// </summary>
    /// <param name="onKill"></param>
    /// <returns></returns>
    public Timer OnKill(TimerCallBack onKill) {
        mOnKill = onKill;
        return this;
    }

    /// <summary>
    /// tick
    /// </summary>
    /// <param name="timeScale"></param>
    public void Update(float timeScale) {
        // Duration 3, all scales 1, at 60 fps: each tick adds about 0.0167, and on the tick where
        // time reaches 3, OnComplete and then OnEnd run.
        if (!isUsing) {
            return;
        }
        if (isPause) {
            return;
        }
        // Fires on the first tick in which the timer is running and not paused, not inside Get.
        OnStart();//回调开始
        var delta = isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
        //缩放时间
        delta *= this.timeScale * timeScale;
        time += delta;
        OnUpdate(); //回调时间
        if (time >= duration) {
            OnComplete();
            OnEnd();
        }
    }

    /// <summary>
    /// 逻辑复原
    /// </summary>
    /// <returns></returns>
    public Timer Reset() {
        // GetTimer calls this on every timer it hands out, pooled ones included, so no callback
        // from a previous user survives.
        timeScale = 1;
        looptimes = 0;
        duration = 0;
        time = 0f;
        isUsing = true;
        isStart = false;
        isPause = false;
        isIndependentUpdate = false;

        mOnStart = null;
        mOnUpdate = null;
        mOnComplete = null;
        mOnEnd = null;
        mOnKill = null;
        return this;
    }

    //track callback
    private void OnStart() {
        if (isStart) {
            //回调过了
            return;
        }
        isStart = true;
        if (mOnStart != null) {
            mOnStart(this);
        }
    }

    private void OnUpdate() {
        if (mOnUpdate != null) {
            mOnUpdate(this);
        }
    }

    private void OnComplete() {
        if (mOnComplete != null) {
            mOnComplete(this);
        }
    }

    private void OnEnd() {
        if (looptimes <= 1) {
            if (mOnEnd != null) {
                mOnEnd(this);
            }
            // The end callback runs before Remove, so it can still read the timer or Kill it
            // itself.
            Remove();
        }
        else {
            if (looptimes > 1) {
                looptimes--;
            }
            ReStart();
        }
    }

    private void OnKill() {
        if (mOnKill != null) {
            mOnKill(this);
        }
    }

    private void ReStart() {
        // Carries the overshoot over: with duration 3 and time 3.02, the next loop starts at 0.02.
        time -= duration;
        if (time < 0) {
            time = 0f;
        }
    }

    /// <summary>
    /// The isUsing check makes a second call do nothing, as when an OnEnd callback kills its own
    /// timer and OnEnd's own Remove follows.
    /// </summary>
    private void Remove() {
        if (!isUsing) {
            return;
        }
        isUsing = false;
        TimerManager.Remove(this);
    }
}
