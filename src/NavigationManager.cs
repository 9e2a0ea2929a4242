/*
 * Declares a serializable parameterless UnityEvent subclass and a manager that keeps string-keyed
 * stacks and loads scenes by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

[System.Serializable]
public class CustomEvents : UnityEngine.Events.UnityEvent
{
}

public class NavigationManager
{
    [SerializeField] public Dictionary<string, Stack> navigationStacks = new Dictionary<string,Stack>();

	public void SwitchSceneAndState(string sceneName,GameManager.GameState g)
	{
		Application.LoadLevel(sceneName);
	}
}
