/*
 * At start, picks one sprite from BackGrounds at random and shows it on this object's UI Image.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeBack : MonoBehaviour {

    public Sprite[] BackGrounds;
    void Start () {

        int Num = Random.Range(0, BackGrounds.Length);
        GetComponent<Image>().sprite = BackGrounds[Num];

    }

}
