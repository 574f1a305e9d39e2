/*
 * Static helpers that attach click, toggle and scroll callbacks to Unity UI components. A helper
 * can target one component, an array of them, or every matching component under a GameObject. The
 * array and GameObject overloads pass their work down to the single-component overloads. Those
 * wrap the callback in a closure that checks it for null when the event fires and passes along the
 * sender. Each call adds another listener and nothing here removes one, so registering the same
 * component twice makes the callback run twice per event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class UITool
{
	public static void AddBtnLisener (Button btn, Action onBtnClickCallBack)
	{
		// The null check runs at click time, so a null callback still adds a listener that just
		// does nothing.
		btn.onClick.AddListener (delegate {
			if (onBtnClickCallBack != null)
				onBtnClickCallBack.Invoke ();
		});
	}

	/// <summary>
	/// The closure captures btn, so one shared handler can tell from the GameObject argument which
	/// button was pressed.
	/// </summary>
	public static void AddBtnLisener (Button btn, Action<GameObject> onBtnClickCallBack)
	{
		btn.onClick.AddListener (delegate {
			if (onBtnClickCallBack != null)
				onBtnClickCallBack.Invoke (btn.gameObject);
		});
	}


	public static void AddBtnLisener (Button btn, Action<Button> onBtnClickCallBack)
	{
		btn.onClick.AddListener (delegate {
			if (onBtnClickCallBack != null)
				onBtnClickCallBack.Invoke (btn);
		});
	}


	public static void AddBtnsLisener (Button[] btns, Action<Button> onBtnClickCallBack)
	{
		for (int i = 0; i < btns.Length; i++)
			AddBtnLisener (btns [i], onBtnClickCallBack);
	}

	public static void AddBtnsLisener (Button[] btns, Action<GameObject> onBtnClickCallBack)
	{
		for (int i = 0; i < btns.Length; i++)
			AddBtnLisener (btns [i], onBtnClickCallBack);
	}

	public static void AddBtnsLisener (GameObject uiGo, Action<GameObject> onBtnClickCallBack, bool includeInactive = false)
	{
		// GetComponentsInChildren also returns a Button on uiGo itself, and inactive children are
		// skipped unless includeInactive is true.
		Button[] btns = uiGo.GetComponentsInChildren<Button> (includeInactive);
		AddBtnsLisener (btns, onBtnClickCallBack);
	}

	public static void AddTogLisener (Toggle tog, Action<GameObject, bool> onTogClickCallBack)
	{
		// isChanged receives the toggle's new isOn value, not a flag saying whether it changed.
		tog.onValueChanged.AddListener (delegate(bool isChanged) {
			if (onTogClickCallBack != null)
				onTogClickCallBack.Invoke (tog.gameObject, isChanged);
		});
	}


	public static void AddTogsLisener (Toggle[] togs, Action<GameObject, bool> onTogClickCallBack)
	{
		for (int i = 0; i < togs.Length; i++)
			AddTogLisener (togs [i], onTogClickCallBack);
	}

	public static void AddTogsLisener (GameObject uiGo, Action<GameObject, bool> onTogClickCallBack, bool includeInactive = false)
	{
		Toggle[] togs = uiGo.GetComponentsInChildren<Toggle> (includeInactive);
		AddTogsLisener (togs, onTogClickCallBack);
	}
		

	public static void AddSrtListener (ScrollRect srt, Action<GameObject, Vector2> onValueChangedCallBack)
	{
		// The Vector2 passed in is the ScrollRect's normalized scroll position.
		srt.onValueChanged.AddListener (vector2 => {
			if (onValueChangedCallBack != null)
				onValueChangedCallBack.Invoke (srt.gameObject, vector2);
		});
	}


	public static void AddSrtsListener (ScrollRect[] srts, Action<GameObject, Vector2> onValueChangedCallBack)
	{
		for (int i = 0; i < srts.Length; i++)
			AddSrtListener (srts [i], onValueChangedCallBack);
	}

	public static void AddSrtsListener (GameObject uiGo, Action<GameObject, Vector2> onValueChangedCallBack, bool includeInactive = false)
	{
		ScrollRect[] srts = uiGo.GetComponentsInChildren<ScrollRect> (includeInactive);
		AddSrtsListener (srts, onValueChangedCallBack);
	}
}
