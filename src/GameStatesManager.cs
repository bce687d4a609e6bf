using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Keeps a stack of previous states for going back between menu states.
/// </summary>
public class GameStatesManager : SingeltonBase<GameStatesManager>
{

	// enum to hold all diffrent game states

	public enum State{MAINMENU ,SETTINGS}
	public State currentState; // variable to hold the current state
	public Stack<State> StateStack = new Stack<State>();
				// Use this for initialization
		void Start () {
		
	}

	void Update () {
		
	}

	/// <summary>
	/// The state being left is pushed before switching, so it can be popped later to return to it.
	/// </summary>
	public void ChangeStateTo(State current ,State newState)
	{
		if(current == State.MAINMENU)
		{
			AllMenus.Instance.mainmenu.SetActive(false);
		}

		StateStack.Push(current);
		ChangeState(newState);
	}
	public void ChangeState(State state)
	{
		currentState = state;
		if(currentState == State.SETTINGS)
		{
			AllMenus.Instance.settingmenu.SetActive(true);
		}

		
	}

}
