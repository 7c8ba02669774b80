/*
 * Wraps Unity's Debug.Log, LogError and LogWarning, prefixing every message with the local time.
 * Each level has three overloads that funnel into the one taking a Unity context object, which
 * builds the final text and passes it to Unity with that context. The Type overloads add the type
 * name before that call, so their text reads '[time] (Namespace.Type) message'.
 */
using System;

using UnityEngine;

namespace TorlaBex
{
    /// <summary>
    /// チェインサガ独自のLog表示
    /// </summary>
    public class DebugLog
    {
        /// <summary>
        /// 現在の時刻([yyyy/MM/dd HH:mm:ss] )のフォーマットで返す
        /// </summary>
        private static string GetNowTimeString()
        {
            //LocalTime
            DateTime dt = System.DateTime.Now;
            // Uses local time in a custom format. '/' in the pattern is the current culture's date
            // separator, so the date part can differ by device.
            return "[" + dt.ToString("yyyy/MM/dd HH:mm:ss") + "] ";
        }

        /// <summary>
        /// 型を(型名)の形式で返す
        /// </summary>
        private static string GetClassName(Type type)
        {
            // Type.ToString gives the namespace-qualified name, for example
            // '(TorlaBex.ConfigParam) '.
            return "(" + type.ToString() + ") ";
        }

        //
        // 通常ログ
        //

        public static void Log(object message)
        {
            Log(message, null);
        }
        public static void Log(Type type, object message)
        {
            string msg = GetClassName(type) + message;
            Log(msg, null);
        }
        public static void Log(object message, UnityEngine.Object context)
        {
            string msg = GetNowTimeString() + message.ToString();
            // The context object lets the Unity console highlight that object when the entry is
            // selected. The overloads without a context pass null.
            Debug.Log(msg, context);
        }

        //
        // エラーログ
        //

        public static void Error(object message)
        {
            Error(message, null);
        }
        public static void Error(Type type, object message)
        {
            string msg = GetClassName(type) + message;
            Error(msg, null);
        }
        public static void Error(object message, UnityEngine.Object context)
        {
            string msg = GetNowTimeString() + message.ToString();
            Debug.LogError(msg, context);
        }

        //
        // ワーニング
        //

        public static void Warning(object message)
        {
            Warning(message, null);
        }
        public static void Warning(Type type, object message)
        {
            string msg = GetClassName(type) + message;
            Warning(msg, null);
        }
        public static void Warning(object message, UnityEngine.Object context)
        {
            string msg = GetNowTimeString() + message.ToString();
            Debug.LogWarning(msg, context);
        }
    }
}
