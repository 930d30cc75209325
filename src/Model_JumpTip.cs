/*
 * Animated pop-up that shows a sprite and a signed amount. Jump sets the image, text and colour,
 * resets position and scale, and pops the object from 0 to full size. It then fades both image and
 * number while moving up, and finally destroys itself. Each instance is used once, because the
 * last tween destroys its game object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 跳转显示Model
/// </summary>
public class Model_JumpTip : MonoBehaviour {

    [SerializeField]
    private Image _image;               //图片
    [SerializeField]
    private Text _num;                  //数量

    private void Awake()
    {
        gameObject.SetActive(false);                //关闭组件
    }
    public void Jump(Sprite image,int changeNum)
    {
       _image.sprite = image;
        // A plus sign is added only for positive values, since negatives already carry their
        // minus: 5 shows "+5" and -3 shows "-3".
        _num.text = ((changeNum>0)?"+":string.Empty)+changeNum;                      
       if(changeNum > 0)                            //数量大于0，增加显示，否则减少显示
        {
            _num.color = Color.yellow;
        }
        else
        {
            // Zero also lands here and shows a red "0".
            _num.color = Color.red;
        }
        RectTransform _rectTrans = transform as RectTransform;           //转换组件方法，可以强制转换
        _rectTrans.anchoredPosition = Vector2.zero;                          //初始位置
        gameObject.SetActive(true);                            //打开组件
        _rectTrans.SetAsLastSibling();                             //显示最前端
        _rectTrans.localScale = Vector3.zero;                       //localScale坐标初始为0

        _rectTrans.DOScale(1, 0.5f).SetEase(Ease.OutBack)//大小从0变到1
           .OnComplete(() =>
           {
               _image.DOFade(0, 1f);                                    //透明度变化为0
               _num.DOFade(0, 1f);

               //数值跳动
               _rectTrans.DOMoveY(2.5f, 1f)
                   .OnComplete(() =>
                   {
                       gameObject.SetActive(false);                        //移动完事，隐藏气泡的图片
                      DestroyObject(gameObject);
                   });
           });

    }
}
