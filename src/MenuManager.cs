using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens screens from one inactive prefab per state. A screen pushed over another hides (destroys)
/// it, unless it is a popup; popping shows the screen below, made afresh when it was hidden, so its
/// Start runs again.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
    public BaseMenu[] menus;

    // Open screens, the top one last pushed. A hidden screen stays here, destroyed.
    public Stack<BaseMenu> menuStack = new Stack<BaseMenu>();

    void Start()
    {
        PushMenu(GameManager.GameState.StartScene);
    }

    public void PushMenu(GameManager.GameState state)
    {
        BaseMenu menu = Open(state);
        if (menuStack.Count > 0 && !menu.isPopup)
        {
            Hide(menuStack.Peek());
        }
        menuStack.Push(menu);
    }

    public void PopMenu()
    {
        Hide(menuStack.Pop());
        ShowTop();
    }

    public void PopMenuToState(GameManager.GameState state)
    {
        while (menuStack.Peek().state != state)
        {
            Hide(menuStack.Pop());
        }
        ShowTop();
    }

    void ShowTop()
    {
        if (menuStack.Peek() == null)
        {
            menuStack.Push(Open(menuStack.Pop().state));
        }
    }

    BaseMenu Open(GameManager.GameState state)
    {
        BaseMenu menu = Instantiate(System.Array.Find(menus, m => m.state == state));
        menu.gameObject.SetActive(true);
        return menu;
    }

    void Hide(BaseMenu menu)
    {
        if (menu != null)
        {
            Destroy(menu.gameObject);
        }
    }
}
