// Stand-in for NGUI's display widgets UILabel, UITexture, UIPanel and UISpriteAnimation: they only keep their state.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

public class UISpriteAnimation : MonoBehaviour
{
}
