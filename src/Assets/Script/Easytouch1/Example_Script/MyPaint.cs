/*
 * Lets the player draw strokes with the pointer while charging GameSetting.hunhuonum for each
 * frame the button is held. Update gates drawing on ispaint, paintenable and the balance. It
 * starts one LineRenderer child per press through AddStroke and appends vertices while the button
 * is held. Each deduction is mirrored in subhunhuonum so mChongHua can refund it. CheakStrokePoint
 * tests the collected strokes, destoreStarke removes them, and istimer flags set from outside
 * choose which timers entry grows until release.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class MyPaint : MonoBehaviour {

    public	static MyPaint _instance;

	LineRenderer gestureRenderer;
	LineRenderer currentStrokeRenderer;
	public static List<GameObject> strokes;

	public float timer01;
	public float timer02;
	public float timer03;
	public float timer04;
	public float timer05;
	public float timer06;
	public float timer07;
	public float timer08;

	public bool istimer01;
	public bool istimer02;
	public bool istimer03;
	public bool istimer04;
	public bool istimer05;
	public bool istimer06;
	public bool istimer07;
	public bool istimer08;

	/// <summary>
	/// Indexed 0–7 by judegeMyFuWenTimers and never grown here, so it needs an entry for each flag
	/// in use.
	/// </summary>
	public List<float> timers = new List<float>();

	#region Private variables
	Vector3 virtualKeyPosition = Vector2.zero;
	int lastStrokeID = -1;
	
	// For the current stroke:
	Vector2 point = Vector2.zero;
	Vector2 lastPoint = Vector2.zero;
	int vertexCount;
	#endregion

	#region Public variables
	[Tooltip("A new point will be placed if it is this further than the last point.")]
	public float distanceBetweenPoints = 10f;
	[Tooltip("Start thickness of the gesture.")]
	public float startThickness = 0.25f;
	[Tooltip("End thickness of the gesture.")]
	public float endThickness = 0.05f;
	[Tooltip("Start color of the gesture.")]
	public Color startColor = new Color(0f, 0.67f, 1f);
	[Tooltip("End color of the gesture.")]
	public Color endColor = new Color(0.48f, 0.83f, 1f);
	[Tooltip("Material for the line renderer.")]
	public Material lineMaterial;
	#endregion

	public bool ispaint;

	public bool paintenable;

	public bool isclick;

	/// <summary>
	/// Only reset in destoreStarke, so the per-frame cost keeps rising across strokes until they
	/// are cleared.
	/// </summary>
	public float hunhuotime;

	/// <summary>
	/// Negative running total of deductions since the last refund; mChongHua adds its negation
	/// back.
	/// </summary>
	public static ObscuredInt subhunhuonum = (ObscuredInt)0;


	RuntimePlatform platform;

	void Awake () {
        _instance = this;
        platform = Application.platform;
	}

	void Start () {
        // Init
        strokes = new List<GameObject>();
	}

	void Update() {

		judegeMyFuWenTimers();

		// Blocked at exactly 27 entries; a count above 27 leaves paintenable unchanged.
		if (loadscence.loadMyFuWenList.Count == 27) {
			paintenable = false;
		} else if(loadscence.loadMyFuWenList.Count <27){
			paintenable = true;
		}

		if(GameSetting.hunhuonum < 0){
			GameSetting.hunhuonum = 0;
			myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
			Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
		}

		if (ispaint) {
			

			// With no balance the frame returns before AddStroke, and the held branch keeps
			// returning, so no stroke starts.
			if (Input.GetMouseButtonDown (0)) {
				if(!paintenable && !isclick){
					myfuwen._instance.manfuwenMemu.SetActive (true);
					isclick = true;
				}
				if(!paintenable){
					ispaint = false;
					return;
				}
				if(GameSetting.hunhuonum <= 0){
					myfuwen._instance.hunhuobuzuMemu.SetActive (true);
					return;
				}

			}


			if (Input.GetMouseButton (0)) {

				// Cost per frame is (int)hunhuotime, floored at 1. At 60 fps it rises by 0.1 a
				// frame, so the cost goes up by one about every sixth of a second of holding.
				hunhuotime += Time.deltaTime*6;

				if(hunhuotime < 1){
					hunhuotime = 1;
				}

				virtualKeyPosition = new Vector3 (Input.mousePosition.x, Input.mousePosition.y);

				if (GameSetting.hunhuonum >= 1) {
					GameSetting.hunhuonum -= (int)hunhuotime;
					subhunhuonum -= (int)hunhuotime;

				}

				myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
				Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";

				// Overdraw goes back to subhunhuonum: balance 2 and cost 3 give -1, so
				// subhunhuonum drops by 3 and then rises by 1, a net 2 spent.
				if(GameSetting.hunhuonum <= 0){
					myfuwen._instance.hunhuobuzuMemu.SetActive (true);
					subhunhuonum -= GameSetting.hunhuonum;
					GameSetting.hunhuonum = 0;
					myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
					Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";

					return;
				}

			}

        if (Input.GetMouseButtonDown(0))
        {
			point = Vector2.zero;
			lastPoint = Vector2.zero;
			AddStroke();
		}
		    
        if (Input.GetMouseButton(0))
        {
			point = new Vector2(virtualKeyPosition.x, -virtualKeyPosition.y);

			// The spacing test uses flipped screen pixels, while the vertex uses the world
			// conversion of the unflipped position. lastPoint is zero after a press, so the first
			// vertex appears once the pointer is more than distanceBetweenPoints from the origin.
			if (Vector2.Distance(point, lastPoint) > distanceBetweenPoints)
			{
				lastPoint = point;

				currentStrokeRenderer.SetVertexCount(++vertexCount);
				currentStrokeRenderer.SetPosition(vertexCount - 1, GestureRecognizer.Utility.WorldCoordinateForGesturePoint(virtualKeyPosition));
			}
        }
       } 

       // This sits outside the ispaint block, so releasing the button always stops every timer and
       // ends painting.
       if (Input.GetMouseButtonUp (0)) {
			istimer01 = false;
			istimer02 = false;
			istimer03 = false;
			istimer04 = false;
			istimer05 = false;
			istimer06 = false;
			istimer07 = false;
			istimer08 = false;

            ispaint = false;
        }

    }
    
    void AddStroke() {
		AnimationCurve curve = new AnimationCurve();
        lastStrokeID++;
        vertexCount = 0;

        GameObject go = new GameObject();
        go.name = "Stroke " + lastStrokeID;
		go.transform.parent = this.transform;

		currentStrokeRenderer = go.AddComponent<LineRenderer>();
        currentStrokeRenderer.SetVertexCount(0);

		go.transform.localPosition = new Vector3 (0f, 0f, 0f);
		currentStrokeRenderer.material = lineMaterial;
        currentStrokeRenderer.SetColors(startColor, endColor);
		currentStrokeRenderer.SetWidth(startThickness, endThickness);

		// Assigned after SetWidth, the curve replaces those widths: with the 0.3 multiplier a
		// stroke is 0.015 wide at its ends and 0.09 in the middle.
		curve.AddKey(0f,0.05f);
		curve.AddKey(0.5f,0.3f);
		curve.AddKey(1f,0.05f);
		currentStrokeRenderer.widthCurve = curve;
		currentStrokeRenderer.widthMultiplier = 0.3f;

		strokes.Add(go);

		go.layer = 9;
    }

	/// <summary>
	/// Returns false when all strokes hold fewer than 8 vertices in total; otherwise returns true
	/// once two vertices of one stroke are at least 0.9 world units apart. Vertices of different
	/// strokes are never compared, so points clustered within 0.9 units give false.
	/// </summary>
	public bool CheakStrokePoint(){
		int number = 0;

		for(int i=0;i<strokes.Count;i++){
			for (int j = 0;j<strokes[i].GetComponent<LineRenderer> ().positionCount;j++){
				number++;
			}
		}

		if(number < 8){
			return false;		//先判断点的总数是否小于8，小于返回false


		}

		for(int i=0;i<strokes.Count;i++){

			for (int j = 0;j<strokes[i].GetComponent<LineRenderer> ().positionCount;j++){

				for (int k=j+1;k<strokes[i].GetComponent<LineRenderer> ().positionCount;k++){
					if((strokes[i].GetComponent<LineRenderer> ().GetPosition(j) - strokes[i].GetComponent<LineRenderer> ().GetPosition(k)).magnitude >= 0.9f){
						return true;
					}
					}
				number++;
				
			}

		}

		return false;
	}

    /// <summary>
    /// Leaves subhunhuonum untouched, so mChongHua can still refund after clearing.
    /// </summary>
    public void destoreStarke(){
		for(int i=0;i<strokes.Count;i++){
			Destroy (strokes [i].gameObject);
			strokes [i] = null;
			Resources.UnloadUnusedAssets ();
		}

		strokes.Clear ();
		ClerTimers ();
		hunhuotime = 0;
	}

	/// <summary>
	/// 15 spent leaves subhunhuonum at -15 and adds 15 back; the balance reaches the user record
	/// before the save.
	/// </summary>
	public void mChongHua(){
		GameSetting.hunhuonum += -subhunhuonum;
		myfuwen._instance.hunhuoui_text.text = GameSetting.hunhuonum + "";
		Uimanager._instance.iaphunhuonum.text = GameSetting.hunhuonum + "";
		loadscence.myuser.userhunhuonum = GameSetting.hunhuonum;
		subhunhuonum = (ObscuredInt)0;
		destoreStarke ();
		loadscence.mSaveUser (false);
	}



	public void judegeMyFuWenTimers(){

		// Only the lowest-numbered set flag advances; with flags 2 and 5 set, only timers[1]
		// grows.
		if(istimer01){
			timers [0] += Time.deltaTime;
			return;
		} 
		if(istimer02){
			timers [1] += Time.deltaTime;
			return;
		}
		if(istimer03){
			timers [2] += Time.deltaTime;
			return;
		}
		if(istimer04){
			timers [3] += Time.deltaTime;
			return;
		}
		if(istimer05){
			timers [4] += Time.deltaTime;
			return;
		}
		if(istimer06){
			timers [5] += Time.deltaTime;
			return;
		}
		if(istimer07){
			timers [6] += Time.deltaTime;
			return;
		}
		if(istimer08){
			timers [7] += Time.deltaTime;
			return;
		}

	}

	public void ClerTimers(){
		for(int i = 0; i < timers.Count; i ++){
			timers[i] = 0;
		}
	}


	public void setIsPaint(bool mybool){
		ispaint = mybool;
	}

	public void setMyTriggerenter01(bool mybool){
		istimer01 = mybool;
	}
	public void setMyTriggerenter02(bool mybool){
		istimer02 = mybool;
	}
	public void setMyTriggerenter03(bool mybool){
		istimer03 = mybool;
	}
	public void setMyTriggerenter04(bool mybool){
		istimer04 = mybool;
	}
	public void setMyTriggerenter05(bool mybool){
		istimer05 = mybool;
	}
	public void setMyTriggerenter06(bool mybool){
		istimer06 = mybool;
	}
	public void setMyTriggerenter07(bool mybool){
		istimer07 = mybool;
	}
	public void setMyTriggerenter08(bool mybool){
		istimer08 = mybool;
	}
}
