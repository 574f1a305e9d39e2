/*
 * Hides leaderboard rows that lie outside a fixed vertical band around the scroll view by
 * disabling their Image and first four Text children, without destroying the rows. Start sets the
 * band once from the ScrollRect's world position, then runs the first check 0.3 seconds later.
 * VCValueChanged repeats the check over Uimanager's paihanglist.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class rankscroll : MonoBehaviour {
	public static rankscroll _instance;
	public ScrollRect scroRect;//ScrollView里面的ScrollRect组件
	public VerticalLayoutGroup group;//ScrollView里面content的VerticalLayoutGroup组件，用来动态的修改content的大小
	public GameObject prefab_item;//用来克隆的预制体

	private List<GameObject> list ;//缓存item的list
	private float scroRect_MinHight;//ScrollView可视范围的最小y坐标
	private float scroRect_MaxHight;//ScrollView可视范围的最大y坐标
	public int maxCount = 200;//最大item个数

	void Awake()
	{
		_instance = this;
	}


	// Use this for initialization
	void Start () {


		Debug.Log ("scpos= " + scroRect.transform.position.y);
		Debug.Log ("sclopos= " + scroRect.transform.localPosition.y);

		// The band is ±4.5 world units around the ScrollRect's world y and is taken only once, so
		// moving the view later does not update it. Example: at y 1, rows from -3.5 to 5.5 stay
		// visible.
		scroRect_MaxHight = scroRect.transform.position.y+ 4.5f;
		scroRect_MinHight = scroRect.transform.position.y- 4.5f;
		Debug.Log (scroRect_MaxHight+" scroRect.transform.position.y");


		StartCoroutine (IEShowInit());
	
	}

	/// <summary>
	/// 滑动中调用
	/// </summary>
	public void VCValueChanged()
	{
		// Nothing happens while the list is null or empty.
		if (Uimanager._instance.paihanglist!=null && Uimanager._instance.paihanglist.Count>0) {
			//开启关闭显示
			Uimanager._instance.paihanglist.ForEach (p => CheckPos (p.transform));

		}
	}

	/// <summary>
	/// 检测物体是否在ScrollView中
	/// </summary>
	/// <param name="obj"></param>
	private void CheckPos(Transform obj)
	{
		var pos = obj.position;

		GameObject _obj = obj.gameObject;

		// Uses world position, and both ends of the band count as visible.
		if (pos.y >= scroRect_MinHight && pos.y <= scroRect_MaxHight)//如果在可视范围内，就显示
		{
			ShowItem (_obj);
		}
		else
		{
			HideItem (_obj);
		}
	}

	private void ShowItem(GameObject go)
	{
		// Expects each row to have an Image and a Text on each of its first four children.
		go.GetComponent<Image> ().enabled = true;
		go.transform.GetChild (0).GetComponent<Text> ().enabled=true;
		go.transform.GetChild (1).GetComponent<Text> ().enabled=true;
		go.transform.GetChild (2).GetComponent<Text> ().enabled=true;
		go.transform.GetChild (3).GetComponent<Text> ().enabled=true;
	}



	/// <summary>
	/// 禁用item
	/// </summary>
	/// <param name="go"></param>
	private void HideItem(GameObject go)
	{
		go.GetComponent<Image> ().enabled = false;
		go.transform.GetChild (0).GetComponent<Text> ().enabled=false;
		go.transform.GetChild (1).GetComponent<Text> ().enabled=false;
		go.transform.GetChild (2).GetComponent<Text> ().enabled=false;
		go.transform.GetChild (3).GetComponent<Text> ().enabled=false;
	}

	IEnumerator IEShowInit() {
		yield return new WaitForSeconds(0.3f);

		VCValueChanged();
	
	}


}
