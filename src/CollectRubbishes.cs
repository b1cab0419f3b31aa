using UnityEngine;

/// <summary>
/// Tags this object "CarBox" at start, so tag lookups for it work only after its Start has run.
/// </summary>
public class CollectRubbishes : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        gameObject.tag = "CarBox";
    }


    void Update ()
    {
  
    }
}
