/*
 * Moves this object onto the object tagged "Car" each frame, either lifted by upOffset or level
 * with it. A countdown toggles between the two modes, with the level mode lasting
 * downfreshInterval and the lifted mode upfreshInterval. Nothing moves while the game is stopped,
 * won or over.
 */
using UnityEngine;

public class VehicleSmoothCameraControl : MonoBehaviour
{
    
    //height zoom  
    public Transform target;  
    public Transform root;  
    public float upOffset;  
    public float upfreshInterval;
    public float downfreshInterval;  
      
    public bool downFollowState;
    //up - down offset  
    public float timeLeft;  
    void Start()
    {
        root = transform;
        // defind the target as follow object  
        target = GameObject.FindGameObjectWithTag("Car").transform;
        timeLeft = downfreshInterval;
        downFollowState = true;
    }
    
    void Update()
    {  
        if (GameData.isStop || GameData.isWin || GameData.isGameOver || target == null)
            return;
        //Offset zoom
        timeLeft -= Time.deltaTime;
        if (timeLeft < 0)
        {
            // The flag still holds the mode that is ending, so when level time runs out the lifted
            // interval starts.
            if (downFollowState)
                timeLeft = upfreshInterval;
            else
                timeLeft = downfreshInterval;
            downFollowState = !downFollowState;  
        }
  
        if (!downFollowState)
        {
            root.position =  target.position + Vector3.up * upOffset;  
        }
        else
        {  
            root.position =  target.position;  
        } 
            
    }
}
