/*
 * Aims this shaft and the hydraulic arm at each other, then moves this shaft to its anchor, so
 * both aims use the shaft's position from before the move.
 */
using UnityEngine;

public class TelescopicShaft_1 : MonoBehaviour
{
    Transform mTransform;
    public Transform hydraulicArm_1;
    public Transform telescopicShaft_1Pos;

    // Use this for initialization
    void Awake () {

        mTransform = gameObject.transform;

    }

    void Start()
    {

    }
        // Update is called once per frame
        void Update () {

       
        mTransform.LookAt(hydraulicArm_1.position);
        hydraulicArm_1.LookAt(mTransform.position);
        mTransform.position = telescopicShaft_1Pos.position;

    }
}
