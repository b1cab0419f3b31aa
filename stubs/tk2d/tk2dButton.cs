// Replacement for 2D Toolkit's tk2dButton: a hold button raising down/up events.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public delegate void ButtonHandlerDelegate(tk2dButton source);
    public event ButtonHandlerDelegate ButtonDownEvent, ButtonUpEvent;

    // Host: press and release.
    public void Press() { ButtonDownEvent?.Invoke(this); }
    public void Release() { ButtonUpEvent?.Invoke(this); }
}
