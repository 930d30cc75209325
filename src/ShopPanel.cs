/*
 * Skin shop panel. Each GoodInfo in init holds one look, and the eight Buy images route to
 * OnClickBuy, which finds the GoodInfo above the clicked image. OnAwake loads each item's purchase
 * state from PlayerPrefs under its number and counts unbought items into LeftNumber. It also marks
 * as worn the item whose bird sprite matches the player's current sprite and records it in Last.
 * Clicking an owned item equips it, and clicking an unowned one spends GameController coins if
 * enough remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPanel : PanelCore
{
    public Image Buy0;
    public Image Buy1;
    public Image Buy2;
    public Image Buy3;
    public Image Buy4;
    public Image Buy5;
    public Image Buy6;
    public Image Buy7;
    public Image CloseBtn;

    /// <summary>
    /// 商品
    /// </summary>
    public GoodInfo[] init;

    /// <summary>
    /// 最新的商品
    /// </summary>
    public GoodInfo Last;

    /// <summary>
    /// 人物
    /// </summary>
    public GameObject player;

    /// <summary>
    /// 剩余的商品个数
    /// </summary>
    public Text LeftText;

    /// <summary>
    /// 剩余的商品个数
    /// </summary>
    private int leftnum;
    /// <summary>
    /// Setting this also refreshes LeftText, so the field and the label stay in step.
    /// </summary>
    public int LeftNumber
    {
        get { return leftnum; }
        set
        {
            leftnum = value;
            LeftText.text = leftnum.ToString();
        }
    }

    protected override void OnAwake()
    {
        foreach (var good in init)
        {
            good.Buy = PlayerPrefs.GetInt(good.number.ToString());
            if (!good.IsBuy)
            {
                // leftnum starts at 0, so after the loop it equals the number of unbought items;
                // for example, 8 goods with 3 bought gives 5.
                LeftNumber++;
            }
            if (player.GetComponent<SpriteRenderer>().sprite == good.transform.Find("Image/bird").GetComponent<Image>().sprite)
            {
                good.isWear = true;
                Last = good;
            }
            else
            {
                if (good.IsBuy && !good.isWear)
                {
                    good.isWear = false;
                }
            }

        }

        ActiveButton(Buy0).click = ((my) => { OnClickBuy(Buy0); });
        ActiveButton(Buy1).click = ((my) => { OnClickBuy(Buy1); });
        ActiveButton(Buy2).click = ((my) => { OnClickBuy(Buy2); });
        ActiveButton(Buy3).click = ((my) => { OnClickBuy(Buy3); });
        ActiveButton(Buy4).click = ((my) => { OnClickBuy(Buy4); });
        ActiveButton(Buy5).click = ((my) => { OnClickBuy(Buy5); });
        ActiveButton(Buy6).click = ((my) => { OnClickBuy(Buy6); });
        ActiveButton(Buy7).click = ((my) => { OnClickBuy(Buy7); });

        ActiveButton(CloseBtn).click = ((my) => { OnClickClose(); });

        LeftText.text = leftnum.ToString();
        // The panel hides itself once setup is done.
        gameObject.SetActive(false);
    }

    void OnClickClose()
    {
        ClosePanel();
        if (PlayerPrefs.GetInt("game") == 1)
        {
            Time.timeScale = 1;
        }
    }

    void OnClickBuy( Image img)
    {
        GoodInfo good = img.gameObject.GetComponentInParent<GoodInfo>();
        if (good.IsBuy)
        {
            // 已经购买 则 更改当前的穿戴的

            // 改变人物的精灵
            player.GetComponent<SpriteRenderer>().sprite = img.transform.parent.Find("Image/bird").GetComponent<Image>().sprite;
            // 改变之前的穿戴状态
            if (Last != null) Last.isWear = false;
            // Last tracks the single worn item, so clearing the previous one keeps only one item
            // marked as worn.
            Last = good;
            good.isWear = true;
            good.transform.Find("buy/Text").gameObject.SetActive(true);
            good.transform.Find("buy/Price").gameObject.SetActive(false);
            player.GetComponent<Player>().SwitchNumber(good.number);
            // The equipped item is saved under the wearing key.
            PlayerPrefs.SetInt("wearing", good.number);
            PlayerPrefs.Save();
        }
        else
        {
            // The price check comes before any change, so a failed purchase leaves coins, stock
            // count and saved state untouched.
            if(GameController.instance.Coin >= good.price)
            {
                // 先判断 做减法 再购买 再出提示
                GameController.instance.Coin -= good.price;
                good.IsBuy = true;
                LeftNumber--;
                // The value is saved under the same number key that OnAwake reads, so the purchase
                // survives restarts.
                PlayerPrefs.SetInt(good.number.ToString(), good.Buy);
                PlayerPrefs.Save();
                Panel_Tip.Tip("Get It !");
            }
            else
            {
                Panel_Tip.Tip("Not Enough Money!");
            }


        }
        // 判断是否购买过
        /// 如果购买过 
        ///1，更新模型
        ///2，装备更新
        /// 如果没有购买过
        ///1，检测Coin的数量
        ///2，检测后 做减法再购买  商品信息更新再参旁边显示 已购买
    }

}
