using UnityEngine;

/// <summary>
/// Holds light, dark and car references; Start and Update do nothing.
/// </summary>
public class Caution : MonoBehaviour {

	public Transform light;
	public Transform dark;
	public GameObject car;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
