/*
 * References the race HUD's labels, timer panel and Nos slider. DoUiUpdate runs every FixedUpdate
 * but does nothing until InitializeUIStuff has set m_IsUiInitilized.
 */
using UnityEngine;

public class RacingHud : MonoBehaviour {
	public UILabel m_lblHudCurrentTimeValue;
	public UILabel m_lblHudBestTimeText;
	public UILabel m_lblHudBestTimeValue;	
	public UILabel m_lblHudPosText;
	public UILabel m_lblHudPosValue;
	public UILabel m_lblHudLapText;
	public UILabel m_lblHudLapValue;
	public GameObject m_pnlTimer;
	public UILabel m_lblTimerMessage;
	public UILabel m_lblTimerValue;
	public UILabel m_lblSpeed;


	public UISlider m_sliderNos;	
	public bool m_EnableTimerFriction = true;
	bool m_IsUiInitilized = false;
	
	void OnEnable()
	{
		// Called by name one second after each enable.
		Invoke("InitializeUIStuff",1);
		
	}
	// Use this for initialization
	void Start () {
	
	}
	public void  InitializeUIStuff ()
	{
		m_IsUiInitilized = true;
	}
	void OnDisable()
	{
	
	}
	
	void FixedUpdate () {
		DoUiUpdate();
	}
	void DoUiUpdate()
	{
		if(m_IsUiInitilized)
		{
		
		}
	}
}
