using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 向游戏服务器 POST 表单（同 DNetworkManager），回包 {result, code, message}，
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
        mono.StartCoroutine(Post(data, cb));
    }

    IEnumerator Post(Dictionary<string, object> data, Action<bool, object> cb)
    {
        string url = (string)data["url"];
        data.Remove("url");
        WWWForm form = new WWWForm();
        foreach (var kv in data)
        {
            form.AddField(kv.Key, kv.Value.ToString());
        }

        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError)
            {
                Debug.Log("网络出错了 " + www.error);
                cb(true, null);
                yield break;
            }
            RepClass rep = null;
            try
            {
                rep = JsonUtility.FromJson<RepClass>(www.downloadHandler.text);
            }
            catch (Exception)
            {
                Debug.Log("json格式错误 " + www.downloadHandler.text);
            }
            if (rep == null)
            {
                cb(true, null);
            }
            else if (!string.IsNullOrEmpty(rep.code))
            {
                Debug.Log("服务端报错 " + rep.message);
                cb(true, null);
            }
            else
            {
                cb(false, rep.result);
            }
        }
    }
}
