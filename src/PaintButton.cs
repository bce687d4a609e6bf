/*
 * One swatch in the paint row, showing the colour, a lock and a price for its Car.Paint.
 */
using UnityEngine;

public class PaintButton : MonoBehaviour {
    public UISprite colorSprite;

    public GameObject lockSprite;

    public UILabel priceLabel;

    public UISprite priceSprite;

    public int index;


    [HideInInspector]
    public Car.Paint paint;

    private void Start () {
	
	}


    private void Update () {
	
	}


    public void SetData(Car.Paint paint) {
	this.paint = paint;

	colorSprite.color = paint.color;

	// The lock and price label show only while the paint is locked; the price is set either way.
	lockSprite.SetActive(paint.IsLocked);
	priceLabel.gameObject.SetActive(paint.IsLocked);

	Utility.SetPrice(priceSprite, priceLabel, paint.Price);
    }


    public void OnClick() {
	SingeltonBase<SoundManager>.Instance.PlayButtonPressSound();
    }
}
