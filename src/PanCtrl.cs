using UnityEngine;

/// <summary>
/// The on-screen steering wheel: dragging right turns it clockwise (angle down); released, it
/// turns back to 0.
/// </summary>
public class PanCtrl : MonoBehaviour
{
    public float maxSteer = 90;
    public float angle;
    public float backSpeed = 180; // degrees per second back to 0

    bool isTouching;
    float lastX;

    void Update()
    {
        if (MyGameManager.GetInstance().touchMove)
        {
            float x = Input.mousePosition.x;
            // The first touched frame only records x, so the wheel doesn't jump.
            if (isTouching)
            {
                angle = Mathf.Clamp(angle - (x - lastX), -maxSteer, maxSteer);
            }
            isTouching = true;
            lastX = x;
        }
        else
        {
            isTouching = false;
            angle = Mathf.MoveTowards(angle, 0, backSpeed * Time.deltaTime);
        }
        transform.localEulerAngles = new Vector3(0, 0, angle);
    }
}
