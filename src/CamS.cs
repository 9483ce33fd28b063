/*
 * Tweens the camera between poses kept in the parallel pos and rot arrays. Index 0 is the resting
 * pose set at Start, and index 1 is the play pose. Finishing the opening move sets
 * GameS.isStarGame, which unlocks play.
 */
using UnityEngine;
using DG.Tweening;

public class CamS : MonoBehaviour
{

    //---tween pos and rot
    [Header("Pos")]
    public Vector3[] pos;
    [Header("Rot")]
    public Vector3[] rot;

    [Space]
    GameS gameS;







    void Start()
    {
        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();
        setAwal();
    }


    //---Move awal
    public void MoveAwal()
    {
        transform.DOLocalMove(pos[1], 2f).SetDelay(1f);
        // Only the rotation tween carries the callback, so play unlocks about 3 s after the call:
        // 1 s of delay plus the 2 s tween.
        transform.DOLocalRotate(rot[1], 2f).SetDelay(1f).OnComplete(startGame);
    }

    public void Move(int ke)
    {
        transform.DOLocalMove(pos[ke], 1f);
        transform.DOLocalRotate(rot[ke], 1f);
    }


    public void MoveKelar()
    {
        transform.DOLocalMove(pos[0], 1f);
        transform.DOLocalRotate(rot[0], 1f);
        transform.DOLocalMoveZ(0, 1f).SetDelay(0.75f);
    }

    //---set awal
    public void setAwal()
    {
        transform.localPosition = pos[0];
        transform.localEulerAngles = rot[0];
    }


    void startGame()
    {
        gameS.isStarGame = true;
    }
}
