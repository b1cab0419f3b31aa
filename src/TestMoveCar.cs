/*
 * Drives the car from the keyboard axes only while both isCollectRubish and isOutRubish are false,
 * and isCollectRubish starts true. Steering and torque go to the front wheels, while braking,
 * engine sound and lights follow the throttle and steering. Keys set the shovel and jib
 * directions, and P switches to dumping.
 */
using System;
using UnityEngine;

public class TestMoveCar : MonoBehaviour
{
    public GameObject camera;
    public Car carTarget; // 小车目标
    public Shovels shovels;  // 铲斗
    public CraneJib craneJib; // 悬臂
    [HideInInspector]
    public bool isCollectRubish = true; // 收集垃圾
    [HideInInspector]
    public bool isOutRubish = false; // 倾倒垃圾

    private bool isMotoSoundPlaying;

    // Use this for initialization
    void Start ()
    {
        CollectRubish();
        camera = GameObject.FindGameObjectWithTag("MainCamera");
    }
	
	// Update is called once per frame
	void Update ()
    {
       
        if (!isCollectRubish && !isOutRubish)
        {
            // The axes range from -1 to 1, so full left gives both front wheels -maxSteer, and the
            // vertical axis scales maxMoto the same way.
            carTarget.wfl.steerAngle = Input.GetAxis("Horizontal") * carTarget.maxSteer; // 左右
            carTarget.wfr.steerAngle = Input.GetAxis("Horizontal") * carTarget.maxSteer; // 左右

            carTarget.wfr.motorTorque = Input.GetAxis("Vertical") * carTarget.maxMoto; // 前后
            carTarget.wfl.motorTorque = Input.GetAxis("Vertical") * carTarget.maxMoto; // 前后

            // isMotoSoundPlaying stops a second press from restarting the sound until the fade-out
            // below clears the flag.
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (!isMotoSoundPlaying)
                {
                    carTarget.motoSound.Play();

                    isMotoSoundPlaying = true;
                }
            }

            // 车灯点亮
            if (carTarget.leftLight != null)
            {
                // nowCarBreakToque != 100即是确定触发event有两种状态，按下和松开
                if (carTarget.nowCarBreakToque == 100)
                {
                    // Both lights show while the brake value is 100; the turn check below can then
                    // switch one of them off.
                    carTarget.leftLight.enabled = true;
                    carTarget.rightLight.enabled = true;

                }
                else
                {
                    carTarget.leftLight.enabled = false;
                    carTarget.rightLight.enabled = false;

                }
                // 方向控制
                if (carTarget.wfl.motorTorque > 0)
                {
                    // 右转
                    if (carTarget.wfl.steerAngle > 5)
                    {
                        // While driving forward, a steer angle above 5 shows only the right light
                        // and one below -5 shows only the left.
                        carTarget.rightLight.enabled = true;
                        carTarget.leftLight.enabled = false;
                    }
                    // 左转
                    if (carTarget.wfl.steerAngle < -5)
                    {
                        carTarget.rightLight.enabled = false;
                        carTarget.leftLight.enabled = true;
                    }

                }
            }


            // 车刹车
            if (carTarget.wfr.motorTorque == 0)
            {
                // 如果松开则是所有车轮都刹车
                carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;
                // With no throttle, all four wheels brake with nowCarBreakToque. The sound also
                // fades by 0.01 per frame, with pitch stopping at 0.5, so full volume takes about
                // 100 frames to stop.
                carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
                carTarget.wbl.brakeTorque = carTarget.nowCarBreakToque;
                carTarget.wbr.brakeTorque = carTarget.nowCarBreakToque;

                // 声音变小
                if (carTarget.motoSound.pitch > 0.5f)
                    carTarget.motoSound.pitch -= 0.01f;

                if (carTarget.motoSound.volume > 0.01f)
                    carTarget.motoSound.volume -= 0.01f;
                else
                {
                    carTarget.motoSound.volume = 0;

                    isMotoSoundPlaying = false;
                  
                    carTarget.motoSound.Stop();
                }
            }
            else
            {
                // 刹车控制减低
                carTarget.wfl.brakeTorque = 0;
                carTarget.wfr.brakeTorque = 0;
                carTarget.wbl.brakeTorque = 0;
                carTarget.wbr.brakeTorque = 0;

                // With throttle, the brakes release, and pitch and volume rise by 0.01 per frame
                // toward 0.95 and 1.
                if (carTarget.motoSound.pitch < 0.95f)
                {
                    carTarget.motoSound.pitch += 0.01f;
                }

                if(carTarget.motoSound.volume < 1)
                    carTarget.motoSound.volume += 0.01f;


            }

            // This runs after the throttle branch, so Space's 100 front-brake torque overrides the
            // release.
            if (Input.GetKey(KeyCode.Space))
            {
                carTarget.wfr.brakeTorque = 100;
                carTarget.wfl.brakeTorque = 100;
            }

            //铲子----------
            if (Input.GetKeyDown(KeyCode.R))
                shovels.dir = -1;
            else if (Input.GetKeyUp(KeyCode.R))
                shovels.dir = 0;

            // Here R and F steer the shovel and T and G the jib, the reverse of ControllerLoader.
            // isActive is left untouched.
            if (Input.GetKeyDown(KeyCode.F))
                shovels.dir = 1;
            else if (Input.GetKeyUp(KeyCode.F))
                shovels.dir = 0;

            //铲子----------


            //悬臂---------
            if (Input.GetKeyDown(KeyCode.T))
                craneJib.dir = -1;
            else if (Input.GetKeyUp(KeyCode.T))
                craneJib.dir = 0;

            if (Input.GetKeyDown(KeyCode.G))
                craneJib.dir = 1;
            else if (Input.GetKeyUp(KeyCode.G))
                craneJib.dir = 0;

            //悬臂---------

            if (Input.GetKeyDown(KeyCode.P))
            {
                // Raising isOutRubish skips this whole driving block from the next frame, and the
                // front brakes hold the car.
                isOutRubish = true;
                carTarget.wfr.brakeTorque = 100;
                carTarget.wfl.brakeTorque = 100;
                OutRubish();
            }
        }

        // Runs in every mode, forcing a full garbage collection once every 50 frames.
        if (Time.frameCount % 50 == 0)
        {
            System.GC.Collect();
        }
    }

    // 收集
    public void CollectRubish()
    {
        shovels.dir = -1;
        craneJib.dir = -1;
    }

    // 倾倒
    public void OutRubish()
    {
        // Only the jib is activated; the shovel gets a direction but keeps its current isActive.
        shovels.dir = 1;
        craneJib.dir = -1;

        craneJib.isActive = true;
    }
}
