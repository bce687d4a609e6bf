/*
 * Holds one result row's position, name, rank and time labels; SetData only marks the row as
 * filled.
 */
using UnityEngine;

public class CarResult : MonoBehaviour {
	public UILabel poslbl;
	public UILabel namelbl;
	public UILabel ranklbl;
	public UILabel timelbl;
	public bool IsSetData=false;
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if(IsSetData)
		{
			
		}
	}
	
	public void SetData(GameObject racer)
	{
		
		IsSetData=true;
		}
		
		/// <summary>
		/// Clears position, name and time; the rank label keeps its text.
		/// </summary>
		public void SetEmpty()
		{
		poslbl.text=string.Empty;
		namelbl.text=string.Empty;
		timelbl.text=string.Empty;
		}
	}
