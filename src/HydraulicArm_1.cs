using UnityEngine;

/// <summary>
/// Keeps this part glued to the anchor's world position every frame, so it follows the linkage
/// without parenting.
/// </summary>
public class HydraulicArm_1 : MonoBehaviour
{
    Transform mTransform;
    public Transform hydraulicArm_1Pos;

    // Use this for initialization
    void Awake () {

        mTransform = gameObject.transform;
       
    }

    void Start()
    {

    }
    // Update is called once per frame
    void Update () {

        mTransform.position = hydraulicArm_1Pos.position;

    }
}
