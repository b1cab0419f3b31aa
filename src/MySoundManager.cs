/// <summary>
/// Background music and sound effects through the AudioController.
/// </summary>
public class MySoundManager
{
    public enum BgmType { MainmenuBgm, GameBgm }

    static MySoundManager instance;
    BgmType? playingBgm; // null when no music plays

    public static MySoundManager GetInstance()
    {
        return instance ?? (instance = new MySoundManager());
    }

    // The music already playing is not restarted.
    public void PlayBgm(BgmType type)
    {
        if (playingBgm == type)
        {
            return;
        }
        playingBgm = type;
        AudioController.PlayMusic(type.ToString());
    }

    public void StopBgm()
    {
        playingBgm = null;
        AudioController.StopMusic();
    }

    public void PlaySound(string name)
    {
        AudioController.Play(name);
    }
}
