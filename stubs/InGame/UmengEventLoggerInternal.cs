// Stand-in for the Umeng analytics bridge that UmengEventLogger looks up by name: each event is printed, nothing is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UmengEventLoggerInternal : IUmengEventLoggerInternal
{
    public void ConfigUmeng(string appKey, string channelId, bool logEnabled)
    {
        Umeng.Analytics.Start(appKey, channelId);
        Umeng.Analytics.SetLogEnabled(logEnabled);
    }

    public void LogEvent(string eventName, Dictionary<string, string> dict)
    {
        Print(eventName + " " + Format(dict));
    }

    public void CalEvent(string eventName, Dictionary<string, string> dict, int number)
    {
        Print(eventName + " " + Format(dict) + " number=" + number);
    }

    public void SetUserLevel(int level) { Print("SetUserLevel " + level); }
    public void OnStartGameLevel(string level) { Print("OnStartGameLevel " + level); }
    public void OnFinishGameLevel(string level) { Print("OnFinishGameLevel " + level); }
    public void OnFailGameLevel(string level) { Print("OnFailGameLevel " + level); }
    public void OnGameBuy(string item, int number, double price) { Print("OnGameBuy " + item + " " + number + " " + price); }
    public void OnGameUse(string item, int number, double price) { Print("OnGameUse " + item + " " + number + " " + price); }
    public void OnGamePay(double money, double coin, int source) { Print("OnGamePay " + money + " " + coin + " " + source); }
    public void OnGameBonus(double price, int trigger, int num = 0, string item = null) { Print("OnGameBonus " + price + " " + trigger + " " + num + " " + item); }

    static string Format(Dictionary<string, string> dict)
    {
        return "{" + string.Join(", ", dict.Select(pair => pair.Key + "=" + pair.Value).ToArray()) + "}";
    }

    static void Print(string line)
    {
        Debug.Log("[Umeng] " + line);
    }
}
