/*
 * Shop entry for one good, holding its price, a bought flag and a worn flag. Each state is shown
 * on a child "buy" button that has "Text" and "Price" children. Setting Buy to 1, or assigning
 * IsBuy, marks the item bought, hides the price and shows sprites[1]. isWear swaps to sprites[0]
 * while the item is worn, and Update rewrites the label every frame to WEAR or WEARING.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodInfo : MonoBehaviour {

	public int price;
	private bool _isBuy;
	public int number;
	public int buy;
	public bool _isWear;
	public int Buy
	{
		get {
			return buy;
		}
		set {

			buy = value;
			if (value == 1) {

				IsBuy = true;
			}
		}
	}
	/// <summary>
	/// Index 0 is the worn look and index 1 the bought look, so the array needs at least two
	/// entries.
	/// </summary>
	public Sprite[] sprites;
	public bool IsBuy
	{
		get
		{
			return _isBuy;
		}
		set
		{
			_isBuy = value;
			// Whatever value is assigned, buy becomes 1 and the bought look is applied.
			buy = 1;
			transform.Find ("buy/Text").gameObject.SetActive (true);
			transform.Find("buy/Price").gameObject.SetActive(false);
			transform.Find ("buy").gameObject.GetComponent<Image>().sprite = sprites[1];

		}
	}
	public bool isWear
	{ 
		get
		{
			return _isWear;
		}
		set
		{
			_isWear = value;
			if (_isWear)
			{

				transform.Find ("buy/Text").gameObject.SetActive (true);
				transform.Find ("buy/Price").gameObject.SetActive (false);
				transform.Find ("buy").gameObject.GetComponent<Image> ().sprite = sprites [0];
			}
			else
			{
				transform.Find ("buy/Text").gameObject.SetActive (true);
				transform.Find ("buy/Price").gameObject.SetActive (false);
				transform.Find ("buy").gameObject.GetComponent<Image> ().sprite = sprites [1];
			}
		}
	}
	void Awake () {
		// The price text comes from the Inspector value. If buy was already 1, the item starts in
		// the bought state.
		transform.Find ("buy/Price").gameObject.GetComponent<Text>().text = price.ToString ();
		if (buy == 1)
		{
			IsBuy = true;
			transform.Find ("buy/Text").gameObject.SetActive (true);
			transform.Find("buy/Price").gameObject.SetActive(false);
		}
	}

	void Update () {
		if (IsBuy && !isWear)
		{
			transform.Find ("buy/Text").gameObject.GetComponent<Text> ().text = "WEAR";
		}
		if (isWear)
		{
			transform.Find ("buy/Text").GetComponent<Text> ().text = "WEARING";
		}	
	}
}
