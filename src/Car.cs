/*
 * Holds one car's shop data (lock, price, four upgrades, paints and maintenance) and stores it in
 * PlayerPrefs under keys built from Name and CarNo. Awake calls Load, which also gives each nested
 * Upgrade, Paint and Maintenance its own key prefix. Those objects keep that prefix so their own
 * purchase methods can save themselves later. The Buy methods change and save state only when
 * Utility.BuyItem returns true.
 */
using System;
using UnityEngine;

public class Car : MonoBehaviour {
    public int CarNo;

    public string Name;

    public Enums.CarClass CarClass;

    public string Rank;


    public bool IsLocked;

    public Utility.Currency Price;

    public Upgrade Speed;

    public Upgrade Acc;

    public Upgrade Nos;

    public Upgrade Handle;


    public bool EnablePaintEditMode;

    public Paint[] Paints;

    public int CurrentPaint;

    public Maintenance Maintain;


    public MeshRenderer[] CarMaterials;

    private string KEY;

    private string SpeedKey = "Speed";

    private string AccKey = "Acc";

    private string NosKey = "Nos";

    private string HandleKey = "Handle";

    private string PaintKey = "Paint";

    private string MaintainKey = "Maintain";

    private string CurrentPaintKey = "CurrentPaint";


    private void Awake() {
	Load();
    }


    private void Update() {}


    /// <summary>
    /// Key example: Name "Racer" with CarNo 2 gives "Racer2", so the speed level is read from
    /// "Racer2SpeedCurrentUpgradeLevel" and the second paint's lock from "Racer2Paint1".
    /// CurrentPaint is read with no default, so a car that was never saved starts on paint 0.
    /// </summary>
    public void Load() {
        KEY = Name + CarNo;
        IsLocked = Utility.LoadLockStatus(KEY, IsLocked);

        CurrentPaint = PlayerPrefs.GetInt(KEY + CurrentPaintKey);

        Speed.Load(KEY + SpeedKey);
        Acc.Load(KEY + AccKey);
        Nos.Load(KEY + NosKey);
        Handle.Load(KEY + HandleKey);

        for (int i = 0; i < Paints.Length; i++) {
            Paints[i].Load(KEY + PaintKey + i);
        }

        Maintain.Load(KEY + MaintainKey);

    }


 /// <summary>
 /// Editor preview: with EnablePaintEditMode on, writes the current paint colour into each
 /// renderer's shared material; an index at or past Paints.Length leaves the materials unchanged.
 /// </summary>
 private void OnDrawGizmos()
 {
 if (EnablePaintEditMode && CarMaterials!=null && CarMaterials.Length>0)
 {
 for (int i=0;i<CarMaterials.Length;i++)
 {
 if (CurrentPaint<Paints.Length)
 {
 CarMaterials[i].sharedMaterial.color=Paints[CurrentPaint].color;
}
}
}
}
  /// <summary>
  /// Must build the same keys as Load; changing Name or CarNo makes earlier saves unreachable.
  /// </summary>
  public void Save() {
      KEY = Name + CarNo;
      Utility.SaveLockStatus(KEY, IsLocked);

      PlayerPrefs.SetInt(KEY + CurrentPaintKey, CurrentPaint);

      Speed.Save(KEY + SpeedKey);
      Acc.Save(KEY + AccKey);
      Nos.Save(KEY + NosKey);
      Handle.Save(KEY + HandleKey);

      for (int i = 0; i < Paints.Length; i++) {
	  Paints[i].Save(KEY + PaintKey + i);
      }

      Maintain.Save(KEY + MaintainKey);
  }


  /// <summary>
  /// Recolours every material of every renderer; it neither changes CurrentPaint nor saves.
  /// </summary>
  public void ApplyPaint(Color col) {
        foreach (MeshRenderer renderer in CarMaterials) {
            foreach (Material mat in renderer.materials) {
                mat.color = col;
            }
        }
  }


  /// <summary>
  /// On success the paint becomes current, UnlockPaint saves its lock under the key given by Load,
  /// and then the whole car is saved.
  /// </summary>
  public bool BuyPaint(int index) {
      if (Utility.BuyItem(Paints[index].Price)) {
	  CurrentPaint = index;
	  Paints[CurrentPaint].UnlockPaint();
	  Save();
	  return true;
      }

      return false;
  }


  public bool BuyCar() {
      if (Utility.BuyItem(Price)) {
	  IsLocked = false;
	  Save();
	  return true;
      }

      return false;
  }


    [Serializable]
    public class Upgrade {
	public string Name;

	[Range(0.0f, 1.0f)]
	public float InitialValue;

	[Range(0.0f, 1.0f)]
	public float MaxValue;

	public int MaxUpgradeLevels;

	public int CurrentUpgradeLevel;

	public Utility.Currency[] UpgradePrices;


	private string KEY;

	private string CurrentUpgradeLevelKey = "CurrentUpgradeLevel";


	public void Load(string key) {
	    KEY = key;
	    CurrentUpgradeLevel = PlayerPrefs.GetInt(key + CurrentUpgradeLevelKey, 0);
	}


	public void Save(string key) {
	    PlayerPrefs.SetInt(key + CurrentUpgradeLevelKey, CurrentUpgradeLevel);
	}


	/// <summary>
	/// Linear step between InitialValue and MaxValue: with 0.2, 0.8 and 3 levels, each level adds
	/// 0.2, so level 1 gives 0.4. MaxUpgradeLevels must be above zero for a finite result.
	/// </summary>
	public float GetCurrentUpgradeValue() {
	    return (InitialValue + ((MaxValue - InitialValue) / MaxUpgradeLevels) * CurrentUpgradeLevel);
	}


	/// <summary>
	/// With the same numbers this gives 0.6 at level 1; at the top level it returns the current
	/// value.
	/// </summary>
	public float GetNextUpgradeValue() {
	    if (CurrentUpgradeLevel < MaxUpgradeLevels) {return (InitialValue + ((MaxValue - InitialValue) / MaxUpgradeLevels) * (CurrentUpgradeLevel + 1));}
return (InitialValue + ((MaxValue - InitialValue) / MaxUpgradeLevels) * CurrentUpgradeLevel);
	}


	/// <summary>
	/// The price is read at the current level, so the first of 3 levels costs UpgradePrices[0] and
	/// the array needs MaxUpgradeLevels entries.
	/// </summary>
	public bool BuyUpgrade() {
	    if (CurrentUpgradeLevel < MaxUpgradeLevels) {
		if (Utility.BuyItem(UpgradePrices[CurrentUpgradeLevel])) {
		    CurrentUpgradeLevel++;
		    Save(KEY);
		    return true;
		}
	    }

	    return false;
	}
    }


    [Serializable]
    public class Paint {
	public Color color;

	public Utility.Currency Price;

	public bool IsLocked;


	private string KEY;


	public void Load(string key) {
	    KEY = key;
	    IsLocked = Utility.LoadLockStatus(key, IsLocked);
	}


	public void Save(string key) {
	    Utility.SaveLockStatus(key, IsLocked);
	}


	public void UnlockPaint() {
	    IsLocked = false;
	    Save(KEY);
	}
    }


    [Serializable]
    public class Maintenance {
	[Range(0.0f, 1.0f)]
	public float Level;

	public Utility.Currency Price;


	private string KEY;

	private string LevelKey = "Level";


	public void Load(string key) {
	    KEY = key;

	    // A car with no saved level starts fully maintained.
	    Level = PlayerPrefs.GetFloat(key + LevelKey, 1.0f);
	}


	public void Save(string key) {
	    PlayerPrefs.SetFloat(key + LevelKey, Level);
	}


	/// <summary>
	/// Cost scales with the missing level: Value 100 at Level 0.75 gives 100 minus 75 = 25; the
	/// product is truncated, so Level 0.333 gives 100 minus 33 = 67.
	/// </summary>
	public Utility.Currency GetPrice() {
	    Utility.Currency price = new Utility.Currency();
	    price.Value = Price.Value - (int)(Level * Price.Value);
	    price.CurrencyType = Price.CurrencyType;

	    return (price);
	}
    }
}
