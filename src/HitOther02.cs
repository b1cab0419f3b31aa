/*
 * Costs the player time when this object hits anything not tagged Ground or Rubbish, unless the
 * game is won; isHit blocks further penalties until ActiveHit clears it a second later.
 */
using UnityEngine;

public class HitOther02 : MonoBehaviour
{
    bool isHit = false;

    void Start()
    {
	
    }
    void OnCollisionEnter(Collision collision)
    {
        if (MyGameManager.GetInstance().isWin==true || isHit==true)
        {
            return;
        }

        if (collision.gameObject.tag != "Ground" && collision.gameObject.tag != "Rubbish")
        {
            MySoundManager.GetInstance().PlaySound("carHit");
            
            Debug.Log(collision.gameObject.tag);
            Debug.Log("lose");
            UI_Game.instance.gameTime.DecreaseTime();
            if (!isHit)
            {
                isHit = true;
                // Invoke finds the method by its name string, so renaming ActiveHit breaks the
                // cooldown.
                Invoke("ActiveHit",1.0f);
            }
        }
    }

    void ActiveHit()
    {
        isHit = false;
    }
}
