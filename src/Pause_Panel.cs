/*
 * Pause menu panel whose buttons resume play, restart the current scene, toggle sound through
 * SoundManager or open more games. On closing, Time.timeScale is set back to 1 only when the
 * "game" PlayerPrefs flag is 1, while replay always restores it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Pause_Panel : PanelCore
{
    public Image BackBtn;
    public Image ReplayBtn;
    public Image MusicBtn;
    public Image MoreBtn;


    protected override void OnAwake()
    {
        ActiveButton(BackBtn).click = ((my) => { OnClickBack(); });
        ActiveButton(ReplayBtn).click = ((my) => { OnClickReplay(); });
        ActiveButton(MusicBtn).click = ((my) => { OnClickMusic(); });
        ActiveButton(MoreBtn).click = ((my) => { OnClickMore(); });
    }

    protected override void OnClose()
    {
        if (PlayerPrefs.GetInt("game") == 1)
        {
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// 返回按钮
    /// </summary>
    void OnClickBack()
    {
        if (PlayerPrefs.GetInt("game") == 1)
        {
            Time.timeScale = 1;
        }
        ClosePanel();
    }

    void OnClickReplay()
    {
        ClosePanel();
        Time.timeScale = 1;
        // This assignment replaces any other CloseComplete handlers. ToNewStart reloads the active
        // scene and then removes itself.
        CloseComplete = ToNewStart;
    }

    void ToNewStart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        CloseComplete -= ToNewStart;
    }

    void OnClickMusic()
    {
        SoundManager.instance.Mute();
    }

    void OnClickMore()
    {
        AndroidManager.ShowMoreGamesAds();
    }

}
