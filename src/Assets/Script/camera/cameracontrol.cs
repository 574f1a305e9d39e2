/*
 * Keeps this camera trailing a target by the offsets x, y and z, and animates those offsets and
 * the field of view with DOTween. LateUpdate copies position and field of view onto secondCamera,
 * then smooth-damps toward the target while Gameiskanguai holds without flying, or while flying.
 * The public methods kill the current trio of tweeners and start new ones, so one set drives the
 * offsets at a time. A second trio restores saved values, and saveMyCameraParameter must come
 * before loadMyCameraParameter.
 */
using UnityEngine;
using DG.Tweening;

public class cameracontrol : MonoBehaviour {
	public static cameracontrol _instance;
	public GameObject target;
	public Camera secondCamera;
	public float smoothtime = 0.3f;

    private Vector3 velocity = new Vector3(1.0f, 1.0f, 1.0f);
    public float x;
	public float y;
	public float z;

    public static float myY;
    public static float myZ;
    public static float myFieldOfView;

    private  Vector3 position;
    public Tweener mycameratweenerview;
    public Tweener mycameratweenery;
    public Tweener mycameratweenerz;

    public Tweener mycameratweenerview2;
    public Tweener mycameratweenery2;
    public Tweener mycameratweenerz2;


    public bool isguzhen;

    void Awake(){
        Application.targetFrameRate = 60;

        _instance = this;
    }

	void Start () {


    }

	void LateUpdate () {

		secondCamera.transform.position = transform.position;
		secondCamera.fieldOfView = GetComponent<Camera> ().fieldOfView;
		
		if (GameManger.Gameiskanguai && !playercontrol._instance.isfly) {                                  //渐变跟随摄像机

		position = transform.position;
		position.x = Mathf.SmoothDamp(position.x, target.transform.position.x + x, ref velocity.x, smoothtime);     
		position.y = Mathf.SmoothDamp(position.y, target.transform.position.y + y, ref velocity.y, smoothtime);
		position.z = Mathf.SmoothDamp(position.z, target.transform.position.z + z, ref velocity.z, smoothtime);
		transform.position = position;
		// Set after the damp, so the new smoothing time applies from the next frame.
		smoothtime = 0.15f;
		
	}

        // When neither condition holds, the camera stays where it is.
        if (playercontrol._instance.isfly)
        {
            position = transform.position;
            position.x = Mathf.SmoothDamp(position.x, target.transform.position.x + x, ref velocity.x, smoothtime);
            position.y = Mathf.SmoothDamp(position.y, target.transform.position.y + y, ref velocity.y, smoothtime);
            position.z = Mathf.SmoothDamp(position.z, target.transform.position.z + z, ref velocity.z, smoothtime);
            transform.position = position;
            smoothtime = 0.1f;
        }
    }

    public void ChangerCamera()
    {
      
        cameramovedoKill();
        mycameratweenerview = transform.GetComponent<Camera>().DOFieldOfView(72, 1.0f);
        // Inside these lambdas x is the lambda parameter, not the field, so the setter writes the
        // tweened value into y; the field x is never tweened.
        mycameratweenery = DOTween.To(() =>y, x => y= x, 4.08f, 1f);    
        mycameratweenerz = DOTween.To(() => z, x => z = x, -5.05f, 1f);

        GameManger._instance.cameraraodong.transform.DOScale(1, 1f);

    }
     public void MyCameraMove(){
        if (playercontrol._instance.num_lianji > 0)
        {
            cameramovedoKill();
            // Durations shrink as num_lianji grows: at 10 the field of view widens to 126 over 100
            // seconds and the offsets move over 35 seconds.
            mycameratweenerview = transform.GetComponent<Camera>().DOFieldOfView(126f, 1000 / playercontrol._instance.num_lianji);
            mycameratweenery = DOTween.To(() => y, x => y = x, 2.5f, 350 / playercontrol._instance.num_lianji);
            mycameratweenerz = DOTween.To(() => z, x => z = x, -1.11f, 350 / playercontrol._instance.num_lianji);

            GameManger._instance.cameraraodong.transform.DOScale(3, 1000 / playercontrol._instance.num_lianji);
        }
        else if (playercontrol._instance.num_lianji == 0)
        {
            cameramovedoKill();
            mycameratweenerview = transform.GetComponent<Camera>().DOFieldOfView(72f, 1.0f);
            mycameratweenery = DOTween.To(() => y, x => y = x, 4.08f, 1f);
            mycameratweenerz = DOTween.To(() => z, x => z = x, -5.05f, 1f);

            GameManger._instance.cameraraodong.transform.DOScale(1, 1f);


        }
    }

    public void PlayerFlyCamera()
    {
        cameramovedoKill();
        mycameratweenerview = transform.GetComponent<Camera>().DOFieldOfView(69, 1.0f);
        mycameratweenery = DOTween.To(() => y, x => y = x, 4.23f, 1f);
        mycameratweenerz = DOTween.To(() => z, x => z = x, -5.42f, 1f);
    }

    public void cameramovedoKill()
    {
        // Kill(false) stops without jumping to the end, so the offsets and field of view stay at
        // their mid-tween values.
        mycameratweenerview.Kill(false);
        mycameratweenery.Kill(false);
        mycameratweenerz.Kill(false);
    }
    public void cameramovedoKill2()
    {
        mycameratweenerview2.Kill(false);
        mycameratweenery2.Kill(false);
        mycameratweenerz2.Kill(false);
    }


    public void cameramovedoPause() {

        mycameratweenerview.Pause();
        mycameratweenery.Pause();
        mycameratweenerz.Pause();
    }

    public void cameramovedoPlay(){

        mycameratweenerview.Play();
        mycameratweenery.Play();
        mycameratweenerz.Play();
    }

    public void saveMyCameraParameter()
    {
        myY = y;
        myZ = z;
        myFieldOfView = GetComponent<Camera>().fieldOfView;
        Debug.Log(""+ myY + "myY " + myZ + "myZ" );

    }

    public void loadMyCameraParameter()
    {
        cameramovedoKill();
        // End values are passed by value when the tweens are created, so zeroing the statics
        // afterwards does not change them. With no save since the last load, the statics are 0 and
        // these tweens head for 0.
        mycameratweenerview2 = transform.GetComponent<Camera>().DOFieldOfView(myFieldOfView, 1.0f);
        mycameratweenery2 = DOTween.To(() => y, x => y = x, myY, 1f);
        mycameratweenerz2 = DOTween.To(() => z, x => z = x, myZ, 1f);
        myY = 0;
        myZ = 0;
        myFieldOfView = 0;
        Debug.Log("" + y + "y " + z + "Z" + playercontrol._instance.isfly + "playercontrol._instance.isfly" );


    }

    public void OnZiDanTime(bool istrue)
    {
        if (istrue)
        {
            cameramovedoKill();
            // Relative to the current, possibly half-tweened, field of view: from 72 it narrows to
            // 62 in 0.1 s, and the other branch widens by 10 from wherever it stands.
            mycameratweenerview = transform.GetComponent<Camera>().DOFieldOfView(GetComponent<Camera>().fieldOfView - 10f, 0.1f);
        }
        else
        {
            cameramovedoKill();
            mycameratweenerview = transform.GetComponent<Camera>().DOFieldOfView(GetComponent<Camera>().fieldOfView + 10f, 0.1f);
        }
    }

}
