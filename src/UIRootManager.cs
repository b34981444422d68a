using UnityEngine;

/// <summary>
/// Creates panel clones and scroll-list rows. Clones keep Unity's "(Clone)" name, because the
/// panels are later found by that name directly under their parent.
/// </summary>
public class UIRootManager
{
    private static UIRootManager Instance;

    public static UIRootManager GetInstance()
    {
        if (Instance == null)
        {
            Instance = new UIRootManager();
        }
        return Instance;
    }

    //生成ui：作为parent的直接子物体，激活后返回
    public static GameObject InstantiateUI(GameObject prefab, GameObject parent, Vector3 localPosition)
    {
        GameObject UI = Object.Instantiate(prefab, parent.transform, false);
        UI.transform.localPosition = localPosition;
        UI.transform.localScale = new Vector3(1, 1, 1);
        UI.SetActive(true);
        return UI;
    }

    /// <summary>
    /// Replaces the rows made before from prefab under parent with count rows, row i elementDeep*i
    /// below the template's position. The scroll view on parent goes back to the top, and callers
    /// that keep their place restore it afterwards. panelObject is not needed for that.
    /// </summary>
    public GameObject[] SetScrollViewElements(GameObject prefab, GameObject parent, GameObject panelObject, int count, int elementDeep)
    {
        foreach (Transform row in parent.transform)
        {
            if (row.name == prefab.name + "(Clone)")
            {
                Object.Destroy(row.gameObject);
            }
        }
        GameObject[] rows = new GameObject[count];
        Vector3 pos = prefab.transform.localPosition;
        for (int i = 0; i < count; i++)
        {
            rows[i] = InstantiateUI(prefab, parent, new Vector3(pos.x, pos.y - i * elementDeep, pos.z));
        }

        // Scrolling moves the panel by d and its clipOffset by -d; undo both.
        UIPanel panel = parent.GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector3 p = parent.transform.localPosition;
            parent.transform.localPosition = new Vector3(p.x + panel.clipOffset.x, p.y + panel.clipOffset.y, p.z);
            panel.clipOffset = new Vector2(0, 0);
        }
        return rows;
    }
}
