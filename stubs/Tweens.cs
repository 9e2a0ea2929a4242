// Stand-in for the UI package's tweens and sprite button, written from how the scripts use them.
using UnityEngine;

/// <summary>Moves its transform between from and to over duration seconds of scaled time.</summary>
public abstract class Tweener : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1;
    float factor;
    int direction;

    /// <summary>Toward to, from where it stands.</summary>
    public void PlayForward() { direction = 1; }

    /// <summary>Back toward from, from where it stands.</summary>
    public void PlayReverse() { direction = -1; }

    public void ResetAndPlay()
    {
        factor = 0;
        Apply(0);
        direction = 1;
    }

    void Update()
    {
        if (direction == 0) return;
        factor = System.Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
        Apply(factor);
        if (factor == 0 || factor == 1) direction = 0;
    }

    protected abstract void Apply(float factor);
}

/// <summary>from and to are local positions.</summary>
public class TweenPosition : Tweener
{
    protected override void Apply(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

/// <summary>from and to are Euler angles.</summary>
public class TweenRotation : Tweener
{
    protected override void Apply(float factor) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

/// <summary>A tappable sprite, wired in the scene to one method of its menu.</summary>
public class SpriteButton : MonoBehaviour
{
    public GameObject target;
    public string method;

    /// <summary>The wired method hears of a tap only while the button is enabled.</summary>
    public void OnClick()
    {
        if (enabled) target.SendMessage(method);
    }
}
