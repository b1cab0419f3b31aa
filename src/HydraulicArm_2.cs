using UnityEngine;

/// <summary>
/// Copies the arm's local angles each frame so this part tilts exactly as the arm does.
/// </summary>
public class HydraulicArm_2 : MonoBehaviour
{
    Transform mTransform;
    public Transform craneJib;

	// Use this for initialization
	void Awake ()
    {
        mTransform = gameObject.transform;
    }

    void Start()
    {

    }
    // Update is called once per frame
    void Update ()
    {
        mTransform.localEulerAngles = craneJib.localEulerAngles;

    }
}
