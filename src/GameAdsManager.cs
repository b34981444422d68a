/*
 * Groups static entry points for showing ads and granting their rewards, in a refresh variant and
 * a month-end variant.
 */
using UnityEngine;

using Newtonsoft.Json.Linq;
using UnityEngine.SceneManagement;

public class GameAdsManager : MonoBehaviour
{

    public static void ShowAds_refresh()
    {
    }


    public static void GetReward_refresh()
    {
    }

    public static void ShowAds_monthEnd()
    {
    }

    public static void GetReward_monthEnd()
    {
    }
}
