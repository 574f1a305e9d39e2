using System.Collections.Generic;

/// <summary>
/// 游戏服务器请求入口：GetData 给出带 "url" 的请求参数，GetNetInstance 给出按结果类型解析的请求
/// </summary>
public class NetWorkManager
{
    private const string gameServerUrl = "http://game-server.example:82/index.php/ajaxgateway/index/";

    private static NetWorkManager instance;

    public static NetWorkManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NetWorkManager();
            }
            return instance;
        }
    }

    public MyNetWork<T> GetNetInstance<T>()
    {
        return new MyNetWork<T>();
    }

    //请求参数，"url" 为 游戏服务器/action/method，发送时取出
    public Dictionary<string, object> GetData(string action, string method)
    {
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("url", gameServerUrl + action + "/" + method);
        return data;
    }
}
