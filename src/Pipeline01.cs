/*
 * Stretches a pipe between this object and a second part. Each frame the two face each other, the
 * part snaps to its anchor, and this object's Z scale becomes the current distance divided by the
 * distance measured at Start. The Y scale stays at -1, and the part's Z rotation is reset to 0.
 */
using UnityEngine;

public class Pipeline01 : MonoBehaviour
{
    public GameObject petroleumPipeline; // 石油管道  
    public GameObject petroleumPipelinePos; // 石油管道  

    Transform mTransform;
    Transform petroleumPipelineTransform; // 石油管道  
    Transform petroleumPipelinePosTransform; // 石油管道  
    float dis;

	// Use this for initialization
	void Awake ()
    {
        mTransform = gameObject.transform;
        petroleumPipelineTransform = petroleumPipeline.transform;
        petroleumPipelinePosTransform = petroleumPipelinePos.transform;
    }

    void Start ()
    {
        dis = Vector3.Distance(mTransform.position, petroleumPipelineTransform.position);
    }
	
	// Update is called once per frame
	void Update ()
    {
        mTransform.LookAt(petroleumPipelineTransform.position);
        petroleumPipelineTransform.LookAt(mTransform.position);
        petroleumPipelineTransform.position = petroleumPipelinePosTransform.position;

        float dis2 = Vector3.Distance(mTransform.position, petroleumPipelineTransform.position);

        // If the parts started 2 units apart and are now 3 apart, the Z scale is 3 / 2 = 1.5.
        mTransform.localScale = new Vector3(1, -1, dis2 / dis); 


        petroleumPipelineTransform.localEulerAngles = new Vector3(
            petroleumPipelineTransform.localEulerAngles.x,
            petroleumPipelineTransform.localEulerAngles.y, 
            0);
	}
}
