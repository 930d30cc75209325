/*
 * Player bird. On awake it loads the worn skin from the shop list, takes its ID from the sprite
 * name, sets its stats, and freezes time until the first tap outside the UI. Each frame it moves
 * along direction and flips up or down on taps and on rope contact. Obstacle hits use up
 * DeadNumber, with the shield fading on each hit and the last hit ending the game. Coins and boxes
 * add score and spawn floating text.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class Player : MonoBehaviour {

	[HideInInspector]
	public bool facingUp = true;
	public float speed;
	public AudioClip deadSound;
	public AudioClip coinSound;
	public AudioClip ChangeSound;
    public Text text;//初始界面的text变化
	Vector3 direction;
	bool isDead;
	public GameObject explosion;
    /// <summary>
    /// -1 is the mouse pointer id for IsPointerOverGameObject; on mobile, touch 0 is checked
    /// instead.
    /// </summary>
    int fingerId = -1;
	public int coinNumber = 1;
	public int DeadNumber = 1;
	public int BirdID;
	GameObject shield;

	public GameObject coinText;

	public GameObject StoreBtn;

	public ShopPanel shop;


	void Awake() {
		if(Application.isMobilePlatform) {
			fingerId = 0;
		}
		shield = transform.Find("shield").gameObject;
	
		// Reset to 0 each time the scene loads; Update sets it to 1 on the first tap away from the
		// UI.
		PlayerPrefs.SetInt("game", 0);//防止触碰到ＵＩ按钮使游戏开始的策划


		direction = Vector3.up;//设置初识方向

		// "wearing" reads as 0 when it was never saved, which picks shop.init[0].
		GetComponent<SpriteRenderer>().sprite = shop.init[PlayerPrefs.GetInt("wearing")].transform.Find("Image/bird").GetComponent<Image>().sprite;//选择好小鸟
		Time.timeScale = 0;
		// The sprite name must be a plain integer such as "4", or int.Parse throws.
		BirdID = int.Parse(GetComponent<SpriteRenderer>().sprite.name);
		// shield is looked up before this call because SwitchNumber toggles it.
		SwitchNumber(BirdID);
	}

	/// <summary>
	/// Unknown IDs leave the stats unchanged. Cases 6 and 7 are 1.1 and 1.25 times the others' 12,
	/// so 13.2 and 15 whatever was worn before.
	/// </summary>
	public void SwitchNumber(int num) {//切换不同的小鸟的
		switch(num) {
		case 0:
			shield.SetActive (false);
			DeadNumber = 1;
			coinNumber = 1;
			speed = 12;
			break;
		case 1:
			shield.SetActive (true);
			DeadNumber = 2;
			coinNumber = 1;
			speed = 12;
			break;
		case 2:
			shield.SetActive (true);
			DeadNumber = 3;
			coinNumber = 1;
			speed = 12;
			break;
		case 3:
			shield.SetActive (false);
			DeadNumber = 1;
			coinNumber = 1;
			speed = 12 ;
			break;
		case 4:
			coinNumber = 2;
			shield.SetActive (false);
			DeadNumber = 1;
			speed = 12;
			break;
		case 5:
			coinNumber = 3;
			shield.SetActive (false);
			DeadNumber = 1;
			speed = 12;
			break;
		case 6:
			speed = 12 * 1.1f;
			shield.SetActive (false);
			DeadNumber = 1;
			coinNumber = 1;
			break;
		case 7:
			speed = 12 * 1.25f;
			shield.SetActive (false);
			DeadNumber = 1;
			coinNumber = 1;
			break;
			
		}
	}


	void Update() {
		// Taps are ignored while time scale is 0, so the first tap only starts the game and does
		// not turn the bird.
		if (Input.GetMouseButtonDown(0) && !isDead && Time.timeScale != 0) {//检测时间不等于0，而且按了鼠标
			
			
		if(UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(fingerId))
			return;//检测是否触碰到Hui
			ChangeDirection();
		}

		// This runs even while paused. A tap off the UI hides the store button. The first such tap
		// also unfreezes time and destroys the start text, so later taps skip the time-scale
		// reset.
		if (Input.GetMouseButtonDown (0)) {
			if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject (fingerId)) {
				Debug.Log ("当前触摸在UI上");
				if (PlayerPrefs.GetInt ("game")== 0) {
					PlayerPrefs.SetInt ("game", 0);      //防止触碰到ＵＩ按钮使游戏开始
				}
			} else {
				StoreBtn.SetActive (false);        //chu购物车
				PlayerPrefs.SetInt ("game", 1);    //当不是触碰到ＵＩ控件的时候，才能开始
				if (text != null) {
				
					Time.timeScale = 1.0f;
					Destroy (text);//第一次触碰ＵＩ桌面的

				}

			}
		}


		transform.Translate (direction * speed*Time.deltaTime);//控制物体移动
   }

	void ChangeDirection() {  //完整的上下运动
		if(direction == Vector3.down) {
			direction = Vector3.up;
		}
		else {
			direction = Vector3.down;
		}
		Flip();
		SoundManager.instance.PlaySingle(ChangeSound);

	}

	void Flip() {
		facingUp = !facingUp;//取不等于
		Vector3 scale = transform.localScale;
		scale.y *= -1;
		transform.localScale = scale;
	}
    //碰撞回调
	void OnCollisionStay2D(Collision2D coll) {//碰到时不间断执行的回调
		// The y comparison holds only when the rope lies in the direction of travel: above while
		// moving up, or below while moving down.
		if (coll.transform.tag == "Rope" && (coll.transform.position.y > transform.position.y) == (direction == Vector3.up)) {
			ChangeDirection();// Only while heading into the rope, so more stays in a frame turn it once
		}
		
		
	}


	void OnCollisionEnter2D(Collision2D coll) {//这个方法时一开始碰到的时候执行
		if(coll.transform.tag == "Obstacle" && !isDead) {
			Color colo=shield.GetComponent<SpriteRenderer>().color;//获取color颜色
              
			// Making the body kinematic and zeroing its velocity cancels the knock-back from the
			// hit; PlayAngin undoes this two seconds later.
			gameObject.GetComponent<Rigidbody2D>().isKinematic = true;//isKinematic 单词是不动的意思,速度为0：挡板的性质，你碰到之后，速度会归零
			gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			// For example, bird 2 starts with DeadNumber 3. The first hit leaves 2 and lowers the
			// shield alpha by 0.25, the second leaves 1 and hides the shield, and the third ends
			// the game.
			DeadNumber--;

			if (DeadNumber == 0) {

				isDead = true;
				// The coroutine's 0.04 s wait runs on scaled time, so at 0.03 it lasts about 1.3
				// real seconds.
				Time.timeScale = 0.03f;
				colo.a = 0f;
				GetComponent<SpriteRenderer>().color = colo;
				SoundManager.instance.PlaySingle(deadSound);
				StartCoroutine(GameOver());
			
			}
			else {

				if (DeadNumber == 1) {
					colo.a = 0f;
					shield.GetComponent<SpriteRenderer>().color = colo;
				}
				else {
				
					colo.a -= 0.25f;
					shield.GetComponent<SpriteRenderer>().color = colo;

				}

               //闪动四次。
				GetComponent<SpriteRenderer>().DOFade(0, 0.5f).SetLoops(4);
				GetComponent<SpriteRenderer>().DOFade(1, 0.5f).SetDelay(1.5f);//淡入淡出效果
				// The obstacle is removed only after a survived hit; the fatal one leaves it in
				// place.
				coll.gameObject.GetComponent<Obstacle>().DeadBird(); //现在碰到obstacle物体的时候、obstacle消失，（鸟死了）


				// Invoke runs on scaled time, so the 2 s wait stretches while time scale is low
				// and pauses at 0.
				Invoke("PlayAngin", 2F);//延时重新开始

			}
		}
	
	}


	void PlayAngin() {
		gameObject.GetComponent<Rigidbody2D>().isKinematic = false;//静止的东西看来回会被你撞得跑起来
	}

	IEnumerator GameOver() {
		Instantiate(explosion, transform.position, Quaternion.identity);//transform.position坐标,实现鸟碰后后的闪东西效果
		yield return new WaitForSeconds(0.04f);//等在Instantiate函数执行完毕
		GameController.instance.GameOver();//最后调用GameOver
	}



    void OnTriggerEnter2D(Collider2D coll) {
    
    	if(coll.transform.tag == "Coin"  && !isDead) {
          	GameObject cloneText = Instantiate(coinText, coll.transform.position + new Vector3(0.8f, 0.5f, 0f), Quaternion.identity);
			// coinNumber is the per-coin value from SwitchNumber: 1 normally, 2 for bird 4 and 3
			// for bird 5.
			cloneText.GetComponent<TextMesh>().text = "+" + coinNumber;
            cloneText.transform.localScale =Vector3.zero;
			cloneText.transform.DOScale(0.2f, 0.5f);
            cloneText.transform.DOScale(0, 0.5f).SetDelay(0.5f);

            Destroy(cloneText, 1.5f);
             
			Destroy(coll.gameObject);
			SoundManager.instance.PlaySingle(coinSound);
            //添加分数底层逻辑
			GameController.instance.addScore(coinNumber);
			// Each collected coin triggers the next one, which CoinSpawner places on the opposite
			// side.
			CoinSpawner.instance.SpawnCoin();

		}

        if (coll.transform.tag == "Box" && !isDead)
        {
			int index = 1;

			if(index == 1)
			{
				GameObject cloneText = Instantiate(coinText, coll.transform.position + new Vector3(0.8f, 0.5f, 0f), Quaternion.identity);
				// Boxes are worth a fixed 3, whatever coinNumber is.
				cloneText.GetComponent<TextMesh>().text = "+" + 3;

                   cloneText.transform.localScale = Vector3.zero;
				cloneText.transform.DOScale(0.2f, 0.5f);
                 cloneText.transform.DOScale(0, 0.5f).SetDelay(0.5f);

                   Destroy(cloneText, 1.5f);


                  Destroy(coll.gameObject);

				SoundManager.instance.PlaySingle(coinSound);
				GameController.instance.addScore(3);
			}
			else
			{
				Destroy(coll.gameObject);
				print("Nothing");
			}

        }
    }
}
