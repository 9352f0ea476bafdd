/// <summary>
/// 封装(umeng , facebook , adjust等)的统一的event logger的接口
/// </summary>
public interface IEventLogger  {

    /// <summary>
    /// Logs one event with a single key/value pair; the Umeng internal interface takes a dictionary
    /// instead.
    /// </summary>
    void LogEvent(string eventName, string key, string value);

    void calEvent(string eventName, string key, string value, int number);

    void SetUserLevel(int level);
    void OnStartGameLevel(string level);
    void OnFinishGameLevel(string level);
    void OnFailGameLevel(string level);

    void OnGameBuy(string item, int number, double price);

    void OnGameUse(string item, int number, double price);

    void OnGamePay(double money , double coin , int source);

    void OnGameBonus(double price , int trigger , int num = 0 , string item = null);
}


/// <summary>
/// Generic typed save and load keyed by string; both default isCommonData to true, so omitting it
/// on both calls passes the same flag.
/// </summary>
public interface IDataSaver {
    void Save<T>(string key, T value, bool isCommonData = true);
    T GetValue<T>(string key, T defaultValue, bool isCommonData = true);
}
