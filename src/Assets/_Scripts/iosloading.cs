/*
 * On Start, begins loading the next scene in build order in the background and holds it until
 * loinding or CompletLoadScene lets it activate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;


/// <summary>
/// 仅ios审核专用
/// </summary>
public class iosloading : MonoBehaviour {
    public AsyncOperation async;

    private void Start()
    {
        StartCoroutine(loadScene());
    }
    /// <summary>
    /// 手动加载完成
    /// </summary>
    public void loinding()
    {
        CompletLoadScene();
    }

    /// <summary>
    /// 异步加载场景
    /// </summary>
    /// <returns></returns>
    IEnumerator loadScene()
    {
        async = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex+1);
        // Holding activation keeps the loaded scene from replacing the current one until
        // CompletLoadScene runs.
        async.allowSceneActivation = false;
        yield return async;
    }

    /// <summary>
    /// 完整载入场景-跳转
    /// </summary>
 public void CompletLoadScene()
    {
        // async stays null until Start has begun loading, so an earlier call does nothing.
        if (async != null)
        {
            //激活目标场景
            async.allowSceneActivation = true;
        }
    }


}
