/*
 * Logs "lose" to the console whenever this object's collider starts a collision with another.
 */
using UnityEngine;

public class HitOther : MonoBehaviour
{
    public AudioSource hitSound; // 碰撞声音

    void OnCollisionEnter(Collision collision)
    {
           Debug.Log("lose");
      
    }
}
