/*
 * Sends form POSTs with UnityWebRequest from coroutines on this singleton. Callers pass a
 * dictionary whose "url" entry is taken out as the target, and every other entry becomes a string
 * form field. The string overload hands the raw body or the error text to its callback. The
 * DResultClass overload parses a DRepClass envelope. On a network, server or JSON error it shows a
 * toast through DSDKManager and reports (true, null).
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 网络请求管理器
/// </summary>
public class DNetworkManager : MonoSingleton<DNetworkManager>
{
    public void Request(Dictionary<string, object> data, Action<bool, string> cb)
    {
        StartCoroutine(Post(data, cb));
    }

    public void RequestGameServer(Dictionary<string, object> data, Action<bool, DResultClass> cb)
    {
        StartCoroutine(Post(data, cb));
    }

    IEnumerator Post(Dictionary<string, object> data, Action<bool, string> cb)
    {
        // GetUrl removes "url" from the caller's dictionary, so it must run before ToWWWForm, or
        // the address would also be posted as a field.
        var url = GetUrl(data);
        var form = ToWWWForm(data);

        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                cb(true, www.error);
            }
            else
            {
                cb(false, www.downloadHandler.text);
            }
        }
    }

    IEnumerator Post(Dictionary<string, object> data, Action<bool, DResultClass> cb)
    {
        var url = GetUrl(data);
        var form = ToWWWForm(data);

        using (UnityWebRequest www = UnityWebRequest.Post(url, form))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                MonoSingleton<DSDKManager>.Instance.ShowMsg("网络出错了");
                Debug.Log("网络出错了");
                cb(true, null);
            }
            else
            {
                try
                {
                    var repClass = JsonUtility.FromJson<DRepClass>(www.downloadHandler.text);
                    // An empty or missing code means success; any non-empty code counts as a
                    // server error and its message is shown.
                    if (string.IsNullOrEmpty(repClass.code))
                    {
                        cb(false, repClass.result);
                    }
                    else
                    {
                        MonoSingleton<DSDKManager>.Instance.ShowMsg("服务端报错:" + repClass.message);
                        Debug.Log("服务端报错");
                        Debug.Log(repClass.message);
                        cb(true, null);
                    }
                }
                catch (System.Exception)
                {
                    // The try also covers the success callback, so an exception thrown inside cb
                    // lands here and cb is then called again with (true, null).
                    MonoSingleton<DSDKManager>.Instance.ShowMsg("json格式错误");
                    Debug.Log("json格式错误");
                    Debug.Log(www.downloadHandler.text);
                    cb(true, null);
                }
            }
        }
    }

    private string GetUrl(Dictionary<string, object> data)
    {
        var url = (string)data["url"];
        data.Remove("url");
        return url;
    }

    private WWWForm ToWWWForm(Dictionary<string, object> data)
    {
        var form = new WWWForm();
        foreach (var kv in data)
        {
            // Each value is sent as its ToString() text, so a null value throws here.
            form.AddField(kv.Key, kv.Value.ToString());
        }
        return form;
    }
}

/// <summary>
/// Response envelope parsed by JsonUtility; this code reads only result, code and message.
/// </summary>
[Serializable]
public class DRepClass
{
    public DResultClass result;
    public string t;
    public string a;
    public string m;
    public string code;
    public string message;
}

[Serializable]
public class DResultClass
{
    public BillNoChange billNoChange;
}

[Serializable]
public class BillNoChange
{
    public string orderNumber;
    public string accessKey;
}
