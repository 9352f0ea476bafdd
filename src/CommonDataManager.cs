/*
 * Reads and writes values through a PlayPrefsSaver, always with the plain key and never the
 * per-scene key.
 */
using UnityEngine;

public class CommonDataManager : Singleton<CommonDataManager>
{
    private IDataSaver mDataSaver;
    public CommonDataManager()
    {
        mDataSaver = new PlayPrefsSaver();
    }

    private void SaveValue<T>(string key, T value)
    {
        mDataSaver.Save<T>(key, value, true);
    }

    private T GetValue<T>(string key, T defaultValue)
    {
        return mDataSaver.GetValue<T>(key, defaultValue, true);
    }
}
