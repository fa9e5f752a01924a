/*
 * Stack of game states whose top entry is the current state. Each change calls OnExit on the old
 * state before OnEnter on the new one, and GameManager calls Update on the current state every
 * frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class StateManager
{
	private IGameState currentState;
	private Stack<IGameState> stateStack = new Stack<IGameState>();

	public void PushState(IGameState newState)
	{
		if(currentState != null)
			currentState.OnExit();
		
		stateStack.Push(newState);
		currentState = newState;
		currentState.OnEnter();
	}
	
	/// <summary>
	/// Needs a current state and at least two entries on the stack. With only one, Peek on the
	/// emptied stack throws after the log line.
	/// </summary>
	public IGameState PopState()
	{
		currentState.OnExit();
		stateStack.Pop();
        if (stateStack.Count <= 0)
            Debug.Log("popping state:  " + currentState.ToString());		
		currentState = stateStack.Peek();
		if(currentState != null)
			currentState.OnEnter();
		
		return currentState;
	}	
	
	/// <summary>
	/// Empties the whole stack, so the new state becomes its only entry.
	/// </summary>
	public void SetState(IGameState newState)
	{
		if(currentState != null)
		{
			currentState.OnExit();
		}
		
		while(stateStack.Count > 0)
		{
			stateStack.Pop();
		}
		
		currentState = newState;
		stateStack.Push(currentState);
		currentState.OnEnter();
	}

	public IGameState GetCurrentState()
	{
		return currentState;
	}

	public Stack<IGameState> GetStateStack()
	{
		return stateStack;
	}
}
