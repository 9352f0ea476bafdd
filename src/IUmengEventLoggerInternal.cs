/*
 * Contract for the Umeng-backed logger: ConfigUmeng sets app key, channel and logging, and the
 * game-progress and economy methods mirror IEventLogger, but events carry a string dictionary
 * instead of a single key and value.
 */
using System.Collections.Generic;

/// <summary>
/// 实现umeng event logger的内部接口
/// </summary>
public interface IUmengEventLoggerInternal {

    void ConfigUmeng(string appKey , string channelId , bool logEnabled);
	
    void LogEvent(string eventName, Dictionary<string, string> dict);

    void CalEvent(string eventName , Dictionary<string , string> dict, int number);

    void SetUserLevel(int level);
    void OnStartGameLevel(string level);
    void OnFinishGameLevel(string level);
    void OnFailGameLevel(string level);

    void OnGameBuy(string item, int number, double price);

    void OnGameUse(string item, int number, double price);

    void OnGamePay(double money , double coin , int source);

    void OnGameBonus(double price , int trigger , int num = 0 , string item = null);
    
}
