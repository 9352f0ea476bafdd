using System.Collections.Generic;

/// <summary>
/// param{触发通知的key,事件额外携带的数据集合}
/// </summary>
public delegate void GiftReceiveNotificationHandler(string notificationName , Dictionary<string , object> parameter = null);
