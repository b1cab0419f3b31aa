using UnityEngine;

/// <summary>
/// Level time counting down on scaled time; at 0 the level is lost.
/// </summary>
public class GameTime : MonoBehaviour
{
    public float leftTime = 120;
    public float decreaseSeconds = 10; // taken off by a crash
    public tk2dTextMesh timeText;
    public GameObject decreasePrefab;  // the "-N" label
    public GameObject losePrefab;      // the lose menu

    bool isLoseShown;

    void Update()
    {
        if (!MyGameManager.GetInstance().IsComputeTime)
        {
            return;
        }
        leftTime = Mathf.Clamp(leftTime - Time.deltaTime, 0, leftTime);
        timeText.text = ((int)leftTime).ToString();
        if (leftTime <= 0 && !isLoseShown)
        {
            isLoseShown = true;
            MyGameManager.GetInstance().isLose = true;
            MyGameManager.GetInstance().IsComputeTime = false;
            MyGameManager.GetInstance().isCanControll = false;
            Instantiate(losePrefab);
        }
    }

    public void DecreaseTime()
    {
        leftTime = Mathf.Clamp(leftTime - decreaseSeconds, 0, leftTime);
        // The label floats up and fades by its own DecreaseTime script.
        GameObject label = Instantiate(decreasePrefab);
        label.transform.position = transform.position;
    }
}
