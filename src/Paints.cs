/*
 * Builds a scrolling row of PaintButtons for one car and treats the centred button as the
 * selection. Centring an unlocked paint makes it the car's current paint and saves the car. A
 * locked paint shows BuyBtn instead, and BuyPaint buys the selected index through the car.
 */
using System.Collections.Generic;
using UnityEngine;

public class Paints : MonoBehaviour {
    public GameObject PaintButtonObj;

    public Transform ParentPanel;

    public GameObject BuyBtn;


    List<GameObject> colors = new List<GameObject>();


    private Car currenctCar;

    [HideInInspector]
    public int selectedPaint;

    [HideInInspector]
    public bool IsPaintLoading = true;


    private void Start () {
	ParentPanel.GetComponent<UICenterOnChild>().onCenter = onCenter;
    }


    private void Update () {
	
    }


    public void SetData(Car car) {
	// The predicate destroys each old button; Clear then empties the list whatever the predicate
	// returned.
	colors.RemoveAll(o => {Destroy(o); return (o == null);});
	colors.Clear();

	currenctCar = car;

	for (int i = 0; i < car.Paints.Length; i++) {
	    GameObject obj = (GameObject)Instantiate(PaintButtonObj, new Vector3(0.0f, 0.0f, 0.0f), this.transform.rotation);
	    obj.SetActive(true);
	    colors.Add(obj);

	    obj.transform.parent = ParentPanel;
	    obj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

	    obj.GetComponent<PaintButton>().SetData(car.Paints[i]);
	    obj.GetComponent<PaintButton>().index = i;
	}

	ParentPanel.gameObject.GetComponent<UIGrid>().Reposition();

	// The first onCenter after this leaves the car's colour alone. SetCurrentPaintCenter runs half
	// a second later and needs CurrentPaint below Paints.Length.
	IsPaintLoading = true;
	Invoke("SetCurrentPaintCenter", 0.5f);
	ParentPanel.transform.localPosition = new Vector3(0.0f, 42.0f, 0.0f);
    }


    private void SetCurrentPaintCenter()
    {
    ParentPanel.gameObject.GetComponent<UICenterOnChild>().CenterOn(colors[currenctCar.CurrentPaint].transform);
    }
  
    public void onCenter(GameObject obj) {
	PaintButton p = obj.GetComponent<PaintButton>();

	// A visible lock sprite marks a locked paint; its index is still stored so BuyPaint knows
	// which paint to buy.
	BuyBtn.SetActive(p.lockSprite.activeSelf);

	selectedPaint = p.index;
	
	if (!p.lockSprite.activeSelf) {currenctCar.CurrentPaint = p.index; currenctCar.Save();}

	if (!IsPaintLoading) {
	    currenctCar.ApplyPaint(p.colorSprite.color);
	}

	IsPaintLoading = false;
    }


    public void BuyPaint() {
	if (currenctCar.BuyPaint(selectedPaint)) {
	    colors[selectedPaint].GetComponent<PaintButton>().SetData(currenctCar.Paints[selectedPaint]);
	    SingeltonBase<AllMenus>.Instance.vehiclemenu.GetComponent<VehicleSelectionData>().UpdateAssets();
	    BuyBtn.SetActive(false);
	}
    }
}
