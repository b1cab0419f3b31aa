/*
 * Marks a piece of rubbish on the ground. Start places the tile, pulses its color toward gray,
 * spins the garbage model and bobs the arrow, all without end. Update hides the garbage and arrow
 * once collected or while the car target is within 9 units. A collider tagged detection collects
 * it: the tile goes into the manager's collected list, fades out and is destroyed, and it leaves
 * the arrow targets, with the Arrow moving on to the next target or to the first parking target.
 */
using UnityEngine;
using Holoville.HOTween;

public class RubbishDetection : MonoBehaviour {

    //抓到的物体
    public GameObject garbage;
    public GameObject arrow;

    private MeshRenderer mr;
    private Color _color;

    /// <summary>
    /// tile的变换
    /// </summary>
    private Transform mTransform;

    private BoxCollider boxCollider;

    /// <summary>
    /// 箭头和物体是否显示
    /// </summary>
    private bool isShow = true;

    void Start()
    {
        mTransform = this.gameObject.transform;
        mr = this.gameObject.GetComponent<MeshRenderer>();
        _color = mr.material.color;

        boxCollider = this.gameObject.GetComponent<BoxCollider>();


        // Only the height is forced, to -0.07; x and z are kept.
        mTransform.localPosition = new Vector3(mTransform.localPosition.x, -0.07f, mTransform.localPosition.z);

        HOTween.To(mr.material, 1, new TweenParms().Prop("color", Color.gray).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));

        HOTween.To(garbage.transform, 10, new TweenParms().Prop("localRotation", new Vector3(0, 0, -180)).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear));
        // The move is relative, so the arrow bobs 0.2 down from where it starts and back, once a
        // second.
        HOTween.To(arrow.transform, 1f, new TweenParms().Prop("position",new Vector3(0,-0.2f,0),true).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
    }

    void OnTriggerEnter(Collider other)
    {

        Debug.Log(other.tag + "Enter");

        if (other.tag == "detection")
        {
            isShow = false;
            MyGameManager.GetInstance().collectRubbishes.Add(gameObject);
            // Stops the endless gray pulse and resets the color, so the fade starts from the
            // original color, not a mid-pulse shade.
            HOTween.Kill(mr.material);
            mr.material.color = _color;
            HOTween.To(mr.material, 2, new TweenParms().Prop("color", new Color(_color.r, _color.g, _color.b, 0)).OnComplete(DestorySelf));
            // Disabling the collider stops the trigger from firing again during the 2 s fade
            // before destruction.
            boxCollider.enabled = false;

            if (Arrow.instanse.target == mTransform)
            {
                Arrow.instanse.target = null;
                MyGameManager.GetInstance().arrowTargets.Remove(mTransform);
                //判断当前这片区域清扫完毕，那么箭头指向当前目标点
                if (MyGameManager.GetInstance().arrowTargets.Count == 0)
                {
                    Debug.Log("清扫完毕！！！！");
                    Arrow.instanse.targets[0].parent.localScale = Vector3.one;
                    Arrow.instanse.target = Arrow.instanse.targets[0];
                    Arrow.instanse.target.parent.GetComponent<TrueParkingSpace>().isActive = true;
                }
                else//否则是顺序清扫
                {
                    Arrow.instanse.target = MyGameManager.GetInstance().arrowTargets[0];
                }
            }
            else
            {
                // A tile that is not the current arrow target is still dropped, so the count
                // reaching zero means every tile is collected.
                MyGameManager.GetInstance().arrowTargets.Remove(mTransform);
            }

        }
    }

    void Update()
    {
        if(isShow == false)
        {
            garbage.GetComponentInChildren<MeshRenderer>().enabled = false;
            arrow.GetComponent<MeshRenderer>().enabled = false;
            return;
        }

        // Shown only when farther than 9; at 9.5 they show, and at 8 they hide.
        if (Vector3.Distance(garbage.transform.position, UI_Game.instance.carTarget.transform.position) > 9)
        {
            garbage.GetComponentInChildren<MeshRenderer>().enabled = true;
            arrow.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            garbage.GetComponentInChildren<MeshRenderer>().enabled = false;
            arrow.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    private void DestorySelf()
    {
       Destroy(this.gameObject);
    }

}
