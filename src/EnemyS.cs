/*
 * Drives one pooled enemy or obstacle: placement ahead of the camera on release, reaction to the
 * player's hit box and body, and return to the pool at the limit trigger. Only type 1 gets an
 * Animator and can be killed by the hit box. Any positive type kills the player on body contact. A
 * kill adds to the GameS kill and coin counters.
 */
using DG.Tweening;
using UnityEngine;

public class EnemyS : MonoBehaviour
{

    public GameObject shadowImg;

    public bool isDead;

    int monKe;
    GameObject contMon;

    GameS gameS;
    float posMin;
    float posMax;


    //---Tipe enemy : 1:normal, 2:spinner, 3:crossY, 4:wallFwSide, 5:DownTrap
    public int tipeEnemy;

    #region Awalize

    Animator anim;

    void Awake()
    {
        isDead = false;

        contMon = transform.GetChild(0).gameObject;
        if (tipeEnemy == 1)
        {
            // Only type 1 looks up an Animator; for other types anim stays null.
            anim = contMon.transform.GetChild(0).GetComponent<Animator>();
        }
        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();
    }

    //---set awal
    public void setAwal()
    {
        init();
        // Z is set 225 units past the camera's world z, while x and y keep their current values.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Camera.main.transform.position.z + 225);

        // Picks one of four rolls around Z (0, 90, 180 or 270 degrees), each with chance 1/4.
        int ran = Random.Range(0, 4);
        if (ran == 0)
        {
            transform.localEulerAngles = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
        }
        else if (ran == 1)
        {
            transform.localEulerAngles = new Vector3(transform.localPosition.x, transform.localPosition.y, 90);
        }
        else if (ran == 2)
        {
            transform.localEulerAngles = new Vector3(transform.localPosition.x, transform.localPosition.y, 180);
        }
        else
        {
            transform.localEulerAngles = new Vector3(transform.localPosition.x, transform.localPosition.y, 270);
        }
    }

    void init()
    {
        isDead = false;
        if (tipeEnemy == 1)
        {
            anim.SetTrigger("isIdle");
        }
    }

    #endregion

    #region Chase Hero



    public void chaseHero()
    {
        anim.SetTrigger("isRun");
        // Kills any running tween on this transform before the 1.5 s linear lunge of 25 units
        // toward smaller z.
        transform.DOKill();
        transform.DOLocalMoveZ(transform.localPosition.z - 25, 1.5f).SetEase(Ease.Linear);
    }

    #endregion

    //---normal enemy
    #region trigger

    void OnTriggerEnter(Collider other)
    {
        if (!isDead && !gameS.isKelar)
        {

            if (other.gameObject.tag == "PlayerHit" && tipeEnemy == 1)
            {
                //play sound die

                if (GlobalVarS.LevelHero > 1)
                {
                    SoundManager.instance.PlayAudioSFX("Attack_1");
                }
                else
                {
                    SoundManager.instance.PlayAudioSFX("Attack_0");
                }

                other.transform.parent.gameObject.GetComponent<PlayerContS>().playPartHit();
                other.transform.parent.gameObject.GetComponent<PlayerContS>().PlayPartCoin();
                other.transform.parent.gameObject.GetComponent<PlayerContS>().camShake();

                Dead();

            }
            else if (other.gameObject.tag == "Player" && tipeEnemy > 0)
            {
                other.gameObject.GetComponent<PlayerContS>().Dead();
            }

        }


        // Checked outside the dead and finished guard, so enemies still return to the pool after a
        // kill or after the run ends.
        if (other.gameObject.tag == "LimitTile")
        {
            transform.parent.GetComponent<EnemyManagerS>().hideEnemy(gameObject);
        }

    }

    void Dead()
    {

        isDead = true;

        //animasi mati
        if (tipeEnemy == 1)
        {
            anim.SetTrigger("isDie");
        }

        transform.DOKill();
        // Knocks the enemy back 5 units in z over 0.5 s.
        transform.DOLocalMoveZ(transform.localPosition.z + 5, 0.5f).SetEase(Ease.OutBack);

        // The coin reward uses integer Random.Range, whose upper bound is exclusive. LevelHero 1
        // with starCurr 2 gives 2 to 5. LevelHero 0 with starCurr 0 gives bounds 1 and 1, which
        // returns 1.
        gameS.killCurr++;

        //---get coin

        gameS.coinCurr += Random.Range(1 + GlobalVarS.LevelHero, (GlobalVarS.LevelHero + 1) * (GlobalVarS.starCurr + 1));




    }

    #endregion

}
