// Stand-in for NGUI's tweens UITweener, TweenPosition, TweenAlpha and TweenRotation: while enabled, a tween runs for one
// second (TweenPosition moves the object from `from` to `to`); at the end it disables itself and runs onFinished once.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float factor;

    public void PlayForward()
    {
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    protected void Update()
    {
        factor = System.Math.Min(1f, factor + Time.deltaTime);
        Sample(factor);
        if (factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected virtual void Sample(float t) { }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float t)
    {
        transform.localPosition = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
    }
}

public class TweenAlpha : UITweener
{
}

public class TweenRotation : UITweener
{
}
