using UnityEngine;

public class MoreGameBtn : MonoBehaviour {


    /// <summary>
    /// 初始坐标
    /// </summary>
    public Vector3 pos;
    private bool flag = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if(flag == true)
        {
            return;
        }

        // Once removeAdsStr reads 1, the button moves to pos and flag skips every later pref read.
        if(PlayerPrefs.GetInt("removeAdsStr", 0) == 1)
        {
            flag = true;
            this.transform.localPosition = pos;
        }
	}
}
