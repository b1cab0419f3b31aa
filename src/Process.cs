using UnityEngine;
using Holoville.HOTween;

public class Process : MonoBehaviour {

    public tk2dClippedSprite cs;
    tk2dSprite sp;
    bool isShan;
    Rect rect;

    void Start() {
        sp = gameObject.GetComponent<tk2dSprite>();
        rect = new Rect(0, 0, 1, 0);
    }

    void Update() {
        // Eases the clip height toward the collected fraction by a deltaTime share of the gap each
        // frame; with 3 of 10 collected, the target is 0.3.
        rect.height = Mathf.Lerp(rect.height, MyGameManager.GetInstance().collectRubbishes.Count * 1f / MyGameManager.GetInstance().curLevelTotalNum, Time.deltaTime);
        cs.ClipRect = rect;
        if (cs.ClipRect.height <= 0.05f) {
            // The flag starts the endless yoyo fade only once.
            if(!isShan) {
                isShan = true;
                HOTween.To(sp, 0.5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0)).Loops(-1, LoopType.Yoyo));
            }
        } else {
            isShan = false;
            // Stops the fade and restores full opacity.
            HOTween.Kill(sp);
            sp.color = Color.white;
        }
    }
}
