using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 向游戏服务器 POST 表单（经 DNetworkManager），回包 {result, code, message}，
/// code 为空时回调 (false, result 解析成的 T)，网络错误、服务端报错或格式错误时回调 (true, null)
/// </summary>
public class MyNetWork<T>
{
    [Serializable]
    class RepClass
    {
        public T result;
        public string code;
        public string message;
    }

    public void Request(MonoBehaviour mono, Dictionary<string, object> data, Action<bool, object> cb)
    {
        MonoSingleton<DNetworkManager>.Instance.Request(data, (isErr, text) =>
        {
            RepClass rep = null;
            if (!isErr)
            {
                try
                {
                    rep = JsonUtility.FromJson<RepClass>(text);
                }
                catch (Exception)
                {
                    Debug.Log("json格式错误 " + text);
                }
            }
            if (rep == null || !string.IsNullOrEmpty(rep.code))
            {
                Debug.Log("网络出错或服务端报错 " + text);
                cb(true, null);
            }
            else
            {
                cb(false, rep.result);
            }
        });
    }
}
