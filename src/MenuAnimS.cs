/*
 * Loops a decorative menu animation with DOTween: the first child moves forward and back along
 * local Z, each leg taking four seconds after a two-second delay. Before each leg the code
 * randomly picks the hero's rotation and whether one of two enemy variants appears. startAnim and
 * balik start each other from their completion callbacks, so the loop repeats for as long as the
 * tweens run.
 */
using UnityEngine;
using DG.Tweening;

public class MenuAnimS : MonoBehaviour
{
    GameObject hero;
    GameObject enemy;

    float jarak = 7;

    void Start()
    {
        hero = transform.GetChild(0).gameObject;
        // The enemy is the hero's second child, so it travels with the hero, and GetChild(1) in
        // the swap below refers to it.
        enemy = transform.GetChild(0).GetChild(1).gameObject;

        startAnim();
    }

    void startAnim()
    {
        ranEnemy();
        randRotZ(0);
        hero.transform.DOLocalMoveZ(jarak, 4).SetDelay(2).OnComplete(balik);
    }

    void balik()
    {
        ranEnemy();
        randRotZ(1);
        hero.transform.DOLocalMoveZ(-jarak, 4).SetDelay(2).OnComplete(startAnim);
    }

    void randRotZ(int arah)
    {
        // Integer Random.Range excludes the upper bound, so ranKe is 0-4 and the first pose is
        // picked for 3 or 4, a 2-in-5 chance.
        int ranKe = Random.Range(0, 5);

        if (arah == 0)
        {
            if (ranKe > 2)
            {
                hero.transform.localEulerAngles = new Vector3(0, 0, 270);
            }
            else
            {
                hero.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (ranKe > 2)
            {
                hero.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                hero.transform.localEulerAngles = new Vector3(0, 180, 90);
            }
        }
    }

    void ranEnemy()
    {
        int ranVal = Random.Range(0, 5);

        int ranKe = Random.Range(0, 2);

        // Same 2-in-5 odds: values 3 or 4 hide the enemy for this leg.
        if (ranVal > 2)
        {
            enemy.SetActive(false);
        }
        else 
        {
            enemy.SetActive(true);

            for (int i = 0; i < 2; i++)
            {
                if (i == ranKe)
                {
                    enemy.transform.GetChild(i).gameObject.SetActive(true);
                    enemy.transform.GetChild(i).gameObject.GetComponent<Animator>().SetTrigger("isRun");

                    ranTukerPosHeroEnemy();
                }
                else
                {
                    enemy.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }


    void ranTukerPosHeroEnemy()
    {
        int ranTuker = Random.Range(0, 5);
        float posZ = 0;
        if (ranTuker > 2)
        {
            posZ = hero.transform.GetChild(0).localPosition.z;

            // Swaps the Z positions of the hero's first child and the enemy, keeping each one's X
            // and Y.
            hero.transform.GetChild(0).localPosition = new Vector3(hero.transform.GetChild(0).localPosition.x, 
                hero.transform.GetChild(0).localPosition.y, hero.transform.GetChild(1).localPosition.z);
            hero.transform.GetChild(1).localPosition = new Vector3(hero.transform.GetChild(1).localPosition.x,
                hero.transform.GetChild(1).localPosition.y, posZ);
        }
    }
}
