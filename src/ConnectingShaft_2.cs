using UnityEngine;

/// <summary>
/// Pins aa to bb's world position every frame, moving only position and never rotation.
/// </summary>
public class ConnectingShaft_2 : MonoBehaviour
{
    public GameObject aa;
    public GameObject bb;
    
	// Use this for initialization
	void Start ()
    {

       
	}

	
	// Update is called once per frame
	void Update ()
    {
        aa.transform.position =  bb.transform.position;
    }
}
