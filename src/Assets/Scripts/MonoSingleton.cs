/*
 * Lazily provides one shared component of type T. Instance finds the host GameObject by name, or
 * creates it and keeps it across scene loads. It then returns a T already on that object or adds
 * one. The statics are held per T, but all subclasses share the same named host.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T :MonoBehaviour{
	static protected string MonoSingletionName = "RootManager";

	//使用mono单例模式 不会删除管理了
    static GameObject mgr;
    static T instance;

	protected bool isInit;
    
	public static T Instance{
		get{
			if(mgr == null){
                mgr = GameObject.Find(MonoSingletionName);

                if(mgr == null)
				{
					mgr=new GameObject();
                    mgr.name= MonoSingletionName;
                    GameObject.DontDestroyOnLoad(mgr);
                }
            }

			if(instance == null)
			{
                instance = mgr.GetComponent<T>();
                if (instance == null)
                {
                    instance = mgr.AddComponent<T>();

                }
			}

			return instance;
		}
	}
}
