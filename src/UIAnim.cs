using UnityEngine;
using DG.Tweening;

public class UIAnim : MonoBehaviour
{
    public GameObject frame;

    //---panel muncul membesar, jalan juga saat pause (timeScale 0)
    public void PlayAnimIn()
    {
        frame.transform.localScale = new Vector3(0, 0, 0);
        frame.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    //---menu utama masuk dari samping
    public void PlayAnimIn2()
    {
        frame.transform.localPosition = new Vector3(-Screen.width, 0, 0);
        frame.transform.DOLocalMoveX(0, 0.5f).SetEase(Ease.OutBack).SetUpdate(true);
    }
}
