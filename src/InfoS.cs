/*
 * Message popup: showIsi puts the given text in the second child of the inherited frame, and back
 * hides the popup through the menu manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoS : UIAnim
{
    MenuM menuM;

    void Start()
    {
        menuM = GameObject.FindGameObjectWithTag("MenuM").GetComponent<MenuM>();
    }

    public void showIsi(string isi)
    {
        frame.transform.GetChild(1).GetComponent<Text>().text = isi;
    }

    public void clickBack()
    {
        menuM.hideInfo();
    }
}
