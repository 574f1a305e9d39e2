/*
 * Moves this camera after the target each frame and mirrors its position, angles and field of view
 * onto secondCamera. With isRoationCamera set, it takes the target's yaw and eases both rotation
 * and position toward a point behind and above the target. Otherwise it smooth-damps each axis
 * toward the target plus a fixed offset.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour {
    public static CamFollow _instance;
	public Camera secondCamera;
	public Transform target;                 // 摄影机追随的目标
	public float distance;                   // 摄影机与目标点的距离
	public float targetHeight;               // 偏离目标的高度; 
	public float targetX;
	public float targetY;
	public float targetZ;
	public float PitchAngle;
	private float x;
	private float y;
	public float smoothtime = 0.3f;
	private Vector3 CameraPos;
    private Vector3 velocity = new Vector3(1.0f, 1.0f, 1.0f);
    public bool isRoationCamera = true;
    void Awake() {
        _instance = this;
    }
	void Start () {
		Vector3 angle = transform.eulerAngles;
		x=angle.x;
		y=angle.y;
    }
	void LateUpdate () {
		// The mirror runs before the null check, so secondCamera follows even without a target.
		secondCamera.transform.position = transform.position;
		secondCamera.transform.eulerAngles = transform.eulerAngles;
		secondCamera.fieldOfView = GetComponent<Camera> ().fieldOfView;
		
		if(target == null)             // 判断摄影机目标是否存在
			return;
        
        if (isRoationCamera)
        {

            y = target.eulerAngles.y;
            Quaternion rotation = Quaternion.Euler(x - PitchAngle, y, 0);   //Quaternion.Euler返回一个旋转角（）

            // The Lerp factor is smoothtime times frame time, about 0.005 at 0.3 and 60 fps, so
            // each frame closes only a small part of the gap.
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, smoothtime * Time.deltaTime);


            // Uses the target rotation rather than the eased one, so the goal sits distance units
            // behind along that heading and targetHeight above.
            Vector3 newpostion = target.position - (rotation * Vector3.forward * distance + new Vector3(0, -targetHeight, 0));

            transform.position = Vector3.Lerp(transform.position, newpostion, smoothtime * Time.deltaTime);
        }
        else
        {
            CameraPos = transform.position;

            CameraPos.x = Mathf.SmoothDamp(CameraPos.x, target.transform.position.x + targetX, ref velocity.x, smoothtime);
            CameraPos.y = Mathf.SmoothDamp(CameraPos.y, target.transform.position.y + targetY, ref velocity.y, smoothtime);
            CameraPos.z = Mathf.SmoothDamp(CameraPos.z, target.transform.position.z + targetZ, ref velocity.z, smoothtime);
            transform.position = CameraPos;
        }
	}
}
