/*
 * Static checks that report through LogManager. Check logs a null object and returns false without
 * throwing. Assert logs and throws an Exception when its condition is false. The narrower Assert
 * overloads turn an int or long into a non-zero test and an object into a non-null test, and each
 * ends in the message-taking overload.
 */
using System;
using UnityEngine;
using com.bribevex.Common;
using IFix.Core;

public class Debuger
{
    /// <summary>
    /// 检查对象为空 
    /// </summary>
    public static bool Check(object obj, string formatStr = null, params object[] args)
    {
        if (obj == null)
        {
            // A null or empty format falls back to a fixed message.
            if (string.IsNullOrEmpty(formatStr))
                formatStr = "[Check Null] Failed!";

            LogManager.LogError("[!!!]" + formatStr, args);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 断言函数，假如失败导致崩溃
    /// </summary>
    #region 
    [IDTag(0)]
    public static void Assert(bool result, string msg, params object[] args)
    {
        if (result)
            return;
        // With a null or empty msg, args are ignored. Otherwise msg is filled by string.Format, so
        // a bad format throws FormatException here instead.
        string formatStr = string.IsNullOrEmpty(msg) ? "Assert Failed! " : StringUtils.LinkText("Assert Failed! ", string.Format(msg, args));
        LogManager.LogError(formatStr);
        throw new Exception(formatStr);
    }
    #endregion

    [IDTag(1)]
    public static void Assert(bool result)
    {
        // An empty message selects the plain "Assert Failed! " text.
        Assert(result, string.Empty);
    }

    [IDTag(2)]
    public static void Assert(int result)
    {
        Assert(result != 0);
    }
    [IDTag(3)]
    public static void Assert(long result)
    {
        Assert(result != 0);
    }

    [IDTag(4)]
    public static void Assert(System.Object obj)
    {
        Assert(obj != null);
    }
}
