/*
 * Fetches startup settings from a server when the object starts and copies them into static
 * GameSetting fields. Start calls initGame, which builds request parameters that include the SDK
 * version and sends them. The network layer then invokes CallBack with an error flag and a result.
 * On success, CallBack normalises the two ad probabilities, then applies the new-year switch and
 * the active switch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class InitGame : MonoBehaviour
{
    [System.Serializable]
    class NewYearActiveChange
    {
        public int isOpen;
        public int leftDay;
    }
    [System.Serializable]
    class AdRateInfoChange
    {
        public int mTouTiaoProb;
        public int mYomobProb;
    }
    [System.Serializable]
    class ResultClass
    {
        public NewYearActiveChange newYearActiveChange;
        public AdRateInfoChange adRateInfoChange;
        public int activeSwitchChange;
    }
    // Use this for initialization
    void Start()
    {
        initGame();
    }

    void Update() { }

    public void initGame()
    {
        MyNetWork<ResultClass> mNetWork = NetWorkManager.Instance.GetNetInstance<ResultClass>();
        var paramDic = NetWorkManager.Instance.GetData("user_c", "initGame");
        paramDic.TryAdd("version", DSDKManager.Version);
        mNetWork.Request(this, paramDic, CallBack);
    }
    /// <summary>
    /// On error the result is only logged, and no GameSetting value changes.
    /// </summary>
    public void CallBack(bool isErr, object result)
    {
        if (isErr)
        {
            Debug.Log("error:" + isErr + "  result:" + result);
        }
        else
        {
            //接受数据
            ResultClass data = (ResultClass)result;
            GameSetting.mTouTiaoProb = data.adRateInfoChange.mTouTiaoProb;
            GameSetting.mYomobProb = data.adRateInfoChange.mYomobProb;
            // The two probabilities must sum to 100; for example, 30 and 60 sum to 90, so both
            // fall back to 50.
            if (GameSetting.mTouTiaoProb + GameSetting.mYomobProb != 100)
            {
                GameSetting.mTouTiaoProb = 50;
                GameSetting.mYomobProb = 50;
            }
            NewYearSwitch(data.newYearActiveChange.isOpen, data.newYearActiveChange.leftDay);
            ActiveSwitch(data.activeSwitchChange);
        }
    }

    /// <summary>
    /// 为春节活动的活动开关和过多少天
    /// </summary>
    /// <param name="status"></param>
    private void NewYearSwitch(int status, int day)
    {
        // Any status other than 1 turns the event off and leaves newYearDay at its previous value.
        if (status == 1)
        {
            GameSetting.isNewYear = true;
            GameSetting.newYearDay = day;
        }
        else
        {
            GameSetting.isNewYear = false;
        }
        Debug.Log("InitGame NewYearSwitchGameSetting.isNewYear*************** " + GameSetting.isNewYear);
    }

    /// <summary>
    /// 离屏活动
    /// </summary>
    /// <param name="status"></param>
    private void ActiveSwitch(int status)
    {
        // Only status 1 enables it; 0 or any other value disables it.
        GameSetting.isLiPing = status == 1;

    }
}
