/*
 * Shows a tk2d text label as a READY then GO cue. Awake hides it at zero scale. ActiveReady scales
 * it up and fades it out. ActiveGo restores the saved color, fades it out again and then destroys
 * the object.
 */
using UnityEngine;
using Holoville.HOTween;

public class Go : MonoBehaviour {

    private tk2dTextMesh go;
    private Color _color;

	// Use this for initialization
    void Awake()
    {
        go = this.gameObject.GetComponent<tk2dTextMesh>();
        // Saved so that each fade keeps this RGB and so that ActiveGo can bring back full opacity.
        _color = go.color;

        this.gameObject.transform.localScale = Vector3.zero;
    }

	void Start () {
	    
	}

    /// <summary>
    /// 激活"go！！！"
    /// </summary>
    public void ActiveGo()
    {
        // ActiveGo does not set the scale, so the label shows only if ActiveReady has already
        // scaled it up.
        go.text = "GO!!!";

        go.color = _color;
        HOTween.To(go, 1.5f, new TweenParms().Prop("color", new Color(_color.r, _color.g, _color.b, 0)).Ease(EaseType.Linear).OnComplete(DestroySelf).Delay(0.5f));
    }

    /// <summary>
    /// 激活ready
    /// </summary>
    public void ActiveReady()
    {
        this.gameObject.transform.localScale = Vector3.one;

        go.text = "READY!!!";
        // Each fade waits 0.5 s and then runs for 1.5 s, so the text is fully clear 2 s after the
        // call.
        HOTween.To(go, 1.5f, new TweenParms().Prop("color", new Color(_color.r, _color.g, _color.b, 0)).Ease(EaseType.Linear).Delay(0.5f));
    }

    private void DestroySelf()
    {
        Destroy(this.gameObject);
    }

}
