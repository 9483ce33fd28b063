/*
 * Pause panel buttons that pass control to the GameS found under the "GM" tag. Home swaps the game
 * track for menu music and sets sceneKe so the menu opens past the title. Restart first resets
 * both game tracks to half volume, and resume continues the run.
 */
using UnityEngine;

public class PauseS : UIAnim
{
    GameS gameS;

    void Start()
    {
        gameS = GameObject.FindGameObjectWithTag("GM").GetComponent<GameS>();
    }

    public void klikHome()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        SoundManager.instance.PlayAudioSFX("BGM_MENU");

        if (GlobalVarS.gameMode == 0)
        {
            SoundManager.instance.StopAudioSFX("BGM_0");
        }
        else
        {
            SoundManager.instance.StopAudioSFX("BGM_1");
        }

        GlobalVarS.sceneKe = 1;
        gameS.gotoHome();
    }

    public void klikRestart()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        SoundManager.instance.SetVolAudioSFX("BGM_0", 0.5f);
        SoundManager.instance.SetVolAudioSFX("BGM_1", 0.5f);
        gameS.restartGame();
    }

    public void klikResume()
    {
        SoundManager.instance.PlayAudioSFX("Click");
        gameS.resumeGame();
    }
}
