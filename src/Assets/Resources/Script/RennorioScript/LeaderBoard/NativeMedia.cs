using UnityEngine;

// 平台云存档的桥：自己注册给SDKManager，读档/存档交给平台，结果回给SDKManager.LoadDataResult / SaveGameDataResult。
// 跟着加载场景的物体一直留着，loadscence.mSaveUser也借它跑协程。
public class NativeMedia : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        SDKManager.SetNativeMedia(this);
    }

    /// <summary>
    /// 读云存档
    /// </summary>
    public void LoadData(string name)
    {
        string data = StandIn.CloudSave.Load(name);
        SDKManager.LoadDataResult(data != null, data);
    }

    /// <summary>
    /// 写云存档
    /// </summary>
    public void SaveGameData(string data, string name)
    {
        StandIn.CloudSave.Save(name, data);
        SDKManager.SaveGameDataResult("ok");
    }
}
