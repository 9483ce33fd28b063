/*
 * A trigger on a child of an enemy that may make its parent chase when the player enters it, only
 * for type 1 enemies.
 */
using UnityEngine;

public class EnChaseS : MonoBehaviour
{

    EnemyS enemyS;
    GameS gameS;

    void Start()
    {
        enemyS = transform.parent.GetComponent<EnemyS>();
        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();

    }


    //---random enemy to chase hero
    void OnTriggerEnter(Collider other)
    {
        if (!enemyS.isDead && !gameS.isKelar)
        {
            if (other.gameObject.tag == "Player" && enemyS.tipeEnemy == 1)
            {
                int ran = Random.Range(0, 10);
                // ran is 0 to 9, so each LevelKe step adds 20%: LevelKe 0 never chases, 1 needs
                // ran 8 or 9 (20%), and 2 gives 40%.
                if (ran > 9 - GlobalVarS.LevelKe * 2)
                {
                    enemyS.chaseHero();
                }
            }
        }
    }


}
