// Stand-in for the audio toolkit's AudioController: logs sounds and music, plays nothing.
using UnityEngine;

public static class AudioController
{
    public static void Play(string id) { Debug.Log("sound " + id); }
    public static void PlayMusic(string id) { Debug.Log("music " + id); }
    public static void StopMusic() { Debug.Log("music stop"); }
}
