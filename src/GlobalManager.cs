/*
 * Holds the global game-time multiplier and a per-type cache of data tables loaded from JSON
 * resources. It also looks up a single row by its ID property.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Reflection;

public class GlobalManager : MonoBehaviour
{
    /// <summary>
    /// Starts at 0. The arms timers and movement multiply by it, so they stay frozen until it is
    /// set.
    /// </summary>
    public static float GameTime = 0f;

    public static Dictionary<string, object> dataCache = new Dictionary<string, object>();
    /// <summary>
    /// 读取全部数据
    /// </summary>
    /// <returns></returns>
    public static List<T> getAllData<T>()
    {
        Type T_Type = typeof(T);
        object objData = null;
        dataCache.TryGetValue(T_Type.ToString(), out objData);
        if (objData == null)
        {//没有就加载新到数据库
            // Loads Resources/GameData/<full type name> as a JSON array. A missing asset makes
            // Resources.Load return null, and reading .text then throws.
            objData = JsonMapper.ToObject<List<T>>(Resources.Load<TextAsset>("GameData/" + T_Type.ToString()).text);
            dataCache[T_Type.ToString()] = objData;
        }
        return objData as List<T>;
    }
    /// <summary>
    /// 根据ID获取指定对象（数据）
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="ID"></param>
    /// <returns></returns>
    public static T getSingleData<T>(int ID)
    {
        PropertyInfo IP = typeof(T).GetProperty("ID");//根据自身属性ID 来取元数据
        foreach (var data in getAllData<T>())
        {
            // T needs a public int ID property. The first match wins, and no match returns
            // default.
            if ((int)IP.GetValue(data, null) == ID)
            {
                return data;
            }
        }
        return default(T);
    }
}
