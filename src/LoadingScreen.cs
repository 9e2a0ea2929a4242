/*
 * Animates a loading screen and then moves on to level selection. Update spins two pairs of
 * circles in opposite directions about the z axis. Three texts blink in a staggered loop driven by
 * Invoke chains, and Start schedules the LevelSelection push after 3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : BaseMenu {

    public GameObject circleOne;
    public Vector3 circleOneTransform;
    public GameObject circleTwo;

     public GameObject circleOne_One;
    public Vector3 circleOneTransform_One;
    public GameObject circleTwo_Two;

    public Text hoOne;
    public Text hoTwo;
    public Text hoThree;


    void Start()
    {
        Invoke("HoOneActivate",0.1f);
        Invoke("HoTwoActivate",0.2f);
        Invoke("HoThreeActivate",0.3f);
        Invoke("GoToSelectionScreen", 3.0f);
    }
	// Update is called once per frame
	void Update () {


        // The angle grows by 30.8 degrees per second and the second pair's by 35.8; after 2
        // seconds circleOne sits at 61.6 degrees and circleTwo at -61.6.
        circleOneTransform += Vector3.forward * 30.8f * Time.deltaTime;
        circleOne.transform.rotation = Quaternion.Euler(circleOneTransform);
        circleTwo.transform.rotation = Quaternion.Euler(-circleOneTransform);


         circleOneTransform_One += Vector3.forward * 35.8f * Time.deltaTime;
        circleOne_One.transform.rotation = Quaternion.Euler(circleOneTransform_One);
        circleTwo_Two.transform.rotation = Quaternion.Euler(-circleOneTransform_One);

    }


    public void HoOneActivate()
    {
        CancelInvoke("HoOneActivate");

        // Each text fades in over 0.3 seconds, ignoring time scale, then fades out 0.5 seconds
        // later and back in 0.5 seconds after that. This gives a 1 second cycle that repeats while
        // the object lives, offset by 0.1 seconds per text.
        this.hoOne.CrossFadeAlpha(1.0f, 0.3f, true);

        Invoke("HoOneDeActivate",0.5f);
    }

    public void HoOneDeActivate()
    {
        CancelInvoke("HoOneDeActivate");

        this.hoOne.CrossFadeAlpha(0f, 0.3f, true);

        Invoke("HoOneActivate",0.5f);

    }

    public void HoTwoActivate()
    {
        CancelInvoke("HoTwoActivate");

        this.hoTwo.CrossFadeAlpha(1.0f, 0.3f, true);

        Invoke("HoTwoDeActivate",0.5f);
    }

    public void HoTwoDeActivate()
    {
        CancelInvoke("HoTwoDeActivate");

        this.hoTwo.CrossFadeAlpha(0f, 0.3f, true);

        Invoke("HoTwoActivate",0.5f);
    }

    public void HoThreeActivate()
    {
        CancelInvoke("HoThreeActivate");

        this.hoThree.CrossFadeAlpha(1.0f, 0.3f, true);

        Invoke("HoThreeDeActivate",0.5f);
    }

    public void HoThreeDeActivate()
    {
        CancelInvoke("HoThreeDeActivate");

        this.hoThree.CrossFadeAlpha(0f, 0.3f, true);

        Invoke("HoThreeActivate",0.5f);

    }


    public void GoToSelectionScreen()
    {
        // Only this method's own name is cancelled, so the blink chains keep running.
        CancelInvoke("GoToSelectionScreen");
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.LevelSelection);
    }
}
