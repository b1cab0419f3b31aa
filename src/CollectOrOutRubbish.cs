/*
 * Starts scripted arm moves and switches the follow camera to "Camera1" first. Collecting sets the
 * shovel and jib to direction -1 and activates both. Dumping sets the shovel direction to 2,
 * activates only the jib and raises isOutRubish.
 */
using UnityEngine;

public class CollectOrOutRubbish : MonoBehaviour
{
    public Shovels shovels; // 铲斗
    public CraneJib craneJib; // 悬臂

    [HideInInspector]   // 是否收集垃圾
    public bool isCollectRubish = false; 
    [HideInInspector]  // 是否倾倒垃圾
    public bool isOutRubish = false;
	// Use this for initialization
	void Start ()
    {
        isCollectRubish = false;
        isOutRubish = false;
	}
	


   

    // 收集垃圾
    public void CollectRubish()
    {
        UI_Game.instance.sf.ChangeCameraByName("Camera1");
        shovels.dir = -1;
        craneJib.dir = -1;

        craneJib.isActive = true;
        shovels.isActive = true;
    }

    // 倾倒
    public void OutRubish()
    {
        UI_Game.instance.sf.ChangeCameraByName("Camera1");

        shovels.dir = 2;
        craneJib.dir = -1;
        craneJib.isActive = true;

        isOutRubish = true;
    }
}
