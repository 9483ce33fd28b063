/*
 * Credit panel whose back button asks the menu manager, found by its "MenuM" tag, to hide it.
 */
using UnityEngine;

public class CreditS : UIAnim
{
    MenuM menuM;

    void Start()
    {
        menuM = GameObject.FindGameObjectWithTag("MenuM").GetComponent<MenuM>();
    }

    public void klikBack()
    {
        menuM.hideCredit();
    }
}
