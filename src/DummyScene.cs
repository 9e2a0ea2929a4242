/*
 * A menu that keeps the base per-frame behaviour and replaces the back button action with a log
 * message.
 */
using UnityEngine;

public class DummyScene : BaseMenu {

    public override void Update()
    {
        base.Update();
   }

    public override void OnBackBtnPress()
    {
        Debug.Log("Custom Back Button Implementation");
    }
}
