/*
 * In-game panel that wires the pause, shop and add-coin buttons through ActiveButton. Pause and
 * shop freeze the game by setting time scale to 0, then activate their panel object and call its
 * Open. The add-coin handler has an empty body.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏界面面板
/// </summary>
public class Game_Panel : PanelCore {

	public Image PauseBtn;
	public Image ShopBtn;				
	public Image AddCoin;


	public GameObject PausePanel;		//暂停面板挂到按钮上;
	public GameObject ShopPanel;		//商店面板
	public GameController gameCon;

    protected override void OnAwake()
    {
	
		//添加方法至按钮的click方法
		ActiveButton (PauseBtn, null).click = my => {
			OnClickPause();	
		};

		ActiveButton (ShopBtn, null).click = my => {
			OnClickShop();	
		};

		ActiveButton (AddCoin, null).click = my => {
			OnClickAdd();	
		};
    }


    //暂停按钮方法
    void OnClickPause()
    {
        // The check only skips rewriting 0; either way, time is stopped when the panel opens.
        if (Time.timeScale != 0f)
        {
            Time.timeScale = 0f;//时间停止使游戏暂停
        }

        PausePanel.SetActive(true);			//显示暂停面板
		PausePanel.GetComponent<Pause_Panel>().Open(true, true);//设置暂停按钮的面板的显示方式
	}
    
    void OnClickShop()
    {
        if(Time.timeScale != 0f)
        {
            Time.timeScale = 0f;
        }
		ShopPanel.SetActive (true);
		// Time scale is left at 0 here, so the game stays frozen while the shop is open.
		ShopPanel.GetComponent<ShopPanel> ().Open(true, true);	//传入参数(true, true)
    }

    void OnClickAdd()
    {
		
    }
}
