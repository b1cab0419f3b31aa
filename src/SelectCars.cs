using UnityEngine;

/// <summary>
/// The car on the level-select screen; it drives off once a level is chosen.
/// </summary>
public class SelectCars : MonoBehaviour
{
    public static SelectCars instance;
    public bool isMove;
    public float speed = 10;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (isMove)
        {
            transform.position += transform.forward * speed * Time.deltaTime;
        }
    }
}
