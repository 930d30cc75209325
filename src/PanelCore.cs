using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 面板基类：按钮点击、打开和关闭动画
/// </summary>
public class PanelCore : MonoBehaviour {

	protected System.Action CloseComplete;		//关闭完成后调用

	void Awake() {
		OnAwake();
	}

	protected virtual void OnAwake() {
	}

	public virtual void InitData() {
	}

	protected virtual void OnClose() {
	}

	/// <summary>
	/// The sound, when given, plays before each click.
	/// </summary>
	protected ClickListener ActiveButton(Image image, AudioClip sound = null) {
		ClickListener listener = image.gameObject.AddComponent<ClickListener>();
		listener.sound = sound;
		return listener;
	}

	/// <summary>
	/// Panels open while the game is paused, so the tweens run on unscaled time.
	/// </summary>
	public void Open(bool show, bool tween) {
		gameObject.SetActive(show);
		InitData();
		if (tween) {
			transform.localScale = Vector3.zero;
			transform.DOScale(1, 0.3f).SetUpdate(true);
		}
	}

	protected void ClosePanel() {
		transform.DOScale(0, 0.3f).SetUpdate(true).OnComplete(() => {
			gameObject.SetActive(false);
			transform.localScale = Vector3.one;
			OnClose();
			if (CloseComplete != null) {
				CloseComplete();
			}
		});
	}
}

/// <summary>
/// 按钮点击监听
/// </summary>
public class ClickListener : MonoBehaviour, IPointerClickHandler {
	public System.Action<GameObject> click;
	public AudioClip sound;

	public void OnPointerClick(PointerEventData eventData) {
		if (sound != null) {
			SoundManager.instance.PlaySingle(sound);
		}
		if (click != null) {
			click(gameObject);
		}
	}
}
