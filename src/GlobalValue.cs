/*
 * Keeps game-wide settings and counters in static properties that read and write PlayerPrefs
 * directly, so the values persist between sessions without a separate save step. The string fields
 * hold the PlayerPrefs key names. Each integer property returns a fixed default when its key is
 * absent, and some of them also store that default on the first read. Two DateTime fields are
 * loaded from stored strings by the Read methods and saved back by the matching Refresh methods. A
 * Read method must be called before its field is used, or the field holds DateTime's default
 * value.
 */
using System;
using UnityEngine;

public class GlobalValue : MonoBehaviour {

    /// <summary>
    /// This key is private, so other code reaches the value only through the Coin property.
    /// </summary>
    private static string coin = "Coin";
    public static string apple = "apple";
    public static string sevenDayValue = "sevenDayValue";

    public static string videoAppear = "videoAppear";
    public static string uiTpyeAppear = "uiTpyeAppear";
    public static string commentAppear = "commentAppear";

    /// <summary>
    /// Keys are matched as exact strings, so changing any of these values leaves data already saved
    /// under the old key unreachable.
    /// </summary>
    public static string getNoTest_BL = "getNoTest_BL";
    public static string budan = "budan";
    public static string getShowAdsLevel = "getShowAdsLevel";

    public static int[] TheRecordNumber;

    public static bool allSoundPlay;
    public static DateTime LastChoujiangTime;

    public static int Coin
    {
        get
        {
            return PlayerPrefs.GetInt(coin, 0);
        }
        set
        {
            PlayerPrefs.SetInt(coin, value);
        }
    }

    public static int SevenDayValue
    {
        get
        {
            return PlayerPrefs.GetInt(sevenDayValue, 0);
        }
        set
        {
            PlayerPrefs.SetInt(sevenDayValue, value);
        }
    }

    /// <summary>
    /// 视频是否出现，0为出现，1为不出现
    /// </summary>
    public static int VideoAppear
    {
        get
        {
            // Storing the default on the first read makes HasKey true from then on, so any later
            // check for the key finds a saved 0.
            if (!PlayerPrefs.HasKey(videoAppear))
            {
                PlayerPrefs.SetInt(videoAppear, 0);
            }
            return PlayerPrefs.GetInt(videoAppear, 0);
        }
        set
        {
            PlayerPrefs.SetInt(videoAppear, value);
        }
    }
    /// <summary>
    /// 界面展示类型，0是不展示，1是展示
    /// </summary>
    public static int UITpyeAppear
    {
        get
        {
            if (!PlayerPrefs.HasKey(uiTpyeAppear))
            {
                // The default here is 1, while VideoAppear and CommentAppear default to 0.
                PlayerPrefs.SetInt(uiTpyeAppear, 1);
            }
            return PlayerPrefs.GetInt(uiTpyeAppear, 1);
        }
        set
        {
            PlayerPrefs.SetInt(uiTpyeAppear, value);
        }
    }
    /// <summary>
    /// 评论，0是出现
    /// </summary>
    public static int CommentAppear
    {
        get
        {
            if (!PlayerPrefs.HasKey(commentAppear))
            {
                PlayerPrefs.SetInt(commentAppear, 0);
            }
            return PlayerPrefs.GetInt(commentAppear, 0);
        }
        set
        {
            PlayerPrefs.SetInt(commentAppear, value);
        }
    }

    /// <summary>
    /// 全局场景特效、背景音乐和音效，True是播放
    /// </summary>
    public static bool AllSoundPlay
    {
        get
        {
            // PlayerPrefs has no bool type, so the value is stored as an int. Any value other than
            // 1 reads as false, and so does a missing key, which returns 0.
            return PlayerPrefs.GetInt("allSoundPlay", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("allSoundPlay", value ? 1 : 0);
        }
    }

    /// <summary>
    /// 去除测试导致游戏成功概率的百分比,如果是10那么应该去除90%的测试导致游戏成功的概率
    /// </summary>
    public static int GetNoTest_BL
    {
        get
        {
            // When the key is unset this returns 100, and unlike VideoAppear it does not write
            // that default back.
            return PlayerPrefs.GetInt(getNoTest_BL, 100);
        }
        set
        {
            PlayerPrefs.SetInt(getNoTest_BL, value);
        }
    }

    /// <summary>
    /// 补单正常钻石，默认是0，说明没有补单
    /// </summary>
    public static int Budan
    {
        get
        {
            return PlayerPrefs.GetInt(budan, 0);
        }
        set
        {
            PlayerPrefs.SetInt(budan, value);
        }
    }
    public static int GetShowAdsLevel
    {
        get
        {
            // Returns 0 until a value has been set.
            return PlayerPrefs.GetInt(getShowAdsLevel,0);
        }
        set
        {
            PlayerPrefs.SetInt(getShowAdsLevel, value);
        }
    }

    /// <summary>
    /// Filled by ReadLastAutoOpenChoujiangTime and saved by RefreshLastAutoOpenChoujiangTime.
    /// </summary>
    public static DateTime LastAutoOpenChoujiangTime;
    /// <summary>
    /// 读取免费抽奖的时间
    /// </summary>
    public static void ReadLastChoujiangTime()
    {
        // GetString returns an empty string when the key is missing, and the next check treats
        // that as no time saved yet.
        string str = PlayerPrefs.GetString("LastChoujiangTime");
        if (str == string.Empty)
        {
            // A missing time becomes one day before now and is saved at once, so the next read
            // finds a stored value.
            LastChoujiangTime = DateTime.Now.AddDays(-1);
            RefreshLastChoujiangTime();
        }
        else
        {
            try
            {
                // A stored string that fails to parse is taken as missing, and rewritten.
                LastChoujiangTime = DateTime.Parse(str);
            }
            catch (Exception)
            {
                LastChoujiangTime = DateTime.Now.AddDays(-1);
                RefreshLastChoujiangTime();
            }
        }
    }
    /// <summary>
    /// 刷新免费抽奖的时间
    /// </summary>
    public static void RefreshLastChoujiangTime()
    {
        // ToString and DateTime.Parse both use the current culture, so the saved text reads back
        // reliably only under the same culture settings.
        PlayerPrefs.SetString("LastChoujiangTime", LastChoujiangTime.ToString());
    }
    /// <summary>
    /// 读取BONUS时间
    /// </summary>
    public static void ReadLastAutoOpenChoujiangTime()
    {
        // Follows the same steps as ReadLastChoujiangTime, but with its own key and field, so the
        // two times are tracked independently.
        string str = PlayerPrefs.GetString("LastAutoOpenChoujiangTime");
        if (str == string.Empty)
        {
            LastAutoOpenChoujiangTime = DateTime.Now.AddDays(-1);
            RefreshLastAutoOpenChoujiangTime();
        }
        else
        {
            try
            {
                LastAutoOpenChoujiangTime = DateTime.Parse(str);
            }
            catch (Exception)
            {
                LastAutoOpenChoujiangTime = DateTime.Now.AddDays(-1);
                RefreshLastAutoOpenChoujiangTime();
            }
        }
    }
    /// <summary>
    /// 刷新BONUS时间
    /// </summary>
    public static void RefreshLastAutoOpenChoujiangTime()
    {
        // Call this after changing LastAutoOpenChoujiangTime, because assigning the field alone
        // does not save it.
        PlayerPrefs.SetString("LastAutoOpenChoujiangTime", LastAutoOpenChoujiangTime.ToString());
    }
}
