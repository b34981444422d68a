using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;


public class GameAntiCheatManager : MonoBehaviour
{

    private static GameAntiCheatManager Instance;

    public GameObject gameAntiCheatManager;
    public string prefsEncryptionKey = "Change Prefs Encryption Key!";

    void Awake()
    {
        Instance = this;
        ObscuredPrefs.CryptoKey = prefsEncryptionKey;
    }

    public static GameAntiCheatManager GetInstance()
    {
        if (Instance == null)
        {
            Instance = new GameAntiCheatManager();
            return Instance;
        }
        else
        {
            return Instance;
        }
    }


    private void Start()
    {
        SetNewCryptoKey();
    }

    public void SetNewCryptoKey()
    {
        // Each key is drawn from a range that excludes zero; Random.Range with int bounds leaves
        // out the upper bound, so the byte key is 1 to 254.
        int IntKey = Random.Range(1, 100000);
        string StringKey = Random.Range(1, 100000).ToString();
        int FloatKey = Random.Range(1, 100000);
        byte BoolKey = (byte)Random.Range(1, 255);

        ObscuredInt.SetNewCryptoKey(IntKey);
        ObscuredString.SetNewCryptoKey(StringKey);
        ObscuredFloat.SetNewCryptoKey(FloatKey);
        ObscuredBool.SetNewCryptoKey(BoolKey);
    }

    #region 反作弊相关数据
    /// <summary>
    /// Picks the ObscuredPrefs getter from T; the cast through object is needed because T is not
    /// known to be int, string, float or bool at compile time. Any other T gets an empty string
    /// cast to T, which throws InvalidCastException unless T can hold a string, such as object.
    /// </summary>
    public static T GetGameData<T>(string saveName)
    {
        if (typeof(T) == typeof(int))
        {
            return (T)(object)ObscuredPrefs.GetInt(saveName);
        }
        else if (typeof(T) == typeof(string))
        {
            return (T)(object)ObscuredPrefs.GetString(saveName);
        }
        else if (typeof(T) == typeof(float))
        {
            return (T)(object)ObscuredPrefs.GetFloat(saveName);
        }
        else if (typeof(T) == typeof(bool))
        {
            return (T)(object)ObscuredPrefs.GetBool(saveName);
        }
        else
        {
            return (T)(object)"";
        }
    }
    /// <summary>
    /// These overloads pick the setter from the static type of data, so a value must be read back
    /// with the same T it was saved as.
    /// </summary>
    public static void SaveGameData(int data, string saveName)
    {
        ObscuredPrefs.SetInt(saveName, data);
    }
    public static void SaveGameData(string data, string saveName)
    {
        ObscuredPrefs.SetString(saveName, data);
    }
    public static void SaveGameData(float data, string saveName)
    {
        ObscuredPrefs.SetFloat(saveName, data);
    }
    public static void SaveGameData(bool data, string saveName)
    {
        ObscuredPrefs.SetBool(saveName, data);
    }
    #endregion

}
