/*
 * Scrolls the texture of the renderer's shared material sideways over time and keeps the starting
 * vertical offset. It puts the saved offset back when the component is disabled.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour {
	public float scrollSpeed;
	Vector2 savedOffset; //保留背景的初识位置
	Renderer renderer;  //这里是背景，不是别人，

  void Awake() {
		renderer = GetComponent<Renderer>();
	}

	void Start() {
		savedOffset = renderer.sharedMaterial.GetTextureOffset("_MainTex");
	}

	void Update() {
		// Mathf.Repeat wraps the value into [0,1). With scrollSpeed 0.1, at 12.5 seconds x is
		// 0.25.
		float x = Mathf.Repeat(Time.time * scrollSpeed, 1);
		Vector2 offset = new Vector2(x, savedOffset.y);
		renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
	}

	void OnDisable() {
		renderer.sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
	}
}
