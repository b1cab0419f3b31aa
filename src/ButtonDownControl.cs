/*
 * Each frame eases the object's local Euler rotation toward btnDownRotation while buttonDownFlag
 * is set, or toward btnNormalRotation otherwise, and then applies it. currentRotation keeps the
 * eased angles from one frame to the next.
 */
using UnityEngine;

public class ButtonDownControl : MonoBehaviour
{
    // 是否按下
    public bool buttonDownFlag;
    public float downRotationSpeed = 8f;
    public float UpRotationSpeed = 8f;

    public Vector3 btnDownRotation;  // 按下旋转参考
    public Vector3 btnNormalRotation;  // 正常旋转参考
    public Vector3 currentRotation;
   

	// Use this for initialization
	void Start ()
    {
       
	}
	
	// Update is called once per frame
	void Update () {
        Fresh();
	}

    void Fresh()
    {
        // MoveTowards moves the whole Euler vector by at most speed * Time.deltaTime per frame and
        // never overshoots the target; for example, 8 at 60 fps moves it about 0.13 per frame.
        if (buttonDownFlag)
        {
            // 按下旋转计算
            currentRotation = Vector3.MoveTowards(currentRotation, btnDownRotation, downRotationSpeed*Time.deltaTime);

        }
        else
        {
            // 恢复
            currentRotation = Vector3.MoveTowards(currentRotation, btnNormalRotation, UpRotationSpeed * Time.deltaTime);
        }

        // 旋转
        transform.localRotation = Quaternion.Euler(currentRotation);
    }


  
}
