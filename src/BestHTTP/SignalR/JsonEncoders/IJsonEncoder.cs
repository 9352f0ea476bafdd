/*
 * Declares a JSON encoder that turns objects into text and text into dictionaries.
 */
using System.Collections.Generic;

namespace BestHTTP.SignalR.JsonEncoders
{
    public interface IJsonEncoder
    {
        string Encode(object obj);

        IDictionary<string, object> DecodeMessage(string json);
    }
}
