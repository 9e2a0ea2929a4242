/*
 * A menu whose Play pushes the selection scene state; OnFinishedTest only logs its arguments and
 * reads hello's name, so hello must not be null.
 */
using UnityEngine;

public class Gameplay : BaseMenu
{
    public void Play()
    {
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.SelectionScene);
    }

    public void OnFinishedTest(string abc, int a, GameObject hello)
    {
        Debug.Log(abc+" and "+a);
        Debug.Log(hello.name);
    }
}
