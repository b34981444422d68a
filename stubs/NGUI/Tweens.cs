// Stand-in for NGUI's tweens UITweener, TweenPosition, TweenAlpha and TweenRotation: while enabled, a tween advances
// by Time.deltaTime over `duration` and sets its value; at the end it disables itself and runs onFinished once.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    [SerializeField] float factor;

    public void PlayForward()
    {
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = 0f;
        Sample(0f);
    }

    // protected (not private) so that reflection on the concrete tween type finds it.
    protected void Update()
    {
        factor = duration > 0f ? System.Math.Min(1f, factor + Time.deltaTime / duration) : 1f;
        Sample(factor);
        if (factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected abstract void Sample(float t);

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float t)
    {
        transform.localPosition = Lerp(from, to, t);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    public float value = 1f;

    protected override void Sample(float t)
    {
        value = from + (to - from) * t;
    }
}

// Keeps the Euler angles in `value`; nothing in the scripts reads a rotation.
public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public Vector3 value;

    protected override void Sample(float t)
    {
        value = Lerp(from, to, t);
    }
}
