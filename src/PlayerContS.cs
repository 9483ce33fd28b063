/*
 * Controls the hero: keyboard and swipe input trigger an attack or a sideways jump and turn, and
 * isMove blocks new input until the move ends. Death sets GameS.isKelar, plays effects and, 1 s
 * later, opens either the continue panel or the result panel. Continue is offered once per
 * instance and only when a rewarded video is ready. PlayAgain undoes the death knockback after a
 * continue. The Animator and trail are assigned by the child scripts PlayerS and TrailS.
 */
using UnityEngine;
using DG.Tweening;
using AppAdvisory.Ads;

public class PlayerContS : MonoBehaviour
{


    //---class
    GameS gameS;

    //---player partikel
    [Header("partikel")]
    public ParticleSystem partikelHit;
    public ParticleSystem partikelDie;
    public ParticleSystem partikelCoin;
    public ParticleSystem partikelJump;

    //---trail hit
    [Header("TrailHit")]
    public TrailRenderer trailHit;

    [Header("anim")]
    public Animator anim;

    /// <summary>
    /// Start and latest positions of the current touch, in screen pixels.
    /// </summary>
    Vector2 posTcAwal;
    Vector2 posTcAkhir;

    Vector3 posCharAwal;

    /// <summary>
    /// True while an attack, jump or death is in progress; Update takes no input while it is set.
    /// </summary>
    bool isMove;

    public bool isDead;
    /// <summary>
    /// Set on the first continue offer, so later deaths go straight to the result.
    /// </summary>
    bool isUseContinue;


    void Start()
    {
        isMove = false;
        isDead = false;

        //---save posisi awal hero
        posCharAwal = transform.position;

        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();

        //---init partikel coin berdasarkan level hero
        var emission = partikelCoin.emission;
        // One burst at time 0 whose count grows with hero level; LevelHero 2 gives 25 particles.
        emission.SetBursts(new ParticleSystem.Burst[] { new ParticleSystem.Burst(0, (short)(GlobalVarS.LevelHero * 10 + 5)) });

        showHeroObj();
    }

    void showHeroObj()
    {
        // Activates only the model whose index under the first child equals LevelHero, out of 5.
        for (int i = 0; i < 5; i++)
        {
            if (GlobalVarS.LevelHero == i)
            {
                transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }
    }


    #region Control

    void Update()
    {
        if (!isMove && gameS.isStarGame && !gameS.isKelar)
        {
            ControlKey();
            ControlSwipe();
        }

    }

    void ControlKey()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            DoJumpSide(0);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            DoJumpSide(1);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            DoAttack();
        }

    }


    void ControlSwipe()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                posTcAwal = touch.position;
                posTcAkhir = touch.position;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                posTcAkhir = touch.position;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                // The threshold is 10% of screen width in integer math, e.g. 108 px on a 1080 px
                // screen; shorter swipes and taps count as attacks.
                if (posTcAkhir.x - posTcAwal.x < -(Screen.width * 10 / 100))
                {
                    DoJumpSide(0);
                }
                else if (posTcAkhir.x - posTcAwal.x > (Screen.width * 10 / 100))
                {
                    DoJumpSide(1);
                }
                else
                {
                    DoAttack();
                }

            }
        }
    }

    #endregion

    #region anim movement

    void DoAttack()
    {
        //play sound

        SoundManager.instance.PlayAudioSFX("Woosh");

        isMove = true;
        trailHit.time = 0.25f;
        anim.SetTrigger("isAttack");
        // The attack locks input for 0.5 s, after which KelarAnim clears isMove and hides the
        // trail.
        Invoke("KelarAnim", 0.5f);
    }

    void DoJumpSide(int ke)
    {
        //play sound jump
        SoundManager.instance.PlayAudioSFX("Jump");

        isMove = true;
        GameObject charCont = transform.GetChild(0).gameObject;
        // Hops up 1 unit and back in two 0.25 s yoyo loops, matching the 0.5 s turn.
        charCont.transform.DOLocalMoveY(charCont.transform.localPosition.y + 1f, 0.25f)
                .SetLoops(2, LoopType.Yoyo)
                .SetEase(Ease.OutBack);


        if (ke == 0)
        {
            // Left adds a positive Z rotation and right a negative one, in world axes; the end of
            // the turn releases isMove.
            gameObject.transform.DOLocalRotate(new Vector3(transform.rotation.x, transform.rotation.y, Mathf.Round(transform.rotation.y + 90f)), 0.5f, RotateMode.WorldAxisAdd).OnComplete(KelarAnim);
        }
        else
        {
            gameObject.transform.DOLocalRotate(new Vector3(transform.rotation.x, transform.rotation.y, Mathf.Round(transform.rotation.y - 90f)), 0.5f, RotateMode.WorldAxisAdd).OnComplete(KelarAnim);
        }

        partikelJump.time = 0;
        partikelJump.Play();



    }

    void KelarAnim()
    {
        isMove = false;
        trailHit.time = 0;
    }
    #endregion

    #region trigger

    //---dead 
    public void Dead()
    {
        SoundManager.instance.PlayAudioSFX("Hit");

        GlobalVarS.totalDie++;
        GlobalVarS.saveVar("totalDie");

        isDead = true;
        // isKelar halts GameS.Update, input here and enemy contact, and isMove stays set so no
        // move starts during death.
        gameS.isKelar = true;
        isMove = true;

        anim.SetTrigger("isDie");
        // A 5-unit knockback in z, which PlayAgain reverses with +5.
        transform.DOLocalMoveZ(transform.localPosition.z - 5, 0.5f).SetEase(Ease.OutBack);

        camShake();

        partikelDie.time = 0;
        partikelDie.Play();


        cekAds();

    }

    public void camShake()
    {
        // Shakes the main camera for 0.5 s with strength 1, vibrato 10 and randomness 90, fading
        // out.
        Camera.main.transform.DOShakePosition(0.5f, 1.0f, 10, 90f, false, true);
    }

    //---partikel hit
    public void playPartHit()
    {
        partikelHit.time = 0;
        partikelHit.Play();
    }

    #endregion

    #region Continue
    //---play again
    public void PlayAgain()
    {
        // The state name is built from the level, e.g. LevelHero 2 plays Hero2Anim_Run.
        anim.Play("Hero" + GlobalVarS.LevelHero + "Anim_Run");

        isDead = false;
        isMove = false;
        transform.DOLocalMoveZ(transform.localPosition.z + 5, 0.5f).SetEase(Ease.OutBack);
    }
    #endregion

    #region  cekads

    //---cek done ads, if done go to continue ads, if not goto result
    void cekAds()
    {
        // Both branches wait 1 s so the death effects play before a panel opens.
        if (!isUseContinue)
        {
            Debug.Log("is rvr: " + AdsManager.instance.IsReadyRewardedVideo());

            if (AdsManager.instance.IsReadyRewardedVideo())
            {
                isUseContinue = true;
                Invoke("showContinue", 1f);
            }
            else
            {
                Invoke("showResult", 1f);
            }
        }
        else
        {
            Invoke("showResult", 1f);
        }
    }

    void showContinue()
    {
        gameS.showContinue();
    }

    void showResult()
    {
        gameS.showResult();
    }

    #endregion


    #region system

    //---init awal hero
    public void initAwal()
    {
        isMove = false;
        isDead = false;
        transform.position = posCharAwal;

        anim.Play("Hero" + GlobalVarS.LevelHero + "Anim_Run");

    }

    //---plat partikel coin
    public void PlayPartCoin()
    {
        partikelCoin.time = 0;
        partikelCoin.Play();
    }

    #endregion





}
