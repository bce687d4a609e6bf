/*
 * Shows one car upgrade: a level label, a slider tweened to the current value, a second slider
 * tweened to the next level's value, and the next price. BuyUpgrade buys through the Upgrade it
 * was given and redraws on success, so SetData must run first.
 */
using UnityEngine;

public class UpgradeButton : MonoBehaviour {
    public UILabel currentUpgradeLevelLabel;

    public UISlider currentUpgradeSlider;

    public UISlider nextUpgradeSlider;

    public UILabel priceLabel;

    public UISprite priceSprite;

    public UISprite upArrowSprite;


    private Car.Upgrade upgrade;

    #region MonoBehaviour's
    private void Start () {

    }


    private void Update () {
	
    }
    #endregion


    #region Public methods
    public void SetData(Car.Upgrade upgrade) {
	this.upgrade = upgrade;

	currentUpgradeLevelLabel.text = "Lvl " + upgrade.CurrentUpgradeLevel;

	iTween.ValueTo(currentUpgradeSlider.gameObject, iTween.Hash("from", currentUpgradeSlider.value,
								    "to", upgrade.GetCurrentUpgradeValue(),
								    "speed", 0.5f,
								    "easetype", iTween.EaseType.linear,
								    "onupdate", "CurrentUpgradeSliderUpdate",
								    "onupdatetarget", this.gameObject));

	// At the top level the arrow and price are hidden, the label reads MAX, and the BoxCollider is
	// turned off so the button takes no more clicks.
	if (upgrade.CurrentUpgradeLevel == upgrade.MaxUpgradeLevels) {
	    upArrowSprite.gameObject.SetActive(false);
	    priceSprite.gameObject.SetActive(false);
	    priceLabel.text = "MAX";
            GetComponent<BoxCollider>().enabled = false;
	}
	else {
	    // The next-level slider starts 0.7 seconds later; its price comes from UpgradePrices at
	    // the current level.
	    iTween.ValueTo(nextUpgradeSlider.gameObject, iTween.Hash("from", nextUpgradeSlider.value,
								     "to", upgrade.GetNextUpgradeValue(),
                                                                     "delay", 0.7f,
								     "speed", 0.5f,
								     "easetype", iTween.EaseType.linear,
								     "onupdate", "NextUpgradeSliderUpdate",
								     "onupdatetarget", this.gameObject));
	    Utility.SetPrice(priceSprite, priceLabel, upgrade.UpgradePrices[upgrade.CurrentUpgradeLevel]);
            GetComponent<BoxCollider>().enabled = true;
	}

	// Refreshes the vehicle menu's assets after every redraw, including the one after a purchase.
	SingeltonBase<AllMenus>.Instance.vehiclemenu.GetComponent<VehicleSelectionData>().UpdateAssets();
    }


    public void CurrentUpgradeSliderUpdate(float val) {
	currentUpgradeSlider.value = val;
    }


    public void NextUpgradeSliderUpdate(float val) {
	nextUpgradeSlider.value = val;
    }


    public void BuyUpgrade() {
	if (upgrade.BuyUpgrade()) {
	    SetData(upgrade);
	}
    }
    #endregion
}
