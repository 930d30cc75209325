/*
 * Sets up the start-menu panel. On wake it restores the sound state from PlayerPrefs, wires the
 * play, more-games and sound buttons, and counts the days the menu is opened on so it can show an
 * interstitial ad. OnAwake and OnClickSound keep sound in step across three places: the cached
 * AudioSource volumes, the Manager_Sound mute flag and the no object. The stored "volume" key is
 * inverted, so 0 means sound on and 1 means muted.
 */
using UnityEngine;
using UnityEngine.UI;

public class Open_Panel : PanelCore
{
    public Image PlayBtn;
    public Image MoreBtn;
    public Image SoundBtn;

    public StartMenu_ButtonFunctions startMenu;


    private bool isSound;
    public GameObject no;
    private AudioSource[] audios;

    // 日期记录
    private string firstTime;
    private int days;

    protected override void OnAwake()
    {
        // Needs a GameObject named SoundManager in the scene, and all of its AudioSources are
        // cached for toggling.
        audios = GameObject.Find("SoundManager").GetComponents<AudioSource>();

        // A missing key reads as 0, so a first launch starts with sound on.
        float volume = PlayerPrefs.GetFloat("volume");
        print("volume" + volume);
        foreach (var audio in audios)
        {
            if (volume == 0)
            {
                audio.volume = 1;
            }
            else
            {
                audio.volume = 0;
            }
        }
        if (volume == 0)
        {
            isSound = true;
            no.SetActive(false);

            Manager_Sound.GetInstance().mute = false;
        }
        else
        {
            isSound = false;
            no.SetActive(true);

            Manager_Sound.GetInstance().mute = true;
        }
        ActiveButton(PlayBtn).click = ((my) => { OnClickPlay(); });
        ActiveButton(MoreBtn).click = ((my) => { OnClickMore(); });
        ActiveButton(SoundBtn).click = ((my) => { OnClickSound(); });


        // 广告 记录
        firstTime = System.DateTime.Now.ToShortDateString();
        days = PlayerPrefs.GetInt("day");
        print("天数：" + days);

        // The first flag ensures the start date is seeded only once.
        if (PlayerPrefs.GetInt("first") == 0)
        {
            PlayerPrefs.SetString("date", firstTime);
            PlayerPrefs.SetInt("first", 1);
        }

        // 天数的判断
        print("时间间隔：" + (System.DateTime.Now.Date - System.Convert.ToDateTime(PlayerPrefs.GetString("date"))).Days);
        // This is the whole-day gap since the stored date. If the date was stored yesterday the
        // gap is 1, so days rises by one and the stored date moves to today, which counts each
        // calendar day at most once.
        if ((System.DateTime.Now.Date - System.Convert.ToDateTime(PlayerPrefs.GetString("date"))).Days >= 1)
        {
            days++;
            PlayerPrefs.SetString("date", firstTime);
            PlayerPrefs.SetInt("day", days);

            // The interstitial shows only on the launch where the counter reaches exactly 2.
            if (days == 2)
            {
                AndroidManager.ShowIntersAds();
            }
        }
        print(days);
    }

    public override void InitData()
    {
    }

    /// <summary>
    /// 开始游戏
    /// </summary>
    void OnClickPlay()
    {
        startMenu.Play();
    }

    /// <summary>
    /// 查看更多游戏
    /// </summary>
    void OnClickMore()
    {
        AndroidManager.ShowMoreGamesAds();
    }

    /// <summary>
    /// 关闭音效
    /// </summary>
    void OnClickSound()
    {
        isSound = !isSound;
        if (isSound)
        {
            foreach (var audio in audios)
            {
                audio.volume = 1;
            }
            PlayerPrefs.SetFloat("volume", 0);
            no.SetActive(false);

            Manager_Sound.GetInstance().mute = false;
        }
        else
        {
            foreach (var audio in audios)
            {
                audio.volume = 0;
            }
            PlayerPrefs.SetFloat("volume", 1);
            no.SetActive(true);

            Manager_Sound.GetInstance().mute = true;
        }

        PlayerPrefs.Save();
    }


}
