/*
 * Sets the bend of a sibling CurvedWorld_Controller to random values, X in [-6, 4] and Y in [-5,
 * 5], either at once (AwalCurve) or tweened from the current bend over 1.5 s (AnimCurve).
 */
using UnityEngine;
using DG.Tweening;
using VacuumShaders.CurvedWorld;

public class CurveWorldS : MonoBehaviour
{

    CurvedWorld_Controller cwc;
    void Start()
    {
        cwc = GetComponent<CurvedWorld_Controller>();
    }

    public void AwalCurve()
    {
        float posHo = Random.Range(-6f, 4f);
        float posVe = Random.Range(-5f, 5f);

        cwc._V_CW_Bend_X = posHo;
        cwc._V_CW_Bend_Y = posVe;

    }

    public void AnimCurve()
    {
        float posHo = Random.Range(-6f, 4f);
        float posVe = Random.Range(-5f, 5f);
    
        DOTween.To(() => cwc._V_CW_Bend_X, x => cwc._V_CW_Bend_X = x, posHo, 1.5f);
        DOTween.To(() => cwc._V_CW_Bend_Y, y => cwc._V_CW_Bend_Y = y, posVe, 1.5f);
    }
}
