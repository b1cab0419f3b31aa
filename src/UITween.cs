using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Marks an object to be hidden and popped in by name, like the win menu's buttons.
/// </summary>
public class UITween : MonoBehaviour
{
    public string tweenName;

    public static void SetTweenHide(string name)
    {
        foreach (UITween t in Object.FindObjectsOfType<UITween>())
        {
            if (t.tweenName == name)
            {
                t.transform.localScale = Vector3.zero;
            }
        }
    }

    // Runs on unscaled time: the win menu stops the game clock.
    public static void ShowTween(string name)
    {
        foreach (UITween t in Object.FindObjectsOfType<UITween>())
        {
            if (t.tweenName == name)
            {
                HOTween.To(t.transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one).UpdateType(UpdateType.TimeScaleIndependentUpdate));
            }
        }
    }
}
