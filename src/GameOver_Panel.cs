/*
 * Game-over panel. On awake it shows the current score from GameController and the stored best
 * score, and it wires the replay and store buttons. Replay closes the panel, sets time scale back
 * to 1 and reloads the active scene once the close finishes. The store button plays a video ad,
 * and the ad's callback grants coins.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver_Panel : PanelCore{

	public Image ReplayBtn;            //重播按钮

    public Image StoreBtn;                   //添加商店按钮跳转
    public Sprite huiStore;

    public Text BestScore;                  //最佳分数

    public Text CurrentScore;           //当前得分

    System.Action<bool> act;

    bool CanClick = true;
    protected override void OnAwake()
    {
        CurrentScore.text = GameController.instance.score.ToString();
        BestScore.text = PlayerPrefs.GetInt("BestScore").ToString();
        ActiveButton(ReplayBtn, null).click = my =>
        {
            OnClickReplay();
        };

        ActiveButton(StoreBtn, null).click = my =>
        {
            OnClickStore();
        };

    }

    void OnClickReplay()
    {
        ClosePanel();
        Time.timeScale = 1;
        // Assigning with = replaces any handler already on CloseComplete, so the reload is the
        // only close action.
        CloseComplete = ToNewStart;             //重播方法ToNewStart赋值给闭合完成的方法

    }
    void ToNewStart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);             //当前场景：重新加载一遍场景
        // Removing the handler keeps a later close from reloading the scene again.
        CloseComplete -= ToNewStart;               //每次重播ToNewStart方法都要清除
    }


    void OnClickStore()
    {

        if (CanClick)
        {
            // The bool passed to the callback is not checked. With a score of 15, Coin grows by 15
            // and the game-over text reads 15+15.
            AndroidManager.ShowVideoAds(bo =>                  //方法带参，广告回调
            {
                GameController.instance.Coin += GameController.instance.score;           //添加金币数量

                GameController.instance.gameoverScoreText.text = GameController.instance.score + "+" + GameController.instance.score;                   //最后一次分数值

                StoreBtn.sprite = huiStore;                                              //把商店按钮变为灰色

                CanClick = false;                                                                  //只能显示所有视频一次。
            });

        }

    }
    void AddMoney()
    {
    }

}
