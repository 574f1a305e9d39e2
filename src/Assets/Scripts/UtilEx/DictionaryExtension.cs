/*
 * Extension helpers for Dictionary that add, replace, read with a default or remove without
 * throwing on present or missing keys; the chaining helpers return the same dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Dictionary拓展方法
/// 下次继续使用directory的话请不要吝惜使用拓展
/// </summary>
public static class DictionaryExtension
{
    /// <summary>
    /// Keeps the first value for a key: TryAdd(k,1) then TryAdd(k,2) leaves 1.
    /// </summary>
    public static Dictionary<TKey, TValue> TryAdd<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue value)
    {
        if (!dict.ContainsKey(key))
        {
            dict.Add(key, value);
        }
        return dict;
    }

    public static Dictionary<TKey, TValue> AddOrReplace<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue value)
    {
        dict[key] = value;
        return dict;
    }


    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key, TValue defaultValue = default(TValue))
    {
        return dict.ContainsKey(key) ? dict[key] : defaultValue;
    }

    /// <summary>
    /// If values holds (a,1) then (a,2) and a is absent, replaceExisted false keeps 1 and true ends
    /// with 2; with false, keys already present keep their values.
    /// </summary>
    public static Dictionary<TKey, TValue> AddRange<TKey, TValue>(this Dictionary<TKey, TValue> dict, IEnumerable<KeyValuePair<TKey, TValue>> values, bool replaceExisted)
    {
        foreach (var v in values)
        {
            if (!dict.ContainsKey(v.Key) || replaceExisted)
            {
                dict[v.Key] = v.Value;
            }

        }
        return dict;
    }

    public static void RemoveValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
    {
        if (dict.ContainsKey(key))
        {
            dict.Remove(key);
        }
    }
}
