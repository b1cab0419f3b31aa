/*
 * While isActive, rotates the shovel about local Z and clamps the angle to its limits, keeping Y
 * fixed at 90. It then drags the linkage along: connecting shaft 2 turns about X against the
 * clamped change, and shaft 1 moves to its anchor and aims at its look target. Other scripts set
 * dir and isActive.
 */
using UnityEngine;

public class Shovels : MonoBehaviour
{
    public float speed = 2f; // 旋转速度
    public float maxRotation_z = 10f;
    public float minRotation_z = 0f;
    public int dir = -1; // 1向上 ， -1向下
    public bool isActive = false; // 如果旋转的条件则为true
    public Transform connectingShaft_2;
    public Transform connectingShaft_1_Pos;
    public Transform connectingShaft_1;
    public Transform connectingShaft_1_lookat;

    Transform mTransform;
    GameObject car;

    public GameObject aa;  // 模拟件
	// Use this for initialization
	void Awake ()
    {
        mTransform = gameObject.transform;
        car = GameObject.FindGameObjectWithTag("Car");
    }

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update ()
    {

        if (isActive)
        {
            // 角度限制
            float oldRotation_z = mTransform.localEulerAngles.z;
            // The angle is read before rotating, so the linkage follows only the change that
            // survives clamping.
            if (mTransform.localEulerAngles.z >= 180)
            {
                oldRotation_z = mTransform.localEulerAngles.z - 360;
            }
            // 旋转
            mTransform.Rotate(Vector3.forward * speed * Time.deltaTime * dir);
            

            float rotation_z = mTransform.localEulerAngles.z;
            if (mTransform.localEulerAngles.z >= 180)
            {
                rotation_z = mTransform.localEulerAngles.z - 360;
            }
            // 旋转角度
            mTransform.localEulerAngles = new Vector3(0, 90, Mathf.Clamp(rotation_z, minRotation_z, maxRotation_z));

            // Going from 5 to 8 degrees turns shaft 2 by -(8 - 5) * 0.6 = -1.8 degrees on X. At a
            // limit the change is 0, so the shaft stays where it is.
            float newRotation_z = mTransform.localEulerAngles.z;
            if (mTransform.localEulerAngles.z >= 180)
            {
                newRotation_z = mTransform.localEulerAngles.z - 360;
            }

            // 旋转角度
            connectingShaft_2.localEulerAngles = new Vector3(connectingShaft_2.localEulerAngles.x - (newRotation_z - oldRotation_z) * 0.6f, 0, 0);

            connectingShaft_1.position = connectingShaft_1_Pos.position;
            connectingShaft_1.LookAt(connectingShaft_1_lookat);
        }
	}

    void FixedUpdate()
    {
    
       
    }
}
