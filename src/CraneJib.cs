/*
 * While isActive, rotates the object about local X at speed degrees per second in the sign of dir.
 * It then clamps the angle to [minRotation_x, maxRotation_x] and forces Y and Z to zero.
 */
using UnityEngine;

public class CraneJib : MonoBehaviour
{
    Transform mTransform;

    public float speed = 1f; // 旋转速度
    public float maxRotation_x = 10f;
    public float minRotation_x = 0f;
    public int dir = -1; // -1上 , 1下

    public bool isActive = false; // 是否可旋转
    public bool isMax = false;

    GameObject car;

    // Use this for initialization
    void Start ()
    {
        mTransform = gameObject.transform;

         car = GameObject.FindGameObjectWithTag("Car");
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (isActive)
        {
            // 旋转
            mTransform.Rotate(Vector3.right * speed * Time.deltaTime * dir);
            
            // 角度限制
            float rotation_x = mTransform.localEulerAngles.x;
            // Euler angles come back in 0..360, so values of 180 or more are shifted negative: 350
            // becomes -10 and clamps to the minimum 0, not the maximum.
            if (mTransform.localEulerAngles.x >= 180)
            {
                rotation_x = mTransform.localEulerAngles.x - 360;
            }
            mTransform.localEulerAngles = new Vector3(Mathf.Clamp(rotation_x, minRotation_x, maxRotation_x),0,0);
            // 旋转角度
            mTransform.localEulerAngles = new Vector3(mTransform.localEulerAngles.x, 0, 0);
         }
    }
}
