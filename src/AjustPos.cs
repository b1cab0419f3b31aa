using UnityEngine;

public class AjustPos : MonoBehaviour
{

	// Use this for initialization
	public Vector3[] poses;
	public Transform[] objs;
	bool flag;
	int count;
	void Start()
	{
		count = poses.Length;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(flag)
		{
			return;
		}
		// Applies positions once, after ads are removed; poses and objs pair by index.
		if(PlayerPrefs.GetInt("removeAdsStr",0) == 1)
		{
			flag = true;
			for(int i = 0; i < count; i++)
			{
				objs[i].localPosition = poses[i];
			}
		}
	}
}
