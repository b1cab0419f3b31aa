using UnityEngine;


using LitJson;

public class SceneStatic : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // Batches this object's children once; combined meshes should not move afterwards.
        StaticBatchingUtility.Combine(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
