/*
 * Runs the second parking check. Once both stop cubes report a time above 0.2 and the car sits
 * sideways within 0.4 of this space, it compares this object's yaw with the yaw of the object
 * cube2 last hit. From that angle it moves UI_Game.instance.progressBar02 toward a goal and
 * records 1 to 3 stars in MyGameManager. When the bar reaches its goal with the angle still within
 * 20 degrees of straight, it stops the front wheels, takes away control and calls ShowWin 0.6
 * seconds later. ShowWin marks the level won only if it is neither won nor lost yet.
 */
using UnityEngine;
public class TrueParkingSpace : MonoBehaviour {
	private Transform mTransform;
	public StopCube cube1;
	public StopCube cube2;
	public bool isShowCube ;
	public GameObject winObj;
	public GameObject[] objs;
	[HideInInspector]
	public bool isActive;
	/// <summary>
	/// Set on the first win trigger, so ShowWin is scheduled only once even though the trigger
	/// conditions stay true on later frames.
	/// </summary>
	private bool isShowWin;
	public float workLength = 10;

	void Awake () {
		mTransform = gameObject.transform;
		// The space starts at zero scale, so it stays invisible until something else scales it up.
		mTransform.localScale = Vector3.zero;
	}

	void Start () {
		if (isShowCube == false) {
			cube2.GetComponent<Renderer> ().enabled = false;
			cube1.GetComponent<Renderer> ().enabled = false;
		}
		// Places the two cubes on opposite ends along local z, 6.4 units apart.
		cube1.transform.localPosition = new Vector3 (cube1.transform.localPosition.x, cube1.transform.localPosition.y, 3.2f);
		cube2.transform.localPosition = new Vector3 (cube2.transform.localPosition.x, cube2.transform.localPosition.y, -3.2f);

	}

	void Update () {
		if (isActive == false) {
			UI_Game.instance.p_bg02.gameObject.SetActive (false);
			UI_Game.instance.p_img02.gameObject.SetActive (false);
			return;
		}
		ShowP_bg ();
		if (cube1.time > 0.2f&&cube2.time > 0.2f) {
			// InverseTransformPoint gives this space's position in the car's local frame. Its x is
			// the sideways offset, which must be 0.4 or less on either side.
			if (Mathf.Abs (UI_Game.instance.carTarget.transform.InverseTransformPoint (mTransform.position).x) <= 0.4f) {
				if (MyGameManager.GetInstance ().isWin == false) {
					UI_Game.instance.progressBar02.gameObject.SetActive (true);
				}
				// Both eulerAngles.y values lie in 0 to 360, so carAngle runs from 0 to 360. A
				// straight park shows up near either 0 or 360.
				float carAngle = Mathf.Abs (transform.eulerAngles.y - cube2.hitObject.transform.eulerAngles.y);
				float geiDingAngel = Mathf.Abs (carAngle - 20f);
				float angleFrom340 = Mathf.Abs (carAngle - 340f);
				float bili = 0;
				// This test holds exactly when carAngle is 180 or more, so this branch handles
				// angles near 360 and the else branch handles angles near 0.
				if (geiDingAngel >= angleFrom340) {
					// Stars by deviation: under 5 degrees either side gives 3 stars, and 5 to 12
					// degrees or 348 to 355 degrees gives 2 stars. bili adds 0.3, 0.2 or 0.1 to
					// the bar.
					if ((carAngle >= 0 && carAngle < 5) || (carAngle > 355 && carAngle <= 360)) {
						bili = 0.3f;
						MyGameManager.GetInstance ().curLevelGainStarNum = 3;
					} else if ((carAngle >= 5 && carAngle < 12) || (carAngle > 348 && carAngle <= 355)) {
						bili = 0.2f;
						MyGameManager.GetInstance ().curLevelGainStarNum = 2;
					} else if ((carAngle >= 12 && carAngle < 20) || (carAngle > 340 && carAngle <= 348)) {
						bili = 0.1f;
						MyGameManager.GetInstance ().curLevelGainStarNum = 1;
					}
					// Outside every star band, bili stays 0 and the star count keeps its previous
					// value.
					float progressBar02TargetValue;

					// Example: carAngle 260 gives (260-180)/160 = 0.5, so the bar aims at 0.5 -
					// 0.3 + 0 = 0.2. carAngle 358 gives 1 - 0.3 + 0.3 = 1.0.
					if (carAngle > 340) {
						progressBar02TargetValue = 1;
					} else {
						progressBar02TargetValue = (carAngle - 180) / 160f;
					}

					// MoveTowards changes the fill by at most 0.6 per second instead of jumping,
					// so the win check below waits for the bar to arrive.
					UI_Game.instance.progressBar02.fillAmount = Mathf.MoveTowards (UI_Game.instance.progressBar02.fillAmount, progressBar02TargetValue - 0.3f + bili, Time.deltaTime * 0.6f);
					if (Mathf.Abs (UI_Game.instance.progressBar02.fillAmount - (progressBar02TargetValue - 0.3f + bili)) <= 0.01) {
						// The angle is read again and must be within 20 degrees of 0 or 360 before
						// the win sequence starts.
						float carAngle02 = Mathf.Abs (transform.eulerAngles.y - cube2.hitObject.transform.eulerAngles.y);
						if (carAngle02 < 20 || carAngle02 > 340) {
							if (isShowWin == false) {
								isShowWin = true;
								UI_Game.instance.carTarget.wfr.motorTorque = 0;
								UI_Game.instance.carTarget.wfl.motorTorque = 0;
								MyGameManager.GetInstance ().isCanControll = false;
								// Torque is cut and control is taken away at once; ShowWin follows
								// 0.6 seconds later through Invoke by name.
								Invoke ("ShowWin", 0.6f);
							}
						}
					}
				} else {
					if ((carAngle >= 0 && carAngle < 5) || (carAngle > 355 && carAngle <= 360)) {
						bili = 0.3f;
						MyGameManager.GetInstance ().curLevelGainStarNum = 3;
					} else if ((carAngle >= 5 && carAngle < 12) || (carAngle > 348 && carAngle <= 355)) {
						bili = 0.2f;
						MyGameManager.GetInstance ().curLevelGainStarNum = 2;
					} else if ((carAngle >= 12 && carAngle < 20) || (carAngle > 340 && carAngle <= 348)) {
						bili = 0.1f;
						MyGameManager.GetInstance ().curLevelGainStarNum = 1;
					}
					float progressBar02TargetValue;

					// carAngle is below 180 in this branch, so the target is 1 and the bar aims at
					// 0.7 + bili. For example, carAngle 3 gives 1.0 and carAngle 15 gives 0.8.
					if (carAngle < 340) {
						progressBar02TargetValue = 1;
					} else {
						progressBar02TargetValue = (180f-carAngle) / 160f;
					}

					UI_Game.instance.progressBar02.fillAmount = Mathf.MoveTowards (UI_Game.instance.progressBar02.fillAmount, progressBar02TargetValue - 0.3f + bili, Time.deltaTime * 0.6f);
					if (Mathf.Abs (UI_Game.instance.progressBar02.fillAmount - (progressBar02TargetValue - 0.3f + bili)) <= 0.01) {
						float carAngle02 = Mathf.Abs (transform.eulerAngles.y - cube2.hitObject.transform.eulerAngles.y);
						if (carAngle02 < 20 || carAngle02 > 340) {
							if (isShowWin == false) {
								isShowWin = true;
								UI_Game.instance.carTarget.wfr.motorTorque = 0;
								UI_Game.instance.carTarget.wfl.motorTorque = 0;
								MyGameManager.GetInstance ().isCanControll = false;
								Invoke ("ShowWin", 0.6f);
							}
						}
					}
				}

			} else {
				// When the car is off line, the bar drains at 1 per second and is hidden once it
				// falls under 0.1.
				UI_Game.instance.progressBar02.fillAmount = Mathf.MoveTowards (UI_Game.instance.progressBar02.fillAmount, 0, Time.deltaTime * 1.0f);
				if (UI_Game.instance.progressBar02.fillAmount < 0.1f) {
					UI_Game.instance.progressBar02.gameObject.SetActive (false);
				}

			}

		} else {
			// Same drain while either cube's time is 0.2 or less.
			UI_Game.instance.progressBar02.fillAmount = Mathf.MoveTowards (UI_Game.instance.progressBar02.fillAmount, 0, Time.deltaTime * 1.0f);
			if (UI_Game.instance.progressBar02.fillAmount < 0.1f) {
				UI_Game.instance.progressBar02.gameObject.SetActive (false);
			}
		}
	
	}

	void ShowWin () {
		for (int i = 0; i < 2; i++) {
			// Expects objs to hold at least two entries; the first two are shrunk to zero scale.
			objs [i].transform.localScale = Vector3.zero;
		}

		UI_Game.instance.carTarget.gameObject.GetComponent<SweepCar> ().NotWork ();
		Arrow.instanse.target = null;

		// This guard keeps a loss, or an earlier win, from being processed again.
		if (MyGameManager.GetInstance ().isWin == false && MyGameManager.GetInstance ().isLose == false) {
			Debug.Log ("win");
			
			UI_Game.instance.progressBar02.gameObject.SetActive (false);
			UI_Game.instance.p_bg02.gameObject.SetActive (false);
			UI_Game.instance.p_img02.gameObject.SetActive (false);
			
			MyGameManager.GetInstance ().isWin = true;
			MyGameManager.GetInstance ().SliderTouchIsActive = false;
			MyGameManager.GetInstance().IsComputeTime = false;
		}
	}

	/// <summary>
	/// Stops the background music, spawns winObj and plays the "win" sound.
	/// </summary>
	void ShowWin02 () {
		MySoundManager.GetInstance ().StopBgm ();
		Instantiate (winObj);	
		MySoundManager.GetInstance ().PlaySound ("win");
	}

	void ShowP_bg () {
		// After a win the indicators are left as they are. Before that, they show only while the
		// car is within 10 units of this space.
		if (MyGameManager.GetInstance ().isWin == false) {
			if (Vector3.Distance (mTransform.position, UI_Game.instance.carTarget.gameObject.transform.position) <= 10f) {
				UI_Game.instance.p_bg02.gameObject.SetActive (true);
				UI_Game.instance.p_img02.gameObject.SetActive (true);
			} else {
				UI_Game.instance.p_bg02.gameObject.SetActive (false);
				UI_Game.instance.p_img02.gameObject.SetActive (false);
			}
		}
	}
}
