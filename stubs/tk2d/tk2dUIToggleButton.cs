// Replacement for 2D Toolkit's tk2dUIToggleButton: an on/off state flipped by its object's tk2dUIItem; OnToggle tells of each change.
using System;
using UnityEngine;

public class tk2dUIToggleButton : MonoBehaviour
{
    public GameObject sendMessageTarget;
    public string SendMessageOnToggleMethodName;
    public event Action<tk2dUIToggleButton> OnToggle;
    bool isOn;

    public bool IsOn
    {
        get { return isOn; }
        set
        {
            if (isOn == value) return;
            isOn = value;
            if (sendMessageTarget && !string.IsNullOrEmpty(SendMessageOnToggleMethodName))
                sendMessageTarget.SendMessage(SendMessageOnToggleMethodName, this);
            OnToggle?.Invoke(this);
        }
    }
}
