/*
 * Points an arrow mesh at the current target among objects tagged "dust". Start builds the game
 * manager's target list in name order and aims at its first entry. Update then re-aims every
 * frame. It hides the mesh when there is no target, when isShow is false, or when the target is
 * within 12 units.
 */
using UnityEngine;
using System.Linq;

public class Arrow : MonoBehaviour
{
    public Transform target;
    [HideInInspector]
    public Transform mTransform;
    public static Arrow instanse;
    public Transform[] targets;
    public GameObject[] targetsTest;
    public Transform test;

    private MeshRenderer mr;
    [HideInInspector]
    public Vector3[] initPoses;
    [HideInInspector]
    public Vector3[] initScales;
    [HideInInspector]
    public float zOffset = 0;
    [HideInInspector]
    public bool isShow;

    void Awake()
    {
        mTransform = gameObject.transform;
        initPoses = new Vector3[]{ new Vector3(0, 3.89f, 5.219f), new Vector3(0, 2.255f, 4.8f), new Vector3(0, 0.8f, 5.98f) };
        initScales = new Vector3[]{ Vector3.one, Vector3.one * 0.8f, Vector3.one * 0.8f };
    }

	void Start () 
    {
        instanse = this;
        targetsTest = GameObject.FindGameObjectsWithTag("dust");
        // The outer loop adds the object whose name ends in the two digits j+1, so the list is
        // ordered by number: names ending "02", "01" give 01 then 02. A number above the object
        // count is never added, and int.Parse throws if the last two characters are not digits.
        for (int j = 0; j < targetsTest.Length; j++)
        {
            for (int i = 0; i < targetsTest.Length; i++)
            {
                string s = targetsTest[i].name;
                int num = int.Parse(s.Substring(s.Length - 2));
                if (num == j+1)
                {
                    MyGameManager.GetInstance().arrowTargets.Add(targetsTest[i].transform);
                }
            }
        }
        MyGameManager.GetInstance().curLevelTotalNum = MyGameManager.GetInstance().arrowTargets.Count;
        MyGameManager.GetInstance().targetCount = targets.Length;

        // Throws if no tagged object matched, since the list is then empty.
        target = MyGameManager.GetInstance().arrowTargets[0];
        mr = gameObject.GetComponentInChildren<MeshRenderer>();

        mTransform.localPosition = initPoses[1];
        mTransform.localScale = initScales[1];

        instanse.zOffset = 0;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Keeps the x and y angles of test and sets z to zOffset, even while the arrow is hidden.
        test.eulerAngles = new Vector3(test.eulerAngles.x, test.eulerAngles.y, 0 + zOffset);
        if (target == null || isShow != true)
        {
            mr.enabled = false;
            return;
        }

        base.transform.LookAt(target.position);
        // Within 12 units the arrow keeps facing the target but is not drawn.
        if (Vector3.Distance(mTransform.position, target.position) <= 12)
        {
            mr.enabled = false;
        }
        else
        {
            mr.enabled = true;
        }
	}

    void Test007()
    {
        string[] strings = { "ada", "ii","ab", "ggg", "acc", "eee", "dddd", "c","bb" };

        // Keeps "ada", "ab" and "acc" and sorts them descending, so the log shows ada, acc, ab.
        var result = strings.Where((n) => n.StartsWith("a")).OrderByDescending((n) => n);

        //print result
        foreach (string n in result)
        {
            Debug.Log(n);
        }
    }
}
