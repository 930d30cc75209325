/*
 * Static entry point for floating change tips. Show forwards to the single instance set in Awake,
 * which skips zero amounts and uses the gold sprite when none is given. It then brings its panel
 * to the front and spawns a new Model_JumpTip child to run the animation.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI界面跳动提示
/// </summary>
public class Panel_JumpTip : MonoBehaviour {

    private static Panel_JumpTip _instance;
    [SerializeField]
    private Sprite _gold;                                       //金币
    [SerializeField]
    private Model_JumpTip _jumpTip;                     //model层
    private void Awake()
    {
        _instance = this;
        gameObject.SetActive(false);
    }

    public static void Show(Sprite image,int changeNum)
    {
        // _instance is set only once this panel's Awake has run.
        _instance.Jump(image,changeNum);
    }

    /// <summary>
    /// 跳动提示
    /// </summary>
    /// <param name="image"></param>
    /// <param name="changeNum"></param>
    private void Jump(Sprite image,int changeNum)
    {
        if(changeNum == 0)              //数量为0时不显示
        {
            return;
        }
        Sprite _image = image;            //没有指定图片取_gold
        if (image == null)
        {
            _image = _gold;
        }

        gameObject.SetActive(true);       //显示整个面板
        transform.SetAsLastSibling();     //显示到最前面

        // Each call creates its own copy, so several tips can animate at the same time.
        Model_JumpTip _model_Jump = Instantiate(_jumpTip, transform);               //创建Model_JumpTip组件
        _model_Jump.Jump(_image,changeNum);

    }
}
