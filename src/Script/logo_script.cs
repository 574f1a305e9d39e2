/*
 * Loads build scene 1 in the background at startup but holds back its activation until
 * _logocomplte is called.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.Collections.Generic;

public class logo_script : MonoBehaviour
{
	private AsyncOperation async;
	private uint nowprocess;
	void Start ()
	{
		StartCoroutine (loadScene ());
	}

	IEnumerator loadScene() {
		async = Application.LoadLevelAsync (1);
		async.allowSceneActivation = false;
		yield return async;
	}
	/// <summary>
	/// The load cannot finish switching scenes until this is called.
	/// </summary>
	public void _logocomplte(){
		async.allowSceneActivation = true;

	}
}
