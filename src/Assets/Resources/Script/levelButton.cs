/*
 * Lets three buttons share one description panel, each showing its own detail (Blood, Across,
 * Shield) and closing the shop. Pressing the same button twice in a row hides the panel. Pressing
 * a different button resets the other two press counters.
 */
using UnityEngine;

public class levelButton : MonoBehaviour
{
	public static levelButton _instance;
	public GameObject leveldescribe;
	public GameObject BloodlevelDes;
	public GameObject AcrosslevelDes;
	public GameObject ShieldlevelDes;
	private int Bloodbtnnum;
	private int Acrossbtnnum;
	private int Shieldbtnnum;
	void Awake ()
	{
		_instance=this;
	}
	public void mOnMouseDown(){
		Uimanager._instance.CloseShop();
	}

	public void mOnMouseExit(){
		leveldescribe.SetActive(false);
	}
	public void mBloodDescribe(){
		// Example: Blood then Blood hides the panel on the second press. Blood, Cross, Blood shows
		// it every time, because Cross reset Bloodbtnnum to 0.
		Acrossbtnnum=0;
		Shieldbtnnum=0;
		Bloodbtnnum++;
		if (Bloodbtnnum == 2) {
			leveldescribe.SetActive (false);
			Bloodbtnnum = 0;
		}else{
			leveldescribe.SetActive (true);
		}
		BloodlevelDes.SetActive (true);
		AcrosslevelDes.SetActive (false);
		ShieldlevelDes.SetActive (false);

		mOnMouseDown ();
	}

	public void mCrossDescribe(){
		Bloodbtnnum = 0;
		Shieldbtnnum=0;
		Acrossbtnnum++;
		if (Acrossbtnnum == 2) {
			leveldescribe.SetActive (false);
			Acrossbtnnum = 0;
		}else{
			leveldescribe.SetActive (true);
		}
		BloodlevelDes.SetActive (false);
		AcrosslevelDes.SetActive (true);
		ShieldlevelDes.SetActive (false);

		mOnMouseDown ();
	}
	public void mWudiDescribe(){
		Acrossbtnnum=0;
		Bloodbtnnum=0;
		Shieldbtnnum++;
		if (Shieldbtnnum == 2) {
			leveldescribe.SetActive (false);
			Shieldbtnnum = 0;
		}else{
			leveldescribe.SetActive (true);
		}
		BloodlevelDes.SetActive (false);
		AcrosslevelDes.SetActive (false);
		ShieldlevelDes.SetActive (true);

		mOnMouseDown ();
	}
}
