using UnityEngine;

/// <summary>
/// Every screen. The back key calls OnBackBtnPress, which pops the screen unless a screen
/// overrides it.
/// </summary>
public class BaseMenu : MonoBehaviour
{
    public GameManager.GameState state;

    // A popup opens over the screen below without hiding it.
    public bool isPopup;

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtnPress();
        }
    }

    public virtual void OnBackBtnPress()
    {
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
