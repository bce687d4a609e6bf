/*
 * Animates the Speed, Acc, Nos and Handle sliders to new values with iTween, one update method per
 * slider.
 */
using UnityEngine;

public class CarStats : MonoBehaviour {
	public UISlider SpeedSlider;
	public UISlider AccSlider;
	public UISlider NosSlider;
	public UISlider HandleSlider;

	public float time =0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each slider tweens linearly from its current value to the target over time seconds. iTween
	/// calls the named onupdate method on this object with each step, so these strings must match
	/// the four update methods below.
	/// </summary>
	public void SetStats(float speedVal, float accVal, float nosVal, float handleVal)
	{
		
	
		iTween.ValueTo(SpeedSlider.gameObject,iTween.Hash("from",SpeedSlider.value,"to",speedVal, "time",time,"easetype",iTween.EaseType.linear, "onupdate", "SpeedSliderUpdate","onupdatetarget", this.gameObject));
		iTween.ValueTo(AccSlider.gameObject,iTween.Hash("from",AccSlider.value,"to",accVal, "time",time,"easetype",iTween.EaseType.linear, "onupdate", "AccSliderUpdate","onupdatetarget", this.gameObject));
		iTween.ValueTo(NosSlider.gameObject,iTween.Hash("from",NosSlider.value,"to",nosVal, "time",time,"easetype",iTween.EaseType.linear, "onupdate", "NosSliderUpdate","onupdatetarget", this.gameObject));
		iTween.ValueTo(HandleSlider.gameObject,iTween.Hash("from",HandleSlider.value,"to",handleVal, "time",time,"easetype",iTween.EaseType.linear, "onupdate", "HandleSliderUpdate","onupdatetarget", this.gameObject));
		
	}
	
	public void SpeedSliderUpdate(float val)
	{
		SpeedSlider.value=val;		
		}

	public void AccSliderUpdate(float val)
	{
		AccSlider.value=val;		
		}

	public void NosSliderUpdate(float val)
	{
		NosSlider.value=val;		
		}
	
	public void HandleSliderUpdate(float val)
	{
		HandleSlider.value=val;		
		}
}
