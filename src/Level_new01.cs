/*
 * Drives a level-select button whose level number comes from the last two characters of its object
 * name. It shows earned stars and a lock from PlayerPrefs, and it hooks its click handler only for
 * unlocked levels. Level 1 is always open, and any other level needs the saved "level" value to be
 * at least its number. A click stores the level in the game manager, disables the button and
 * starts loading. Awake sets levelIndex and item, and Unity runs it before OnEnable and Start,
 * which both use them.
 */
using UnityEngine;

public class Level_new01 : MonoBehaviour
{
    public GameObject lockObj;      // 解锁sp
    public tk2dTextMesh levelIndexText;    // 关标
    int levelIndex;         // 关卡index
    public GameObject[] gainStars;  // 获得星星
    tk2dUIItem item;
    public BoxCollider bg;
    bool isHaveBtnEvent = false;

	// Use this for initialization
	void Awake () {
        string levelName = gameObject.name;
        // A name ending in "07" gives 7; a name shorter than two characters, or one not ending in
        // digits, throws here.
        levelIndex = int.Parse(levelName.Substring(levelName.Length - 2));

        levelIndexText.text = levelIndex.ToString();

        
        item = gameObject.GetComponent<tk2dUIItem>();

        bg = GameObject.Find("bg").GetComponent<BoxCollider>();
    }

    

    void Start()
    {

        ShowGainStar();
        ShowLockSp();
    }
    // Update is called once per frame
    void Update () {
	
	}


    void ShowLockSp()
    {
        if (levelIndex == 1)
        {
            lockObj.transform.localScale = Vector3.zero;
        }
        else
        {
            int unlockedLevel = PlayerPrefs.GetInt("level", 0);
            if (unlockedLevel >= levelIndex)
            {
                lockObj.transform.localScale = Vector3.zero;
            }
            else
            {
                lockObj.transform.localScale = Vector3.one;
                levelIndexText.transform.localScale = Vector3.zero;
            }
        }
    }

    void ShowGainStar()
    {

        int gainStar = PlayerPrefs.GetInt("levelGainStar" + levelIndex, 0);

        // Stars are hidden by scaling them to zero. A value of 0 hides all three, 1 hides the
        // second and third, 2 hides the third, and 3 or more shows all of them.
        switch (gainStar)
        {
            case 0:
                gainStars[0].transform.localScale = Vector3.zero;
                gainStars[1].transform.localScale = Vector3.zero;
                gainStars[2].transform.localScale = Vector3.zero;

                break;
            case 1:
                gainStars[1].transform.localScale = Vector3.zero;
                gainStars[2].transform.localScale = Vector3.zero;
                break;
            case 2:

                gainStars[2].transform.localScale = Vector3.zero;

                break;
        }
    }
    void PressLevelBtn()
    {
        item.enabled = false;
        MyGameManager.GetInstance().curLevel = levelIndex;
        GameObject.FindGameObjectWithTag("notTouch").transform.localScale = Vector3.one;

        SelectCars.instance.isMove = true;
        MyGameManager.GetInstance().GotoLoadingScene();
        bg.enabled = true;

    }

    void OnEnable()
    {
        if (levelIndex == 1)
        {
            item.OnClick += PressLevelBtn;
            isHaveBtnEvent = true;
        }
        else
        {
            int unlockedLevel = PlayerPrefs.GetInt("level", 0);
            if (unlockedLevel >= levelIndex)
            {
                item.OnClick += PressLevelBtn;
                isHaveBtnEvent = true;
            }
        }
    }

    void OnDisable()
    {
       
        // The flag stops removing a handler that OnEnable never added for a locked level.
        if (isHaveBtnEvent)
        {
            item.OnClick -= PressLevelBtn;
        }
    }
}
