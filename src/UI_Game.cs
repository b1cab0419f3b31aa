/*
 * Sets up and runs the in-level driving HUD. Awake publishes the static instance, creates the
 * level prefab, finds the car and wires the gas, brake and D/R buttons. Start shows an ad,
 * arranges the camera and hides both progress bars. Each frame, Update turns steering input into
 * wheel steer angles, sets the lights, applies brakes and fades the engine sound depending on
 * whether the front wheels have motor torque. The button handlers change the car's motor and brake
 * torque, which Update then reads.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine.UI;
public class UI_Game : MonoBehaviour {
	/// <summary>
	/// Overwritten in Awake by the object tagged Car, so an Inspector value is not kept.
	/// </summary>
	public Car carTarget;
	public tk2dUIToggleButton TierodButton;
	public Image progressBar;
	public Image p_img;
	public Image p_bg;
	public Image progressBar02;
	public Image p_img02;
	public Image p_bg02;
	/// <summary>
	/// Set in Awake. TrueParkingSpace reaches the car and progress bars through it in its Update.
	/// </summary>
	public static UI_Game instance;
	public GameObject ui_pause;
	public PanCtrl pan;
	public tk2dButton gasButton;
	public tk2dButton breakeButton;
	public tk2dUIItem DBtn;
	public tk2dUIItem RBtn;
	/// <summary>
	/// Camera view: 1 = Camera2, 2 = Camera3, 3 = Camera1, kept in step with sf.cameraName.
	/// </summary>
	private int viewIndex = 1;
	private bool isMotoSoundPlaying;
	public GameObject admobInterstitial;
	public SmoothFollow sf;
	public GameTime gameTime;
	public tk2dUIScrollbar bb;
	public tk2dSprite changeViewSp;
	private float lastCarAngle_y;
	[HideInInspector]
	public string oldCameraName;
	private bool isFireChange;
	/// <summary>
	/// True selects forward (D) for the gas button; false selects reverse (R).
	/// </summary>
	private bool isPressDBtn = true;
	private GameObject rubbishBox;
	void Awake () {
		if (TimeManager.scale != 1) {
			TimeManager.scale = 1;
		}
	    instance=this;
		// Loads, for example, Level/Level3 when curLevel is 3. The car is looked up afterwards, so
		// a car created by that prefab can be found.
		Instantiate (Resources.Load ("Level/Level" + MyGameManager.GetInstance ().curLevel));
		carTarget = GameObject.FindGameObjectWithTag ("Car").GetComponent<Car> ();
		// Alpha 0.6 is the idle look; the button handlers switch to white on press and back to
		// this on release.
		gasButton.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.6f);
		breakeButton.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.6f);
		gasButton.ButtonDownEvent += OnGasBtnDown02;
		gasButton.ButtonUpEvent += OnGasBtnUp02;
		breakeButton.ButtonDownEvent += OnBreakBtnDown02;
		breakeButton.ButtonUpEvent += OnBreakBtnUp02;
		DBtn.OnDown += PressDBtn;
		RBtn.OnDown += PressRBtn;

		AnalyticsEvent.LogEvent ("Level", MyGameManager.GetInstance().curLevel.ToString (), "--", 0);
	}

	void Start () {
		// A failing ad call is caught and logged, so the rest of Start still runs.
		try{
		SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
			}
			catch{
				Debug.Log ("ShowInterstisialAdmob Error");
			}
		// Raising this object by 200 and then lowering its child Camera by 200 moves the HUD up
		// while the camera ends at its old world position.
		transform.position = new Vector3 (transform.position.x, transform.position.y + 200, transform.position.z);
		Transform cameraTransform = transform.FindChild ("Camera").transform;
		cameraTransform.position = new Vector3 (cameraTransform.position.x, cameraTransform.position.y - 200, cameraTransform.position.z);
		// Paints D as selected, since isPressDBtn starts true.
		UpdateDBtnAndRBtn ();
		progressBar.gameObject.SetActive (false);
		p_img.gameObject.SetActive (false);
		p_bg.gameObject.SetActive (false);

		progressBar02.gameObject.SetActive (false);
		p_img02.gameObject.SetActive (false);
		p_bg02.gameObject.SetActive (false);
		MySoundManager.GetInstance ().PlayBgm (MySoundManager.BgmType.GameBgm); 
		rubbishBox = GameObject.FindGameObjectWithTag ("RubbishBox");

		oldCameraName = sf.cameraName;
		// Any other camera name leaves viewIndex at 1.
		if (oldCameraName == "Camera1") {
			viewIndex = 3;
		} else if (oldCameraName == "Camera2") {
			viewIndex = 1;
		} else if (oldCameraName == "Camera3") {
			viewIndex = 2;
		}

		// Controls start locked; OnGasBtnDown02 and PressChangeViewBtn ignore presses until
		// isCanControll becomes true.
		MyGameManager.GetInstance ().isCanControll = false;
		carTarget.gameObject.GetComponent<SweepCar> ().Work ();
		
	}

	void Update () {
		if (MyGameManager.GetInstance ().isPC == true) {
			carTarget.wfl.steerAngle = Input.GetAxis ("Horizontal") * carTarget.maxSteer;
			carTarget.wfr.steerAngle = Input.GetAxis ("Horizontal") * carTarget.maxSteer;
		
		} else {
			// Example: pan.angle at half of pan.maxSteer gives -0.5 * maxSteer, with the sign
			// flipped.
			carTarget.wfl.steerAngle = -pan.angle / pan.maxSteer * carTarget.maxSteer;
			carTarget.wfr.steerAngle = -pan.angle / pan.maxSteer * carTarget.maxSteer;
		}

		if (carTarget.leftLight != null) {
			// 100 is the value the brake-down handlers set, so both lights are on while braking.
			if (carTarget.nowCarBreakToque == 100) {
				carTarget.leftLight.enabled = true;
				carTarget.rightLight.enabled = true;
			} else {
				carTarget.leftLight.enabled = false;
				carTarget.rightLight.enabled = false;
			}

			// While driving forward, steering past 5 degrees either way lights only the matching
			// side. Reverse torque skips this step.
			if (carTarget.wfl.motorTorque > 0) {
				if (carTarget.wfl.steerAngle > 5) {
					carTarget.rightLight.enabled = true;
					carTarget.leftLight.enabled = false;
				}
				
				if (carTarget.wfl.steerAngle < -5) {
					carTarget.rightLight.enabled = false;
					carTarget.leftLight.enabled = true;
				}
			}
		}
		
		// Only wfr's torque is checked, because the gas handlers set both front wheels together.
		// With no torque, all four wheels get nowCarBreakToque: 10 after gas release, 100 while
		// braking, and carBreakToque after brake release.
		if (carTarget.wfr.motorTorque == 0f) {
			carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;
			carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
			carTarget.wbl.brakeTorque = carTarget.nowCarBreakToque;
			carTarget.wbr.brakeTorque = carTarget.nowCarBreakToque;
			// Pitch drops 0.01 per frame toward 0.5, and volume drops 0.01 per frame until the
			// sound is stopped.
			if (carTarget.motoSound.pitch > 0.5f) {
				carTarget.motoSound.pitch -= 0.01f;
			}
			if (carTarget.motoSound.volume > 0.01f) {
				carTarget.motoSound.volume -= 0.01f;
			} else {
				carTarget.motoSound.volume = 0;
				// Clearing the flag lets the next gas press call Play again.
				isMotoSoundPlaying = false;
				carTarget.motoSound.Stop ();
			}
		} else {
			// While torque is applied, the brakes are zeroed every frame. A brake press then
			// changes only nowCarBreakToque and the lights until the gas is released.
			carTarget.wfl.brakeTorque = 0;
			carTarget.wfr.brakeTorque = 0;
			carTarget.wbl.brakeTorque = 0;
			carTarget.wbr.brakeTorque = 0;
			if (carTarget.motoSound.pitch < 0.95f) {
				carTarget.motoSound.pitch += 0.01f;
			}
			// Volume climbs 0.01 per frame toward GameData.soundValue and can pass it by less than
			// 0.01.
			if (carTarget.motoSound.volume < GameData.soundValue) {
				carTarget.motoSound.volume += 0.01f;
			}
		}
		if (Time.frameCount % 50 == 0) {
			System.GC.Collect();
		}
	}

	private void PressTierodBtn (tk2dUIToggleButton obj) {
		MySoundManager.GetInstance ().PlaySound ("huanDang");
	}

	private void OnGasDown (tk2dUIItem item) {
		Debug.Log ("Gas Down");
		int carDir = 1;
		// These tk2dUIItem handlers take direction from TierodButton, with off meaning reverse;
		// the 02 handlers use isPressDBtn instead.
		if (TierodButton.IsOn == false) {
			carDir = -1;
		}
		carTarget.wfr.motorTorque = carDir * carTarget.maxMoto;
		carTarget.wfl.motorTorque = carDir * carTarget.maxMoto;
		if (isMotoSoundPlaying == false) {
			carTarget.motoSound.Play ();
			isMotoSoundPlaying = true;
		}
	}

	private void OnGasUp (tk2dUIItem item) {
		Debug.Log ("OnGasUp");
		carTarget.wfr.motorTorque = 0;
		carTarget.wfl.motorTorque = 0;
	}

	private void OnBreakDown (tk2dUIItem item) {
		Debug.Log ("OnBreakDown");
		carTarget.nowCarBreakToque = 100f;
		carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
		carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;
	}

	private void OnBreakUp (tk2dUIItem item) {
		Debug.Log ("OnBreakUp");
		carTarget.nowCarBreakToque = carTarget.carBreakToque;
		carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
		carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;
	}

	private void PressPauseBtn () {
		MyGameManager.GetInstance ().SliderTouchIsActive = false;
		Instantiate (ui_pause);
	}
	private void OnGasBtnDown02 (tk2dButton source) {
		// Ignored until control is enabled. The up handler has no such check and always cuts
		// torque.
		if (MyGameManager.GetInstance ().isCanControll == false) {
			return;
		}
		Debug.Log ("Gas Down");
		int carDir = 1;
		if (isPressDBtn == false) {
			carDir = -1;
		}
		carTarget.wfr.motorTorque = carDir * carTarget.maxMoto;
		carTarget.wfl.motorTorque = carDir * carTarget.maxMoto;
		source.GetComponent<tk2dSprite> ().color = Color.white;
		MyGameManager.GetInstance ().SliderTouchIsActive = false;
		if (isMotoSoundPlaying == false) {
			carTarget.motoSound.Play ();
			isMotoSoundPlaying = true;
		}
		
	}

	private void OnGasBtnUp02 (tk2dButton source) {
		Debug.Log ("OnGasUp");
		carTarget.wfr.motorTorque = 0;
		carTarget.wfl.motorTorque = 0;
		// Releasing gas leaves a light brake of 10, which Update spreads to all four wheels once
		// torque is 0.
		carTarget.nowCarBreakToque = 10f;
		carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
		carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;

		source.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.6f);
		// Slider touch is off while any of the 02 buttons is held and turns back on after release.
		MyGameManager.GetInstance ().SliderTouchIsActive = true;
	}

	private void OnBackBtnDown02 (tk2dButton source) {
		Debug.Log ("Gas Down");
		// Always reverse, whatever D/R is set to.
		int carDir = -1;
		carTarget.wfr.motorTorque = carDir * carTarget.maxMoto;
		carTarget.wfl.motorTorque = carDir * carTarget.maxMoto;
		source.GetComponent<tk2dSprite> ().color = Color.white;
		MyGameManager.GetInstance ().SliderTouchIsActive = false;
		if (isMotoSoundPlaying == false) {
			carTarget.motoSound.Play ();
			isMotoSoundPlaying = true;
		}

	}
	
	private void OnBackBtnUp02 (tk2dButton source) {
		Debug.Log ("OnBackBtnUp02");
		carTarget.wfr.motorTorque = 0;
		carTarget.wfl.motorTorque = 0;
		source.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.6f);
		MyGameManager.GetInstance ().SliderTouchIsActive = true;
	}

	private void OnBreakBtnDown02 (tk2dButton source) {
		Debug.Log ("OnBreakDown");
		carTarget.nowCarBreakToque = 100f;
		carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
		carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;

		source.GetComponent<tk2dSprite> ().color = Color.white;
		MyGameManager.GetInstance ().SliderTouchIsActive = false;
	}
	
	private void OnBreakBtnUp02 (tk2dButton source) {
		Debug.Log ("OnBreakUp");
		// Restores the car's own resting brake torque after the hard brake of 100.
		carTarget.nowCarBreakToque = carTarget.carBreakToque;
		carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
		carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;
		source.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.6f);
		MyGameManager.GetInstance ().SliderTouchIsActive = true;
	}
	
	private void OnTouchDown () {
		MyGameManager.GetInstance ().touchMove = true;
	}

	private void OnTouchUp () {
		MyGameManager.GetInstance ().touchMove = false;
	}

	/// <summary>
	/// Each press steps one view: 1 to 2 (Camera3), 2 to 3 (Camera1), 3 to 1 (Camera2); the else-if
	/// chain keeps it to one step. The arrow takes preset 2, 0 or 1, and gets zOffset -13 only for
	/// Camera1.
	/// </summary>
	private void PressChangeViewBtn () {
		if (MyGameManager.GetInstance ().isCanControll == false) {
			return;
		}
		if (viewIndex == 1) {
			viewIndex = 2;
			sf.ChangeCameraByName ("Camera3");
			oldCameraName = sf.cameraName;
			Arrow.instanse.mTransform.localPosition = Arrow.instanse.initPoses [2];
			Arrow.instanse.mTransform.localScale = Arrow.instanse.initScales [2];
			Arrow.instanse.zOffset = 0;
		} else if (viewIndex == 3) {
			viewIndex = 1;
			sf.ChangeCameraByName ("Camera2");
			oldCameraName = sf.cameraName;

			Arrow.instanse.mTransform.localPosition = Arrow.instanse.initPoses [1];
			Arrow.instanse.mTransform.localScale = Arrow.instanse.initScales [1];
			Arrow.instanse.zOffset = 0;
		} else if (viewIndex == 2) {
			viewIndex = 3;

			sf.ChangeCameraByName ("Camera1");
			oldCameraName = sf.cameraName;

			Arrow.instanse.mTransform.localPosition = Arrow.instanse.initPoses [0];
			Arrow.instanse.mTransform.localScale = Arrow.instanse.initScales [0];
			Arrow.instanse.zOffset = -13;
		}
	}

	/// <summary>
	/// Forces view 3 (Camera1) with the same arrow setup as that step in PressChangeViewBtn.
	/// </summary>
	public void ChangeView () {
		viewIndex = 3;		
		sf.ChangeCameraByName ("Camera1");
		oldCameraName = sf.cameraName;	
		Arrow.instanse.mTransform.localPosition = Arrow.instanse.initPoses [0];
		Arrow.instanse.mTransform.localScale = Arrow.instanse.initScales [0];
		Arrow.instanse.zOffset = -13;
	}

	/// <summary>
	/// Pressing the button that is already selected only repaints.
	/// </summary>
	void PressDBtn () {
		if (isPressDBtn == false) {
			isPressDBtn = true;
		}
		UpdateDBtnAndRBtn ();
	}

	void PressRBtn () {
		if (isPressDBtn == true) {
			isPressDBtn = false;
		}
		UpdateDBtnAndRBtn ();
	}

	/// <summary>
	/// The selected button's sprites turn white, and the other button's sprites turn grey 0.6 with
	/// alpha 0.6.
	/// </summary>
	void UpdateDBtnAndRBtn () {
		if (isPressDBtn == true) {
			for (int i = 0; i < DBtn.GetComponentsInChildren<tk2dSprite> ().Length; i++) {
				DBtn.GetComponentsInChildren<tk2dSprite> () [i].color = Color.white;
			}
			for (int j = 0; j < RBtn.GetComponentsInChildren<tk2dSprite> ().Length; j++) {
				RBtn.GetComponentsInChildren<tk2dSprite> () [j].color = new Color (0.6f, 0.6f, 0.6f, 0.6f);
			}
		} else {
			for (int j = 0; j < RBtn.GetComponentsInChildren<tk2dSprite> ().Length; j++) {
				RBtn.GetComponentsInChildren<tk2dSprite> () [j].color = Color.white;
			}
			for (int i = 0; i < DBtn.GetComponentsInChildren<tk2dSprite> ().Length; i++) {
				DBtn.GetComponentsInChildren<tk2dSprite> () [i].color = new Color (0.6f, 0.6f, 0.6f, 0.6f);
			}
		}
	}
}
