/*
 * Floats the object up one unit over half a second while its text fades to transparent red over
 * one second, ignoring time scale, then destroys the object.
 */
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween;

public class DecreaseTime : MonoBehaviour
{
    private void Start()
    {
        HOTween.To(gameObject.transform, 0.5f, new TweenParms().Prop("position", Vector3.up, true));
        HOTween.To(gameObject.GetComponentInChildren<tk2dTextMesh>(), 1.0f, new TweenParms().Prop("color", new Color(1, 0, 0, 0)).UpdateType(UpdateType.TimeScaleIndependentUpdate)
            .OnComplete(DestorySelf));
    }
    private void DestorySelf()
    {
        Object.Destroy(this.gameObject);
    }
}
