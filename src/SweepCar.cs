/*
 * Animates a sweeper vehicle through a chained work cycle. Test01 switches camera, schedules a
 * delayed drive and wheel spin, and calls Work. Work extends the shafts and flashes the lights.
 * Each step's OnComplete starts the next: WorkItem01 lowers the brushes, and WorkItem02 spins the
 * plates, shows the water, returns control and shows the arrow. When the drive ends, NotWork
 * raises the brushes, stops the spinning and hides the water. NotWorkItem01 retracts the shafts,
 * and NotWorkItem02 resets the lights and either advances the manager's target index or runs the
 * win sequence.
 */
using UnityEngine;
using Holoville.HOTween;

public class SweepCar : MonoBehaviour {

    /// <summary>
    /// 右边滚刷
    /// </summary>
    public Transform shaft_R;
    /// <summary>
    /// 右边伸缩轴
    /// </summary>
    public Transform telescopicShaft_R;
    /// <summary>
    /// 右边扫板1
    /// </summary>
    public Transform sweepPlate_1R;
    /// <summary>
    /// 右边扫板2
    /// </summary>
    public Transform sweepPlate_2R;

    /// <summary>
    /// 左边滚刷
    /// </summary>
    public Transform shaft_L;
    /// <summary>
    /// 左边伸缩轴
    /// </summary>
    public Transform telescopicShaft_L;
    /// <summary>
    /// 左边扫板1
    /// </summary>
    public Transform sweepPlate_1L;
    /// <summary>
    /// 左边扫板2
    /// </summary>
    public Transform sweepPlate_2L;

    /// <summary>
    /// 指明灯
    /// </summary>
    public Transform light;

    /// <summary>
    /// Instantiated once the last target is done, either at once or after the OpenAndClose
    /// animation.
    /// </summary>
    public GameObject winObj;

    /// <summary>
    /// Spun in Test01 and stopped in NotWork.
    /// </summary>
    public Transform[] wheels;

    /// <summary>
    /// 左侧折叠板
    /// </summary>
    public Transform plate_l_003;
    /// <summary>
    /// 右侧折叠板
    /// </summary>
    public Transform plate_r_003;

    /// <summary>
    /// 灯光闪烁列表
    /// </summary>
    public MeshRenderer[] lights;

    /// <summary>
    /// /驾驶室下面水的那块
    /// </summary>
    public GameObject water;

    //滚刷伸展时间
    public float outSpeed = 1;
    //滚刷下降时间
    public float downSpeed = 1;
    //扫板旋转速度
    public float rotateSpeed = 0.2f;
    //工作状态
    private bool isWork = false;
    //已经过的时间，用于提示玩家抓紧时间
    private float pastTime;

    void Start() {

        for (int i = 0, count = lights.Length; i < count; i++) {
            // Gray is the idle color; Work's flashing starts from it and NotWorkItem02 sets it
            // back.
            lights[i].material.color = Color.gray;
        }
        // Hidden until WorkItem02, and hidden again in NotWork.
        water.transform.localScale = Vector3.zero;
    }

	// Update is called once per frame
	void Update () {
    }

    /// <summary>
    /// 工作状态
    /// </summary>
    public void Work() {

        isWork = true;
        pastTime = 0.5f;
        // The moves are relative, by 0.5 each way; NotWorkItem01 reverses them with the opposite
        // offsets.
        HOTween.To(telescopicShaft_L, outSpeed, new TweenParms().Prop("localPosition", new Vector3(-0.5f, 0, 0), true));
        // Only the right tween chains onward; both share outSpeed, so they end together.
        HOTween.To(telescopicShaft_R, outSpeed, new TweenParms().Prop("localPosition", new Vector3(0.5f, 0, 0), true).OnComplete(WorkItem01));

        for(int i =0,count = lights.Length; i<count;i++)
        {
            // Relative, so the target is the current color plus white; it flashes toward it and
            // back every 0.3 s until NotWorkItem02 kills it.
            HOTween.To(lights[i].material, 0.3f, new TweenParms().Prop("color",Color.white,true).Loops(-1,LoopType.Yoyo).Ease(EaseType.Linear));
        }
    }

    private void WorkItem01() {
        HOTween.To(shaft_L, downSpeed, new TweenParms().Prop("localPosition", new Vector3(0, -0.15f, 0), true));
        // Lowers both brushes 0.15 relative to where they are; NotWork raises them by the same
        // amount.
        HOTween.To(shaft_R, downSpeed, new TweenParms().Prop("localPosition", new Vector3(0, -0.15f, 0), true).OnComplete(WorkItem02));
    }

    private void WorkItem02() {

        // Control comes back only once the shafts and brushes are in place.
        MyGameManager.GetInstance().isCanControll = true;

        // Incremental loops add 180° on z every rotateSpeed seconds without end; with 0.2 that is
        // 2.5 turns a second.
        HOTween.To(sweepPlate_1R, rotateSpeed, new TweenParms().Prop("localRotation", new Vector3(0, 0, 180), true).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear));
        HOTween.To(sweepPlate_2R, rotateSpeed, new TweenParms().Prop("localRotation", new Vector3(0, 0, 180), true).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear));
        HOTween.To(sweepPlate_1L, rotateSpeed, new TweenParms().Prop("localRotation", new Vector3(0, 0, 180), true).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear));
        HOTween.To(sweepPlate_2L, rotateSpeed, new TweenParms().Prop("localRotation", new Vector3(0, 0, 180), true).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear));

        HOTween.To(plate_l_003, rotateSpeed, new TweenParms().Prop("localRotation", new Vector3(0, 0, 180), true).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear));
        HOTween.To(plate_r_003, rotateSpeed, new TweenParms().Prop("localRotation", new Vector3(0, 0, 180), true).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear));

        water.transform.localScale = Vector3.one;

        UI_Game.instance.ChangeView();
        Arrow.instanse.isShow = true;
    }

    //不工作状态
    public void NotWork() {

        // The right brush tween chains into NotWorkItem01, so the shafts retract only after the
        // brushes are up.
        HOTween.To(shaft_L, downSpeed, new TweenParms().Prop("localPosition", new Vector3(0, 0.15f, 0), true));
        HOTween.To(shaft_R, downSpeed, new TweenParms().Prop("localPosition", new Vector3(0, 0.15f, 0), true).OnComplete(NotWorkItem01));

        // The plate and wheel loops never end on their own, so they must be killed here.
        if (HOTween.IsTweening(sweepPlate_1R))
        {
            HOTween.Kill(sweepPlate_1R);
        }
        if (HOTween.IsTweening(sweepPlate_2R))
        {
            HOTween.Kill(sweepPlate_2R);
        }
        if (HOTween.IsTweening(sweepPlate_1L))
        {
            HOTween.Kill(sweepPlate_1L);
        }
        if (HOTween.IsTweening(sweepPlate_2L))
        {
            HOTween.Kill(sweepPlate_2L);
        }

        if (HOTween.IsTweening(plate_l_003))
        {
            HOTween.Kill(plate_l_003);
        }
        if (HOTween.IsTweening(plate_r_003))
        {
            HOTween.Kill(plate_r_003);
        }

        for(int i =0,count = wheels.Length; i<count;i++)
        {
            if(HOTween.IsTweening(wheels[i]))
            {
                HOTween.Kill(wheels[i]);
            }
        }

        water.transform.localScale = Vector3.zero;
    }

    private void NotWorkItem01() {
        HOTween.To(telescopicShaft_L, outSpeed, new TweenParms().Prop("localPosition", new Vector3(0.5f, 0, 0), true));
        HOTween.To(telescopicShaft_R, outSpeed, new TweenParms().Prop("localPosition", new Vector3(-0.5f, 0, 0), true).OnComplete(NotWorkItem02));
    }

    private void NotWorkItem02() {
        isWork = false;
        MyGameManager.GetInstance().isCanControll = true;

        for (int i = 0; i < lights.Length; i++)
        {
            // The flash loop is killed before the gray is set, or the tween would overwrite it.
            HOTween.Kill(lights[i].material);
            lights[i].material.color = Color.gray;
        }

        // At or past targetCount, the win sequence runs and the index is not advanced.
        if (MyGameManager.GetInstance().targetIndex >= MyGameManager.GetInstance().targetCount)
        {
            ShowWin02();
            return;
        }

        MyGameManager.GetInstance().targetIndex++;
        // The index is 1-based against the array; for example, 1 becomes 2 and the arrow points at
        // targets[1].
        Arrow.instanse.target = Arrow.instanse.targets[MyGameManager.GetInstance().targetIndex-1];

        // Restores the camera that was active before Test01 switched to Camera2.
        UI_Game.instance.sf.ChangeCameraByName(UI_Game.instance.oldCameraName);

        Arrow.instanse.target.parent.localScale = Vector3.one;
    }

    /// <summary>
    /// Drives along target.forward times distance plus offset_x on x over 15 s and turns to
    /// target's yaw over 3 s. Both wait outSpeed + downSpeed so they start once the brushes are
    /// down. With 1 and 1 that is a 2 s delay, and NotWork fires at 17 s.
    /// </summary>
    public void Test01(Transform target,float distance,float offset_x)
    {
        UI_Game.instance.sf.ChangeCameraByName("Camera2");
        HOTween.To(transform, 15, new TweenParms().Prop("position", target.forward.normalized * distance + new Vector3(offset_x,0, 0), true).UpdateType(UpdateType.FixedUpdate).OnComplete(this.NotWork).Delay(outSpeed + downSpeed));
        HOTween.To(transform, 3, new TweenParms().Prop("rotation", new Vector3(transform.rotation.eulerAngles.x, target.rotation.eulerAngles.y, transform.rotation.eulerAngles.z)).UpdateType(UpdateType.FixedUpdate).Delay(outSpeed + downSpeed));

        for (int i = 0, count = wheels.Length; i < count; i++)
        {
            // Each wheel adds -180° on y every second, starting after the same delay as the drive.
            HOTween.To(wheels[i], 1f, new TweenParms().Prop("localRotation", new Vector3(0, -180, 0), true).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear).Delay(outSpeed + downSpeed));
        }
        // Work starts at once, so the shafts and brushes move during the drive's delay.
        Work();
    }

    private void ShowWin02()
    {
        // If OpenAndClose is enabled, its animation plays first and the win follows 5.5 s later;
        // otherwise the win shows at once.
        if (this.gameObject.GetComponent<OpenAndClose>().enabled == true)
        {
            // Invoke looks up the method by name, so this string must match ShowWin03; the 5.5 s
            // wait does not depend on animTime.
            this.Invoke("ShowWin03",5.5f);
            this.gameObject.GetComponent<OpenAndClose>().Open();
        }
        else
        {
            MySoundManager.GetInstance().StopBgm();
            Instantiate(winObj);
            MySoundManager.GetInstance().PlaySound("win");
        }
        
    }

    private void ShowWin03()
    {
        MySoundManager.GetInstance().StopBgm();
        Instantiate(winObj);
        MySoundManager.GetInstance().PlaySound("win");
    }

}
