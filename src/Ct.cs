/*
 * Fades this mesh's material to transparent over 5 seconds, once, when controls are locked,
 * belongTargetIndex matches the manager's targetIndex and the car target is within 0.5 units on z.
 */
using UnityEngine;
using Holoville.HOTween;

public class Ct : MonoBehaviour {

    public int belongTargetIndex = 1;

    private bool isActiveFade;
    private MeshRenderer mr;
    private Color _color;
    private Transform mTransform;

    private void Start() {
        mTransform = this.gameObject.transform;
        mr = this.gameObject.GetComponent<MeshRenderer>();
        // Saved so that the fade keeps this RGB and changes only the alpha.
        _color = mr.material.color;
    }

    private void Update() {
        if (MyGameManager.GetInstance().isCanControll == false) {
            if (belongTargetIndex == MyGameManager.GetInstance().targetIndex) {
                // Only z is compared, so a car at z 10.4 triggers an object at z 10 whatever their
                // x.
                if (Mathf.Abs(mTransform.position.z - UI_Game.instance.carTarget.transform.position.z) <= 0.5f) {
                    if (isActiveFade == false) {
                        // Set before the tween starts so that later frames do not start a second
                        // fade.
                        isActiveFade = true;
                        HOTween.To(mr.material, 5, new TweenParms().Prop("color", new Color(_color.r, _color.g, _color.b, 0)));
                    }
                }
            }
        }
    }
}
