/*
 * Animates a hinged box. Open linearly tweens the x rotation of the cover, back plate and cylinder
 * to the configured angles and stretches the cylinder's z scale, all over animTime. When the scale
 * tween ends it calls Close, which waits 1 s and tweens everything back to zero rotation and unit
 * scale.
 */
using UnityEngine;
using Holoville.HOTween;

public class OpenAndClose : MonoBehaviour {

    //顶盖绕这个轴旋转的角度
    public float coverMax_x = 0f;

    //前侧遮板绕这个轴旋转的角度
    public float box_bMin_x = 0f;

    //油缸绕这个轴旋转的角度
    public float hydraulicPressureMax_x = 0f;
    //油缸的这条轴缩放的比例
    public float hydraulicPressureMaxScale_z = 0f;

    //后侧遮板
    public Transform box_b;
    //油缸
    public Transform hydraulicPressure;

    //上侧盖板
    public Transform cover;

    /// <summary>
    /// Used by both phases, so a full cycle lasts two animTime plus the 1 s pause; with 1 that is 3
    /// s.
    /// </summary>
    public float animTime = 1f;

    void Start()
    {
    }

    /// <summary>
    /// 打开洒扫面板
    /// </summary>
    public void Open() {
        // The y and z angles are read at call time, so Open changes only the x rotation.
        HOTween.To(cover, animTime, new TweenParms().Prop("localRotation", new Vector3(coverMax_x, cover.localEulerAngles.y, cover.localEulerAngles.z)).Ease(EaseType.Linear));
        HOTween.To(box_b, animTime, new TweenParms().Prop("localRotation", new Vector3(box_bMin_x, box_b.localEulerAngles.y, box_b.localEulerAngles.z)).Ease(EaseType.Linear));
        HOTween.To(hydraulicPressure, animTime, new TweenParms().Prop("localRotation", new Vector3(hydraulicPressureMax_x, hydraulicPressure.localEulerAngles.y, hydraulicPressure.localEulerAngles.z)).Ease(EaseType.Linear));
        // Only this tween triggers Close; all four tweens share the duration and linear ease, so
        // they finish together.
        HOTween.To(hydraulicPressure, animTime, new TweenParms().Prop("localScale", new Vector3(hydraulicPressure.localScale.x, hydraulicPressure.localScale.y,hydraulicPressureMaxScale_z)).Ease(EaseType.Linear).OnComplete(this.Close));
    }

    private void Close() {
        // Targets zero rotation and unit scale, not the pose that was read before Open.
        HOTween.To(cover, animTime, new TweenParms().Prop("localRotation", Vector3.zero).Ease(EaseType.Linear).Delay(1f));
        HOTween.To(box_b, animTime, new TweenParms().Prop("localRotation", Vector3.zero).Ease(EaseType.Linear).Delay(1f));
        HOTween.To(hydraulicPressure, animTime, new TweenParms().Prop("localRotation", Vector3.zero).Ease(EaseType.Linear).Delay(1f));
        HOTween.To(hydraulicPressure, animTime, new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.Linear).Delay(1f));
    }

}
