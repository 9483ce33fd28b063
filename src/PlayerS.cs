/*
 * Sits on a hero model two levels below PlayerContS and hands its Animator to PlayerContS at
 * Start. It also switches the root's child at index 4 on and off on request.
 */
using UnityEngine;

public class PlayerS : MonoBehaviour
{

    GameObject boxCol;

    PlayerContS playerContS;

    // Start is called before the first frame update
    void Start()
    {
        boxCol = transform.parent.parent.GetChild(4).gameObject;
        playerContS = transform.parent.parent.gameObject.GetComponent<PlayerContS>();

        playerContS.anim = GetComponent<Animator>();
    }

    public void ShowHitCol()
    {
        boxCol.SetActive(true);
    }

    public void HideHitCol()
    {
        boxCol.SetActive(false);
    }

}
