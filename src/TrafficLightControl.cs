/*
 * Cycles three light objects in turn, red being index 0, each shown for its doubled configured
 * time; Start hides all three and shows the first, and Update counts down and advances the index
 * modulo 3.
 */
using UnityEngine;

public class TrafficLightControl : MonoBehaviour {
	public GameObject[]lights;
	public int currentLightIndex= 1;

	public int []lightTimes;
	public float lightLeftTime;

	public float initTimeOffset;

	public bool RedLightState
	{
		get
		{
			if (currentLightIndex == 0) return true;
			return false;
		}
	}

	// Use this for initialization
	void Start () {
		for(int i =0;i<3;i++)
		{
			lights[i].SetActive(false);
		}

		for(int i = 0;i<lightTimes.Length;i++)
		{
			lightTimes[i] *= 2;
		}

		initTimeOffset *= 2;
		// The offset delays only the first switch: a time of 2 with an offset of 1 gives 4+2=6
		// seconds.
		lightLeftTime = lightTimes[currentLightIndex]+initTimeOffset;

		lights[currentLightIndex].SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {
		lightLeftTime -= Time.deltaTime;
		if (lightLeftTime < 0)
		{
			lights[currentLightIndex].SetActive(false);

			currentLightIndex ++;
			currentLightIndex %= 3;

			lightLeftTime = lightTimes[currentLightIndex];

			lights[currentLightIndex].SetActive(true);
		}
	}
}
