/*
 * Each frame moves the object to the postion transform, faces it toward lookatTarget, then turns
 * it further by offset as local Euler degrees.
 */
using UnityEngine;

public class TelescopicShaft_2 : MonoBehaviour
{
    Transform mTransform;
    public Transform postion;
    public Transform lookatTarget;
    public GameObject car;
    public Vector3 offset;

    // Use this for initialization
    void Awake () {

        mTransform = gameObject.transform;

    }

    void Start()
    {
      
    }
        // Update is called once per frame
        void Update () {

        mTransform.position = postion.position;

        transform.LookAt(lookatTarget.position);
        transform.Rotate(offset);

    }
}
