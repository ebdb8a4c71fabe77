/*
 * Wraps Json.NET serialization; the Base64 variants encode or decode the JSON text through
 * StringUtility. The file and list readers treat a missing, empty or whitespace-only input as
 * default(T) or an empty list instead of passing it to the parser.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Nortenia.CommonInterfaces.IO;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.IO
{
  public static class JsonUtility
  {
    public static string SerializeViaJsonBase64(object obj)
    {
      string json = ToJson(obj);
      return StringUtility.ToBase64(json);
    }

    public static T DeserializeJsonBase64<T>(string serialized)
    {
      string json = StringUtility.FromBase64(serialized);
      return DeserializeJson<T>(json);
    }

    public static string ToJson(object obj)
    {
      return JsonConvert.SerializeObject(obj);
    }

    public static T DeserializeJson<T>(string json)
    {
      return JsonConvert.DeserializeObject<T>(json);
    }

    public static T DeserializeJsonFromFile<T>(IFileInfo jsonFile)
    {
      // A null or missing file gives default(T), so null for reference types, without reading
      // anything.
      if (null == jsonFile || !jsonFile.Exists) return default(T);

      string json = jsonFile.ReadIntoString();
      if (String.IsNullOrWhiteSpace(json)) return default(T);
      return DeserializeJson<T>(json);
    }

    public static List<T> DeserializeListFromJson<T>(String json)
    {
      // Always returns a list, never null, for blank input.
      if (String.IsNullOrWhiteSpace(json)) return new List<T>();
      return JsonConvert.DeserializeObject<List<T>>(json);
    }
  }
}
