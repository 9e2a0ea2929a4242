/*
 * Menu screen that shows the level-completed effect on start. It hides the effect when moving on
 * to gameplay or going back through MenuManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionScene : BaseMenu
{
    public SpriteRenderer sp;

     void Start()
    {
        Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(true);
    }
    public void GoAhead()
    {
        // Pushes the gameplay state onto the menu stack before hiding the effect.
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.GamePlayScene);
        Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(false);
    }
    public void Delay()
    {

    }
    public override void OnBackBtnPress()
    {
        Singleton<MenuManager>.Instance.PopMenu();
        Singleton<ParticleManager>.Instance.LevelCompleted.SetActive(false);
    }
}
