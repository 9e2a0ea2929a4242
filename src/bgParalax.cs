/*
 * Scrolls two background pieces left by speed local units each frame, not scaled by time.
 * Whichever passes -1275 leapfrogs to 1275 right of the other, giving an endless strip.
 */
using UnityEngine;

public class bgParalax : MonoBehaviour
{
    public GameObject bgOne;
    public GameObject bgTwo;
    public float speed;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ScrollingPlatform(speed);
    }
    
    public void ScrollingPlatform(float speed)
    {
        bgOne.transform.localPosition = new Vector3(bgOne.transform.localPosition.x - speed,bgOne.transform.localPosition.y,0);
        // With speed 5, bgOne at -1272 moves to -1277 and jumps to bgTwo.x + 1275; bgTwo then
        // moves 5 in the same call.
        if(bgOne.transform.localPosition.x < -1275)
        {
            bgOne.transform.localPosition = new Vector3(bgTwo.transform.localPosition.x + 1275,bgOne.transform.localPosition.y,0);
        }
        bgTwo.transform.localPosition = new Vector3(bgTwo.transform.localPosition.x - speed,bgTwo.transform.localPosition.y,0);
        if(bgTwo.transform.localPosition.x < -1275)
        {
            bgTwo.transform.localPosition = new Vector3(bgOne.transform.localPosition.x + 1275,bgTwo.transform.localPosition.y,0);
        }
    }

}
