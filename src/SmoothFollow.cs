/*
 * Runs a follow camera that, each LateUpdate, orbits behind the object tagged "Car" at a set
 * distance and height. It eases yaw and height by the damping values unless told to snap. Named
 * presets in cameraList hold every tunable, and ChangeCameraByName copies a matching preset into
 * the live fields that UpdateCamera reads. A child named "AnchorPoint" is looked up on the first
 * update that lacks it and is then eased toward positionOffset and rotationOffset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Serializable so a list of presets can be edited in the inspector and saved with the scene.
/// </summary>
[Serializable]
public class SmoothFollowData
{
    // 摄像机名称
    public string name = "Camera";
    // The distance in the x-z plane to the target
    public float distance = 10.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;

    // 距离系数
    public float distanceScale = 1f;

    // 旋转平滑度
    public float rotationDamping;
    // 高度平滑度
    public float heightDamping;
    // 额外把摄影机转动X角度
    public float angleOffset;
    // 调整摄影机的站位
    public Vector3 positionOffset;
    // 调整摄影机的角度
    public Vector3 rotationOffset;
    // 自适应墙壁
    public bool isDetectWall;
}

public class SmoothFollow : MonoBehaviour
{
    // 主角
    [SerializeField]
    public Transform target;
    // 摄像机名字
    public string cameraName = "Camera1";
    // 距离(水平方向，と高度垂直)
    [SerializeField]
    public float distance = 10.0f;
    // 高度(垂直方向跟随目标)
    [SerializeField]
    public float height = 5.0f;
    // 距离系数
    [SerializeField]
    public float distanceScale = 1f;
    // 平滑数(旋转RotationDamping朝向)
    [SerializeField]
    public float rotationDamping;
    // 平滑数(高度heightDamping)
    [SerializeField]
    public float heightDamping;
    // 额外把摄影机转动X角度
    [SerializeField]
    public float angleOffset;
    // 调整摄影机的站位
    public Vector3 positionOffset;
    // 调整摄影机的角度
    public Vector3 rotationOffset;
    // 自适应墙壁
    public bool isDetectWall;
    // 锚点物体
    Transform AnchorPoint;
    // camera数据的临时保存
    SmoothFollowData sfdsave = null;

    // camera的数据列表
    public List<SmoothFollowData> cameraList = new List<SmoothFollowData>();

    private void Awake()
    {

    }
    // Use this for initialization
    void Start ()
    {
        // 伴随动物追逐目标获取
        target = GameObject.FindGameObjectWithTag("Car").transform;
   }

    /// <summary>
    /// 按照名字返回摄像机
    /// </summary>
    /// <param name="getCameraName"></param>
    /// <returns></returns>
    public SmoothFollowData ReturnCamera(string getCameraName)
    {
        // Searches by exact, case-sensitive name; the first match wins, and null means no preset
        // has that name.
        for (int i = 0; i < cameraList.Count; i++)
        {
            if (cameraList[i].name == getCameraName)
            {
                return cameraList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 按照名字刷新摄像机
    /// </summary>
    /// <param name="getCameraName"></param>
    /// <param name="newData"></param>
    /// <returns></returns>
    public void FreashCameraData(string getCameraName, SmoothFollowData newData)
    {
        // Unlike ReturnCamera, this replaces every entry with the name. The live fields stay
        // unchanged until ChangeCameraByName is called again.
        for (int i = 0; i < cameraList.Count; i++)
        {
            if (cameraList[i].name == getCameraName)
            {
                cameraList[i] = newData;
            }
        }
    }

    /// <summary>
    /// 获取保存camera数据
    /// </summary>
    void FadeChange()
    {
        // Copies the preset held in sfdsave into the live fields, field by field, as
        // ChangeCameraByName does.
        if (sfdsave != null)
        {
            cameraName = sfdsave.name;
            distance = sfdsave.distance;
            height = sfdsave.height;
            heightDamping = sfdsave.heightDamping;
            rotationDamping = sfdsave.rotationDamping;
            distanceScale = sfdsave.distanceScale;
            angleOffset = sfdsave.angleOffset;
            positionOffset = sfdsave.positionOffset;
            rotationOffset = sfdsave.rotationOffset;
            isDetectWall = sfdsave.isDetectWall;
    }
        else
        {
            Debug.Log("没有这个名字的摄像头.");
        }
    }

    /// <summary>
    /// 通过名字改变camera
    /// </summary>
    /// <param name="getCameraName"></param>
    public void ChangeCameraByName(string getCameraName)
    {
        // An unknown name only logs a message and keeps the current settings.
        SmoothFollowData sfd = ReturnCamera(getCameraName);
        if (sfd != null)
        {
            cameraName = sfd.name;
            distance = sfd.distance;
            height = sfd.height;
            heightDamping = sfd.heightDamping;
            rotationDamping = sfd.rotationDamping;
            distanceScale = sfd.distanceScale;
            angleOffset = sfd.angleOffset;
            positionOffset = sfd.positionOffset;
            rotationOffset = sfd.rotationOffset;
            isDetectWall = sfd.isDetectWall;
        }
        else
        {
            Debug.Log("没有这个名字的摄像头.");
        }
    }


    // 跟随角色运动函数
    public void UpdateCamera(bool ignoreTimedeltaTime = false)
    {
        // 摄像机没有地点是相当于返回什么都不做 
        if (!target) return;

        // 锚点状态改变
        if (AnchorPoint)
        {
            // 是否忽略时间差值
            if (ignoreTimedeltaTime)
            {
                // When snapping, the anchor takes the offsets at once.
                AnchorPoint.localPosition = positionOffset;
                AnchorPoint.localRotation = Quaternion.Euler(rotationOffset);
            }
            else
            {
                // A factor of deltaTime * 10 closes about a sixth of the remaining gap per frame
                // at 60 fps, so the anchor approaches the offset without ever exactly reaching it.
                AnchorPoint.localPosition = Vector3.Lerp(AnchorPoint.localPosition, positionOffset, Time.deltaTime * 10);
                AnchorPoint.localRotation = Quaternion.Lerp(AnchorPoint.localRotation, Quaternion.Euler(rotationOffset), Time.deltaTime * 10);
            }
                }
                else
                {
               // anchorpoint是一个空物体在人物身上。主要是为了几个摄影机物播放的时候调整到跟人物一个角度和位置。
            AnchorPoint = transform.FindChild("AnchorPoint");
        }
        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y + angleOffset;
        // Height is scaled together with distance, so distanceScale 2 with height 5 puts the goal
        // 10 units above the target.
        float wantedHeight = target.position.y + height * distanceScale;
        float currentRotationAngle = transform.eulerAngles.y;
        // Current yaw and height are read back from the camera itself, so the easing carries over
        // between frames without extra state.
        float currentHeight = transform.position.y;
        // With ignoreTimedeltaTime, both yaw and height jump straight to their goals; otherwise
        // each eases by its damping times deltaTime.
        if (ignoreTimedeltaTime)
        {
            currentRotationAngle = wantedRotationAngle;
        }
        else
        {
            // 跟随角度
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        }
        if (ignoreTimedeltaTime)
        {
            currentHeight = wantedHeight;
        }
            else
            {
            // 跟随高度
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        }

  
    // Convert the angle into a rotation
    Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

    // The camera is placed at the target and pulled back along the eased yaw by distance *
    // distanceScale (10 * 1 = 10 units by default). Its Y is then replaced by the eased height.
    transform.position = target.position;
    transform.position -= currentRotation * Vector3.forward * distance * distanceScale;

    // Set the height of the camera
    transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        //用于一直面对玩家身体
        transform.LookAt(target);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        //用于一直面对玩家身体
        // LateUpdate让摄影机提前所有动作移动。所以在摄影机面朝方向固定朝人物。
        UpdateCamera();
    }
}
