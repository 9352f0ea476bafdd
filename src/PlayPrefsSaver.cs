/*
 * Stores and loads typed values in Unity PlayerPrefs, which natively holds only int, float and
 * string. Save<T> and GetValue<T> dispatch on the runtime type: bools become 0 or 1 ints, while
 * double and long are kept as strings and parsed back. Every key passes through GetCurrenLevelKey,
 * which leaves it unchanged for common data and otherwise adds the active scene's name. A
 * non-common value is therefore read back only in the scene that saved it. Each write is flushed
 * with PlayerPrefs.Save at once.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// PlayerPrefs 작동 방식
/// 모든 PlayerPrefs 기록은 한번에 기록 PlayerPrefs.Save() 명시 또는 프로그램 종료 시
/// 묶어서 저장: 묶어서 저장하지 않을 시 개별파일 저장 - 프로그램 속도 저하.
/// </summary>
public class PlayPrefsSaver : IDataSaver
{
    public PlayPrefsSaver() { }

    public T GetValue<T>(string key, T defaultValue, bool isCommonData = true)
    {
        //long requires double access 오류 수정.
        object retValue;
        // Dispatch uses the runtime type of defaultValue, so the default decides which getter is
        // used. A null default matches no branch and is returned as is.
        if (defaultValue is int)
        {
            int temp = Convert.ToInt32(defaultValue);
            retValue = GetIntValue(key, temp, isCommonData);
            return (T)retValue;
        }
        else if (defaultValue is bool)
        {
            // Convert.ToInt32 maps true to 1 and false to 0, matching how Save stores bools.
            int temp = Convert.ToInt32(defaultValue);
            retValue = GetBooleanValue(key, temp, isCommonData);
            return (T)retValue;
        }
        else if (defaultValue is float)
        {
            float temp = Convert.ToSingle(defaultValue);
            retValue = GetFloatValue(key, temp, isCommonData);
            return (T)retValue;
        }
        else if (defaultValue is string)
        {
            string temp = Convert.ToString(defaultValue);
            retValue = GetStringValue(key, temp, isCommonData);
            return (T)retValue;
        }
        else if (defaultValue is double)
        {
            // Example: a default of 2.5 is passed as its string form. If the key is missing, that
            // string comes back and parses to 2.5. A stored string that fails to parse falls back
            // to defaultValue.
            string temp = Convert.ToString(defaultValue);
            retValue = GetStringValue(key, temp, isCommonData);
            double parsed;
            if (!double.TryParse((string)retValue, out parsed)) return defaultValue;
            // Boxing through object is required because C# cannot cast a double straight to the
            // generic T.
            return (T)(object)parsed;
        }
        else if (defaultValue is long)
        {
            string temp = Convert.ToString(defaultValue);
            retValue = GetStringValue(key, temp, isCommonData);
            long parsed;
            if (!long.TryParse((string)retValue, out parsed)) return defaultValue;
            return (T)(object)parsed;
        }
        else
        {
            // Types with no branch here, such as short or decimal, always yield the default, and
            // Save stores nothing for them.
            return defaultValue;
        }

    }
    
    /// <summary>
    /// isCommonData false else, return currenLevel_key.
    /// </summary>
    private string GetCurrenLevelKey(string key, bool isCommonData)
    {
        if (isCommonData) return key;

        // Example: key "score" with isCommonData false in scene "Level1" becomes
        // "unity_score_Level1".
        string currentSceneName = SceneManager.GetActiveScene().name;
        return string.Format("unity_{0}_{1}", key, currentSceneName);
    }

    public void Save<T>(string key, T value, bool isCommonData = true)
    {
        System.Object keyValue = value;
        // int and bool share the int slot, so both read back through PlayerPrefs.GetInt.
        if (keyValue is Int32 || keyValue is bool)
        {
            Save(key, Convert.ToInt32(keyValue), isCommonData);
        }
        else if (keyValue is float)
        {
            Save(key, Convert.ToSingle(keyValue), isCommonData);
        }
        else if (keyValue is string)
        {
            Save(key, System.Convert.ToString(keyValue), isCommonData);
        }
        else if (keyValue is double)
        {
            // double and long are written as text, which GetValue parses back with TryParse.
            Save(key, System.Convert.ToString(keyValue), isCommonData);
        }
        else if (keyValue is long)
        {
            Save(key, System.Convert.ToString(keyValue), isCommonData);
        }
    }

    /// <summary>
    /// 특정 씬에 저장 필요할 때 사용.
    /// </summary>
    private void Save(string key, int value, bool isCommonData)
    {
        PlayerPrefs.SetInt(GetCurrenLevelKey(key, isCommonData), value);
        // Flushes right after each set instead of leaving the write until application exit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 특정 씬에 저장 필요할 때 사용.
    /// </summary>
    private void Save(string key, float value, bool isCommonData)
    {
        PlayerPrefs.SetFloat(GetCurrenLevelKey(key, isCommonData), value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 특정 씬에 저장 필요할 때 사용.
    /// </summary>
    private void Save(string key, string value, bool isCommonData)
    {
        PlayerPrefs.SetString(GetCurrenLevelKey(key, isCommonData), value);
        PlayerPrefs.Save();
    }

    private object GetIntValue(string key, int nDefaultValue, bool isCommonData)
    {
        // Returns a boxed int so that GetValue can unbox it with (T) when T is int.
        return PlayerPrefs.GetInt(GetCurrenLevelKey(key, isCommonData), nDefaultValue);
    }

    private object GetFloatValue(string key, float fDefaultValue, bool isCommonData)
    {
        return PlayerPrefs.GetFloat(GetCurrenLevelKey(key, isCommonData), fDefaultValue);
    }

    private object GetStringValue(string key, string strDefaultValue, bool isCommonData)
    {
        return PlayerPrefs.GetString(GetCurrenLevelKey(key, isCommonData), strDefaultValue);
    }

    private object GetBooleanValue(string key, int defaultValue, bool isCommonData)
    {
        int b = PlayerPrefs.GetInt(GetCurrenLevelKey(key, isCommonData), defaultValue);
        // Only a stored 1 reads as true, so any other stored int, such as 5, reads as false.
        return b == 1;
    }

}
