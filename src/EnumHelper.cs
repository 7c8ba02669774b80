/*
 * Converts between enum values, their raw int or byte values and their names, and returns a
 * caller-supplied default instead of throwing in most paths. The To-enum methods check
 * Enum.IsDefined before Enum.ToObject, so only declared members come back. The generic To-int and
 * To-byte methods pass conversion errors to DebugLog.Error and return the default. The string
 * variants chain ConvertHelper.StringToEnum with those generic converters.
 */
using UnityEngine;
using System;

namespace TorlaBex
{
    /// <summary>
    /// Holds only static methods and no state.
    /// </summary>
    public class EnumHelper
    {
        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 获取指定枚举成员数量
        //
        // 给定一个枚举, 如 
        // public enum NoRetakeType
        // {
        //     NRT_SINGLE,
        //     NRT_LOCAL,
        //     NRT_SERVER,
        //     NRT_MAX,
        // }
        //
        // 无须写死NRT_MAX, 用下面的方式获取成员数量:
        //
        // int MaxSystem = EnumHelper.GetMenberCount<NoRetakeType>();
        public static Int32 GetMenberCount<T>() where T : struct
        {
            // T must be an enum type: the struct constraint also admits other structs, and for
            // those Enum.GetValues throws ArgumentException.
            Array arrTypes = Enum.GetValues(typeof(T));

            // Counts every declared member, so for the example enum this gives 4, one more than
            // NRT_MAX's value of 3.
            return (arrTypes != null) ? arrTypes.Length : 0;
        }


        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 将整数转换为枚举类型, 未定义时返回默认值
        //
        // eg: int val = 20;
        //     EnumTest.Gold etype = EnumHelper.IntToEnum<EnumTest.Gold>(val, EnumTest.Gold.None);
        public static T IntToEnum<T>(int val, T defaultValue)
        {
            T tempType = defaultValue;
            try
            {
                // Enum.IsDefined needs val's type to match T's underlying type. For an enum not
                // backed by int it throws, and the catch returns defaultValue. For an int enum,
                // undeclared values such as flag combinations also give defaultValue.
                if (Enum.IsDefined(typeof(T), val))
                {
                    tempType = (T)Enum.ToObject(typeof(T), val);
                }
            }
            catch (Exception e)
            {
                DebugLog.Error(e);
                tempType = defaultValue;
            }

            return tempType;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 以整数形式返回具有指定枚举常量名称的值，返回枚举成员的原始值。
        //
        // 类似 (int)EnumTest.Gold.None
        public static int EnumToInt(object value)
        {
            // Convert.ToInt32 reads the enum's underlying value. A null argument gives 0, and a
            // value outside int range throws OverflowException, which is not caught here.
            return Convert.ToInt32(value);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 以整数形式返回具有指定枚举常量名称的值，返回枚举成员的原始值。
        //
        // 还有不知道原始的枚举值是什么样子的则使用
        //
        // int val = EnumHelper.EnumToInt<EnumTest.Gold>(EnumTest.Gold.None, (int)EnumTest.Gold.Diamond);
        public static int EnumToInt<T>(T value, int defVal)
        {
            int result = defVal;

            try
            {
                // A value outside int range, or a type that cannot be converted, lands in the
                // catch, so defVal comes back instead of an exception.
                result = Convert.ToInt32(value);
            }
            catch (Exception e)
            {
                DebugLog.Error(e);
                result = defVal;
            }
            return result;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 将枚举名字符串转换为 int
        public static int EnumStringToInt<T>(string val, T defaultValue)
        {
            // defaultValue is converted first, so the empty-string path and the later fallback
            // share one int.
            int defVal = EnumToInt(defaultValue);
            if (string.IsNullOrEmpty(val))
            {
                return defVal;
            }

            // The name is resolved with defaultValue as the fallback, then converted to an int
            // with defVal as the fallback of that step.
            T temp = ConvertHelper.StringToEnum<T>(val, defaultValue);
            return EnumToInt(temp, defVal);
        }

        //////////////////////////////////////////////// BYTE ////////////////////////////////////////////////////////////////
        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 将 byte 转换为枚举类型, 未定义时返回默认值
        //
        // eg: byte val = 0;
        //     EnumTest.Gold etype = EnumHelper.ByteToEnum<EnumTest.Gold>(val, EnumTest.Gold.None);
        public static T ByteToEnum<T>(byte val, T defaultValue)
        {
            T tempType = defaultValue;
            try
            {
                // Resolves only enums whose underlying type is byte; for any other enum, IsDefined
                // throws and defaultValue is returned after logging.
                if (Enum.IsDefined(typeof(T), val))
                {
                    tempType = (T)Enum.ToObject(typeof(T), val);
                }
            }
            catch (Exception e)
            {
                DebugLog.Error(e);
                tempType = defaultValue;
            }

            return tempType;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 枚举转byte
        //
        // 类似 (byte)AttributeType.None;
        public static byte EnumToByte(object value)
        {
            // Convert.ToByte throws OverflowException for raw values outside 0..255, such as a
            // member of 300 or -1; this overload has no fallback.
            return Convert.ToByte(value);
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 以 byte 形式返回具有指定枚举常量名称的值，返回枚举成员的原始值。
        //
        // 还有不知道原始的枚举值是什么样子的则使用
        //
        //                             +-- attrType
        // byte val = EnumHelper.EnumToByte(attrType, (byte)AttributeType.TotalVar);
        public static byte EnumToByte<T>(T value, byte defVal)
        {
            byte result = defVal;

            try
            {
                // Raw values outside 0..255 land in the catch and return defVal.
                result = Convert.ToByte(value);
            }
            catch (Exception e)
            {
                DebugLog.Error(e);
                result = defVal;
            }
            return result;
        }

        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 将枚举名字符串转换为 byte
        public static byte EnumStringToByte<T>(string val, T defaultValue)
        {
            // defaultValue must itself fit in a byte, because this non-generic overload throws
            // when it does not.
            byte defVal = EnumToByte(defaultValue);
            if (string.IsNullOrEmpty(val))
            {
                return defVal;
            }

            T temp = ConvertHelper.StringToEnum<T>(val, defaultValue);
            return EnumToByte(temp, defVal);
        }

        //////////////////////////////////////////////// OBJECT ////////////////////////////////////////////////////////////
        ///////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
        // 将一个 Object 类型的值转换为枚举
        //
        // AttributeType attType = EnumHelper.ObjectToEnum(val, AttributeType.None);
        // if (attType != AttributeType.None)
        public static T ObjectToEnum<T>(object val, T defaultValue)
        {
            T tempType = defaultValue;
            try
            {
                // val may be a boxed value of T or of T's underlying type. Null or another type
                // makes IsDefined throw, and the catch turns that into defaultValue.
                if (Enum.IsDefined(typeof(T), val))
                {
                    tempType = (T)Enum.ToObject(typeof(T), val);
                }
            }
            catch (Exception e)
            {
                DebugLog.Error(e);
                tempType = defaultValue;
            }

            return tempType;
        }
    }
}
