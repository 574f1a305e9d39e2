/*
 * Restores the saved player record at startup, preloads the next build scene, keeps this object
 * alive across scenes, and settles pending purchase orders. Awake reads the record from
 * ObscuredPrefs, or asks SDKManager to load it when none is stored, and fills the task list and
 * pending-order list from the record's JSON strings. mSaveUser and SaveGame write the record back
 * locally and, when isLogin is set, through SDKManager. Cheakdingdan posts each pending order
 * number to a payment gateway, grants currency and unlock progress by product id, then removes the
 * order and saves at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System;
using UnityEngine.Networking;
using System.Linq;
public class loadscence : MonoBehaviour
{
    public static loadscence _instance;
    private AsyncOperation async;
    public static myUser myuser;
    public static List<testfuwen> loadMyFuWenList = new List<testfuwen>();
    public static List<string> loadMyFuWenNumberList = new List<string>();
    public static int num;
    public static bool ishavefuwen;
    testfuwen loadfuwen;
    /// <summary>
    /// Order numbers still awaiting confirmation; mirrored into myuser.usermydingdan as a JSON
    /// array before each save.
    /// </summary>
    public static List<string> usermydingdan=new List<string>();
    /// <summary>
    /// Gates the SDKManager.SaveGameData calls in Awake and SaveGame; while false, saves stay local
    /// only.
    /// </summary>
    public static bool isLogin = false;
    private void Awake()
    {
        MonoSingleton<DSDKManager>.Instance.Login();

        _instance = this;
        // Keeps this object and its running coroutines alive when the preloaded scene activates,
        // so _instance and the order checks survive the switch.
        DontDestroyOnLoad(this);
        Application.targetFrameRate = 60;
        // Started before loadScene but safe: it waits 2.6 s first, and loadScene assigns async
        // synchronously later in this same Awake.
        StartCoroutine(CompletLoadScene());
        myuser = new myUser();
        SDKManager.Login();
        // The null default lets the check below tell a missing save from a stored one; with no
        // save, SDKManager.LoadData is used instead.
        string savedUserJson = ObscuredPrefs.GetString("myuser", null);
        if (savedUserJson != null)
        {
            myuser = JsonMapper.ToObject<myUser>(savedUserJson);
            taskManager.mytaskList = JsonMapper.ToObject<List<task>>(myuser.userTaskList);
            if (myuser.usermydingdan != null)
            {
               usermydingdan = JsonMapper.ToObject<List<string>>(myuser.usermydingdan);
            }

            if (isLogin)
            {
                SDKManager.SaveGameData(savedUserJson);
            }
        }
        else
        {
            SDKManager.LoadData();
        }
        StartCoroutine(loadScene());
        ishavefuwen = false;

    }
    public void loadFuWen()
    {
        // Parses the saved list and sets num to one past the last entry's number, e.g. a last
        // entry numbered 4 gives num 5. A null or "[]" string leaves num and ishavefuwen
        // unchanged.
        string saveData = myuser.userFuWenList;
        if (saveData != null && saveData != "[]")
        {
            if (myuser.userFuWenList != "[]")
            {
                loadMyFuWenList = JsonMapper.ToObject<List<testfuwen>>(myuser.userFuWenList);
                Debug.Log(loadMyFuWenList.Count);
                loadfuwen = JsonMapper.ToObject<List<testfuwen>>(myuser.userFuWenList)[loadMyFuWenList.Count-1];
                Debug.Log(loadfuwen.number);
                num = loadfuwen.number + 1;
            }
            ishavefuwen = true;
        }
    }
    IEnumerator loadScene()
    {
        async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
        // Holds the loaded scene inactive until CompletLoadScene releases it, so the next scene
        // shows no sooner than 2.6 s after Awake.
        async.allowSceneActivation = false;
        yield return async;
    }
    IEnumerator CompletLoadScene()
    {
        yield return new WaitForSeconds(2.6f);
        async.allowSceneActivation = true;
    }

    private static long endSaveGameTime = 0;
    /// <summary>
    /// 普通保存
    /// </summary>
    public static void mSaveUser(bool isImmediately = false)
    {
        if (isImmediately)
        {
            SaveGame();
        }
        else
        {
            Debug.Log("尝试保存游戏数据....");
            // Throttle: a call made before endSaveGameTime returns without saving, so repeated
            // calls within 100 units of Utils.GetNowTime(true) cause one delayed save. Passing
            // true skips this and saves immediately.
            long time = Utils.GetNowTime(true);
            if (endSaveGameTime - time > 0)
            {
                return;
            }

            endSaveGameTime = Utils.GetNowTime(true) + 100;
            IEnumerator iDelayDo = OnDelayDo(SaveGame, 0.1f);
            // Runs on SDKManager's native media object, because this method is static and has no
            // MonoBehaviour of its own.
            SDKManager.GetNativeMedia().StartCoroutine(iDelayDo);
        }
    }


    private static IEnumerator OnDelayDo(Action action, float delaySeconds = 0)
    {
        yield return new WaitForSeconds(delaySeconds);
        if (action != null)
        {
            action();
        }
    }
    private static void SaveGame()
    {
        // The two counters are read from myuser and written into the JSON as plain ints,
        // overriding the serialized values; the copy sent to SDKManager below is the plain
        // serialization without this step.
        string json = JsonMapper.ToJson(myuser);
        int hunhuonum = myuser.userhunhuonum;
        int userleijiScore = myuser.userleijiScore;
        JsonData jsonObj = JsonMapper.ToObject<JsonData>(json);
        jsonObj["userhunhuonum"] = hunhuonum;
        jsonObj["userleijiScore"] = userleijiScore;
        var resultjson = JsonMapper.ToJson(jsonObj);
        ObscuredPrefs.SetString("myuser", resultjson);
        Debug.Log(resultjson);
        Debug.Log("已保存游戏数据");
        if (isLogin)
        {
            SDKManager.SaveGameData(JsonMapper.ToJson(myuser));
        }
    }

    /// <summary>
    /// Starts one independent check per pending order; each one removes its own entry from
    /// usermydingdan when it finishes.
    /// </summary>
    public void myCheakdingdan()
    {
        if (usermydingdan != null && usermydingdan.Count>0)
        {
            for (int i = 0; i < usermydingdan.Count; i++)
            {
                StartCoroutine(Cheakdingdan(usermydingdan[i]));
            }
        }
        
    }
    public IEnumerator Cheakdingdan(string orderNo)
    {
        yield return new WaitForSeconds(2);
        WWWForm form = new WWWForm();
        form.AddField("orderNo", orderNo);
        WWW www = new WWW("http://www.pay.example:82/gateway/index.php/ajaxgateway/index/pay_c/billSubmit", form);
        yield return www;        
        if (www.error != null)
        {
            Debug.Log(www.error);
            yield break;
        }
        JsonData dats = JsonMapper.ToObject(www.text);
        // Result "0" drops the order without a grant, "1" grants by product id, and any other code
        // or a request error leaves the order pending for a later check.
        string ok = dats["result"]["billInfoChange"]["result"].ToString();
        string productId = dats["result"]["billInfoChange"]["productId"].ToString();
        Debug.Log(ok+"ok");
        Debug.Log(productId + "productId");
        if (ok == "0")
        {
            usermydingdan.Remove(orderNo);
            myuser.usermydingdan = JsonMapper.ToJson(usermydingdan);
            mSaveUser(true);
        }
        if (ok == "1")
        {
            if (productId == "hunhuo_1")
            {
                GameSetting.hunhuonum = GameSetting.hunhuonum + 3300;
                if (GameSetting.jiesuo_num < 1 && GameSetting.jiesuo_num != -1)
                {
                    GameSetting.jiesuo_num = 1;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    taskManager._instacnce.OnOpenTaskMemu();
                    taskManager._instacnce.ShowCompleteAchTip(18, 0);
                }
            }
            if (productId == "hunhuo_2")
            {
                // Sets jiesuo_num to 1 and then 2, running CheakTasksComplete after each value so
                // the level-1 task step is counted even when it is skipped over.
                GameSetting.hunhuonum = GameSetting.hunhuonum + 13200;
                if (GameSetting.jiesuo_num < 2)
                {
                    GameSetting.jiesuo_num = 1;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    GameSetting.jiesuo_num = 2;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    taskManager._instacnce.OnOpenTaskMemu();
                    taskManager._instacnce.ShowCompleteAchTip(18, 1);
                }
            }
            if (productId == "hunhuo_3")
            {
                GameSetting.hunhuonum = GameSetting.hunhuonum + 33000;
                // Steps through 1, 2 and finally -1, checking tasks after each step; -1 in task 18
                // marks the top level, so a repeat purchase only adds currency.
                if (GameSetting.jiesuo_num < 2 || taskManager.mytaskList[18].currentvalue != "-1")
                {
                    GameSetting.jiesuo_num = 1;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    GameSetting.jiesuo_num = 2;
                    taskManager.mytaskList[18].currentvalue = GameSetting.jiesuo_num.ToString();
                    taskManager._instacnce.CheakTasksComplete();
                    GameSetting.jiesuo_num = 2;
                    taskManager.mytaskList[18].currentvalue = "-1";
                    GameSetting.jiesuo_num = -1;
                    taskManager._instacnce.CheakTasksComplete();
                    taskManager._instacnce.OnOpenTaskMemu();
                    taskManager._instacnce.ShowCompleteAchTip(18, 2);
                }
            }
            // Copies the new balance into the record and saves immediately, so a restart does not
            // grant the same order twice.
            myuser.userhunhuonum = GameSetting.hunhuonum;
            usermydingdan.Remove(orderNo);
            myuser.usermydingdan = JsonMapper.ToJson(usermydingdan);
            mSaveUser(true);
        }
    }


    private static Action eb;
}
