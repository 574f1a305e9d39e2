/*
 * Calls playercontrol._instance.mSetLianjinum(0) only when huibuhuiduan is true and no player or
 * boss exemption holds; every other path returns without doing anything.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class lianjiUI : MonoBehaviour
{

    public static  bool huibuhuiduan;

    public void Lianjishuguilin()
    {
        if (huibuhuiduan)
        {
            // Player1Skill() runs only when the player is not invincible, and a true result skips
            // the reset.
            if (playercontrol._instance.isinvincible)
            {

            }
            else if (playercontrol._instance.Player1Skill())
            {
            }
            else
            {
                if (GameManger._instance.isBossScence && BossManager._instance.isChenNianBoss)
                {

                }
                else
                {
                    playercontrol._instance.mSetLianjinum(0);
                }
            }
        }
        else
        {

        }
    }
		
}
