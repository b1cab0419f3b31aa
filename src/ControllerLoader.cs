/*
 * Maps held keys to arm motion. R and F drive the jib with dir -1 and 1, and T and G drive the
 * shovel the same way. Releasing any of these keys sets that part's direction to 0 and deactivates
 * it. CraneJib and Shovels read dir and isActive in their own Update.
 */
using UnityEngine;

public class ControllerLoader : MonoBehaviour
{
    public CraneJib craneJib;
    public Shovels shovels;

    // Use this for initialization
    void Start ()
    {
        




    }


	
	// Update is called once per frame
	void Update ()
    {
        #region --------craneJib--------

        // 悬臂旋转上
        if (Input.GetKeyDown(KeyCode.R))
        {
            craneJib.dir = -1;
            craneJib.isActive = true;
        }
        // Both keys for a part share the same two fields, so releasing R stops the jib even while
        // F is still held.
        if (Input.GetKeyUp(KeyCode.R))
        {
            craneJib.dir = 0;
            craneJib.isActive = false;
        }

        // 悬臂旋转下
        if (Input.GetKeyDown(KeyCode.F))
        {
            craneJib.dir = 1;
            craneJib.isActive = true;
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            craneJib.dir = 0;
            craneJib.isActive = false;
        }
        #endregion
        #region  -------shovels--------
        // 铲斗旋转上
        if (Input.GetKeyDown(KeyCode.T))
        {
            shovels.dir = -1;
            shovels.isActive = true;
        }
        if (Input.GetKeyUp(KeyCode.T))
        {
            shovels.dir = 0;
            shovels.isActive = false;
        }

        // 铲斗旋转下
        if (Input.GetKeyDown(KeyCode.G))
        {
            shovels.dir = 1;
            shovels.isActive = true;
        }
        if (Input.GetKeyUp(KeyCode.G))
        {
            shovels.dir = 0;
            shovels.isActive = false;
        }
        #endregion

    }
}
