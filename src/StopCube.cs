/*
 * Records the rigidbody object of a "CarBox" collider entering this trigger and times its stay,
 * clearing the timer when one leaves.
 */
using UnityEngine;

public class StopCube : MonoBehaviour {
	public float time;
	public GameObject hitObject;
	// Use this for initialization
	void Awake () {
		gameObject.transform.localScale = new Vector3(0.01f,0.56f,0.2f);
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (time > 0 && time <= 2.0f) {
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "CarBox")
		{	
			hitObject = other.attachedRigidbody.gameObject;
		}
	}
	void OnTriggerStay(Collider other)
	{
		if(other.tag == "CarBox")
		{
			// Adds one physics step per stay callback, so time counts seconds spent inside.
			time+= Time.fixedDeltaTime;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "CarBox")
		{
			time = 0;
		}
	}
}
