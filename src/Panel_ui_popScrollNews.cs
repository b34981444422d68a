using UnityEngine;

/// <summary>
/// Marquee news: the label scrolls from right to left across the top bar, then the pop-up
/// destroys itself, so that GamePlay_Panel accepts the next news.
/// </summary>
public class Panel_ui_popScrollNews : MonoBehaviour
{
    public UILabel label_news;
    //起点x、每字宽度、速度（每秒）
    public float startX = 400f;
    public float charWidth = 24f;
    public float speed = 120f;

    private float endX;
    private bool isScrolling;

    public void SetInfo(string info)
    {
        label_news.text = info;
        label_news.transform.localPosition = new Vector3(startX, 0, 0);
        // The whole text has left the bar once its start is a text length past the left edge.
        endX = -startX - info.Length * charWidth;
        isScrolling = true;
    }

    void Update()
    {
        if (isScrolling == false)
        {
            return;
        }
        Vector3 pos = label_news.transform.localPosition;
        float x = pos.x - speed * Time.deltaTime;
        label_news.transform.localPosition = new Vector3(x, pos.y, pos.z);
        if (x <= endX)
        {
            isScrolling = false;
            Destroy(gameObject);
        }
    }
}
