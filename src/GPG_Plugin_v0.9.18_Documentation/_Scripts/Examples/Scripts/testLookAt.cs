using UnityEngine;

public class testLookAt : MonoBehaviour
{
    public GameObject tarGetPos;
    public Vector3 currentVt;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
      
        currentVt = tarGetPos.transform.position - transform.position;
        // Angle is unsigned, 0 to 180, so targets above and below give identical tilt.
        float rotX = Vector3.Angle(new Vector3(0, 0, -1), currentVt);
        Debug.Log(rotX+"rotX");


        transform.rotation = Quaternion.Euler(-rotX, 0, 0);
    }
}
