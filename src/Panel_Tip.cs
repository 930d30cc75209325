/*
 * Single message banner. Tip sets the text, activates the object and runs Show, which pops the
 * banner in, waits, slides it up and hides it. Only one tween chain is tracked at a time, so a new
 * tip kills the running one and restarts from scale 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示条
/// </summary>
public class Panel_Tip : MonoBehaviour {
    [SerializeField]
    private Text _tip;
    private RectTransform trans;
    private Tweener _tweener;
    private static Panel_Tip instance;
    private void Awake()
    {
        _tip.text = string.Empty;
        instance = this;
        trans = transform as RectTransform;
        gameObject.SetActive(false);              //开始的时候不显示提示条
    }
    //显示提示条
    //1.如果正在运行，先杀死再运行
    //2.运行之前先局部比例归0，使用DoScale动态改变RectTrans.scale 让局部比例从0->1,会放光效果
    //3.最后缓动上去
    private void Show()
    {
        if (_tweener != null)                                 
        {
           // Killing the tween also drops its OnComplete chain, so the earlier tip's hide step
           // never runs.
           _tweener.Kill();                                       //强制杀死提示条动画
        }

        trans.localScale = Vector3.zero;                 //组件局部为0
        trans.anchoredPosition = Vector2.zero;              //组件初始位置
        trans.SetAsLastSibling();                            //显示组件最前
        _tweener = trans.DOScale(1, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>                        //显示从0到1的过程持续时间为0.3，放大效果
        {
            _tweener = trans.DOMoveY(2.5f, 0.5f).SetEase(Ease.InBack).SetDelay(0.5f).OnComplete(() =>  //延迟0.5s后上移，持续时间0.5s
            {
                _tweener = null;
                trans.gameObject.SetActive(false);                  //隐藏提示条
            }).SetUpdate(true);                                     //不受时间缩放影响
        }).SetUpdate(true);
     }

    public static void Tip(string desc)
    {
        instance._tip.text = desc;
        instance.gameObject.SetActive(true);                    //将组件打开
        instance.Show();                                                    //调用Show方法打开组件
    }
}
