// Replacement for 2D Toolkit's tk2dUIItem: a UI button the host presses and releases.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnDown, OnUp, OnClick;
    public GameObject sendMessageTarget;
    public string SendMessageOnDownMethodName, SendMessageOnUpMethodName, SendMessageOnClickMethodName;

    bool Ignored => !enabled || !gameObject.activeInHierarchy;

    // Host: touch down.
    public void Press()
    {
        if (Ignored) return;
        OnDown?.Invoke();
        Send(SendMessageOnDownMethodName);
    }

    // Host: touch up, then click; a toggle on this object flips.
    public void Release()
    {
        if (Ignored) return;
        OnUp?.Invoke();
        Send(SendMessageOnUpMethodName);
        OnClick?.Invoke();
        Send(SendMessageOnClickMethodName);
        tk2dUIToggleButton toggle = GetComponent<tk2dUIToggleButton>();
        if (toggle) toggle.IsOn = !toggle.IsOn;
    }

    void Send(string method)
    {
        if (sendMessageTarget && !string.IsNullOrEmpty(method)) sendMessageTarget.SendMessage(method, this);
    }
}
