/*
 * Loading screen: it resets game data, caps the current level at 24, starts loading the City scene
 * asynchronously and animates a spinner and three dots until the new scene replaces it. The dot
 * methods form a cycle through Invoke, each one scheduling the next after 0.5 s.
 */
using UnityEngine;
using Holoville.HOTween;

public class UI_Load : MonoBehaviour
{
	public GameObject[] dots;
	public GameObject obj;

	private void Start()
	{
		ShowZeroDot();

		MyGameManager.GetInstance().ResetGameData();
		// A level of 24 or more is set to 24; for example, 25 becomes 24.
		if (MyGameManager.GetInstance().curLevel>=24)
		{
		    MyGameManager.GetInstance().curLevel =24;
		}
		Application.LoadLevelAsync("City");
		// A relative rotation of -180 degrees every 0.5 s with incremental loops spins endlessly
		// and ignores time scale.
		HOTween.To(obj.transform, 0.5f, new TweenParms()
		                                .Prop("localRotation", new Vector3(0, 0, -180), true)
		                                .Loops(-1, LoopType.Incremental)
		                                .UpdateType(UpdateType.TimeScaleIndependentUpdate)
		                                .Ease(EaseType.Linear));
	}

	private void ShowZeroDot()
	{
		dots[0].transform.localScale = Vector3.zero;
		dots[1].transform.localScale = Vector3.zero;
		dots[2].transform.localScale = Vector3.zero;
		Invoke("ShowOneDot", 0.5f);
	}	
	private void ShowOneDot()
	{
		dots[0].transform.localScale = Vector3.one;
		dots[1].transform.localScale = Vector3.zero;
		dots[2].transform.localScale = Vector3.zero;
		Invoke("ShowTwoDot", 0.5f);
	}
	private void ShowTwoDot()
	{
		dots[0].transform.localScale = Vector3.one;
		dots[1].transform.localScale = Vector3.one;
		dots[2].transform.localScale = Vector3.zero;
		Invoke("ShowThreeDot", 0.5f);
	}
	private void ShowThreeDot()
	{
		dots[0].transform.localScale = Vector3.one;
		dots[1].transform.localScale = Vector3.one;
		dots[2].transform.localScale = Vector3.one;
		Invoke("ShowZeroDot", 0.5f);
	}	

	private void Update()
	{

	}
}
