/*
 * Story-mode panel: it finds MenuM by tag at Start, shows a lock label on each stage past the
 * current level's progress, and starts a game for an unlocked stage.
 */
using UnityEngine;

public class StageS : UIAnim
{
    MenuM menuM;

    public GameObject contStage;

    void Start()
    {
        menuM = GameObject.FindGameObjectWithTag("MenuM").GetComponent<MenuM>();
    }

    public void cekStage()
    {
        for (int i = 0; i < contStage.transform.childCount; i++)
        {
            //---stage lewat stageKe level ini dikunci
            if (i > GlobalVarS.stageKe[GlobalVarS.LevelKeCurr])
            {
                // Example: with stageKe[LevelKeCurr] at 2, children 0 to 2 hide their lock and
                // children 3 to 8 show it.
                contStage.transform.GetChild(i).GetChild(1).gameObject.SetActive(true);
            }
            else
            {
                contStage.transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    public void klikStage(int ke)
    {
        SoundManager.instance.PlayAudioSFX("Click");
        //---stage terkunci tidak bisa dipilih
        if (ke <= GlobalVarS.stageKe[GlobalVarS.LevelKeCurr])
        {
            // The stage and its distance and kill limits are set before the scene switch, so the
            // game scene reads the new values.
            GlobalVarS.stageKeCurr = ke;
            GlobalVarS.setJarakMax();
            GlobalVarS.setKillMax();
            menuM.gotoGame();
        }
    }
}
