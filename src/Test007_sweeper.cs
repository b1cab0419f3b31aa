using UnityEngine;

/// <summary>
/// Logs "Awake" and then "Start", showing which runs first.
/// </summary>
public class Test007_sweeper : MonoBehaviour {

    void Awake()
    {
       // 适用于挂载了脚本的对象在实例化时调用的Awake函数，初始化。
        //如果游戏对象是处于非激活状态，依然无法实现初始化。
        Debug.Log("Awake");
    }

	// Use this for initialization
    //仅在脚本被激活运行后，Update之前被调用
	void Start () {
        Debug.Log("Start");
	}
	
	// Update is called once per frame
    //在更新帧的时候调用
	void Update () {
	}



}
