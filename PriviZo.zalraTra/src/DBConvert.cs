/*
 * Turns values read from a database, passed as object and possibly null or DBNull, into short,
 * int, long, float, double, string or any convertible T, without letting conversion errors escape.
 * Each typed pair works the same way: the one-argument overload passes a zero default to the
 * two-argument one. That overload returns the default for null, DBNull or any exception from
 * System.Convert, and the converted value otherwise. The string conversion has only the overload
 * that takes a default.
 */
using System;

namespace PriviZo.zalraTra
{
    public static class DBConvert
    {
        /// <summary>
        /// 把仝DBData转换成short类型
        /// </summary>
        /// <param name="dbData">数据转换成short型</param>
        /// <returns>默认值0</returns>
        public static short DBConvertToInt16(object dbData)
        {
            // Passes 0 as the default, so null, DBNull and unconvertible input such as "abc" all
            // give 0, the same result as a stored zero.
            return DBConvertToInt16(dbData, (short)0);
        }

        /// <summary>
        /// 把仝DBData转换成short类型
        /// </summary>
        /// <param name="dbData">数据转换成short型</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>为空或转换失败返回defaultValue的值</returns>
        public static short DBConvertToInt16(object dbData, short defaultValue)
        {
            //赋初值;
            short convertReturnValue = defaultValue;

            // The empty catch turns every Convert failure into the default. Text like "12a" throws
            // FormatException, a type with no conversion throws InvalidCastException, and 40000
            // throws OverflowException because it exceeds short.MaxValue (32767).
            try
            {
                // DBNull.Value is the database null marker; checking it here returns the default
                // directly instead of going through the exception path.
                if (dbData == null || dbData is DBNull)
                {
                    convertReturnValue = defaultValue;
                }
                else
                {
                    // Fractional input is rounded to the nearest integer, with ties going to the
                    // even one, so 3.5 becomes 4 and 2.5 becomes 2; strings are parsed, so "12"
                    // becomes 12.
                    convertReturnValue = Convert.ToInt16(dbData);
                }
            }
            catch
            { }

            return convertReturnValue;
        }


        /// <summary>
        /// Zero-default form of the Int32 conversion; a caller that must tell a failed conversion
        /// from a real 0 needs the two-argument overload with a sentinel default.
        /// </summary>
        public static int DBConvertToInt32(object dbData)
        {
            return DBConvertToInt32(dbData, 0);
        }

        /// <summary>
        /// 把仝DBData转换成Int32类型
        /// </summary>
        /// <param name="dbData">数据转换成Int32型</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>为空或转换失败返回defaultValue的值</returns>
        public static int DBConvertToInt32(object dbData, int defaultValue)
        {
            //赋初值;
            int convertReturnValue = defaultValue;

            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    convertReturnValue = defaultValue;
                }
                else
                {
                    // A long such as 3000000000 exceeds int.MaxValue (2147483647), throws
                    // OverflowException and leaves the default in place.
                    convertReturnValue = Convert.ToInt32(dbData);
                }
            }
            catch
            { }

            return convertReturnValue;
        }


        public static long DBConvertToInt64(object dbData)
        {
            return DBConvertToInt64(dbData, 0);
        }

        /// <summary>
        /// 把仝DBData转换成Int64类型
        /// </summary>
        /// <param name="dbData">数据转换成Int64型</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>为空或转换失败返回defaultValue的值</returns>
        public static long DBConvertToInt64(object dbData, long defaultValue)
        {
            //赋初值;
            long convertReturnValue = defaultValue;

            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    convertReturnValue = defaultValue;
                }
                else
                {
                    convertReturnValue = Convert.ToInt64(dbData);
                }
            }
            catch
            { }

            return convertReturnValue;
        }

        public static float DBConvertToSingle(object dbData)
        {
            return DBConvertToSingle(dbData, (Single)0);
        }

        /// <summary>
        /// 把仝DBData转换成Single类型
        /// </summary>
        /// <param name="dbData">转换成Single型的对象</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>为空时返回defaultValue的值</returns>
        public static float DBConvertToSingle(object dbData, float defaultValue)
        {
            //赋初值;
            Single convertReturnValue = defaultValue;

            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    convertReturnValue = defaultValue;
                }
                else
                {
                    // Double input is narrowed to float precision; a double beyond the float range
                    // becomes infinity rather than the default, because that narrowing does not
                    // throw.
                    convertReturnValue = Convert.ToSingle(dbData);

                }
            }
            catch
            { }

            return convertReturnValue;
        }


        public static double DBConvertToDouble(object dbData)
        {
            return DBConvertToDouble(dbData, (double)0);
        }

        /// <summary>
        /// 把仝DBData转换成Double类型
        /// </summary>
        /// <param name="dbData">转换成Double型的对象</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>为空时返回defaultValue的值</returns>
        public static double DBConvertToDouble(object dbData, double defaultValue)
        {
            //赋初值;
            double convertReturnValue = defaultValue;

            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    convertReturnValue = defaultValue;
                }
                else
                {
                    // Text is parsed with the current culture, so the decimal separator expected
                    // in a string depends on the thread's culture settings.
                    convertReturnValue = Convert.ToDouble(dbData);

                }
            }
            catch
            { }

            return convertReturnValue;
        }

        /// <summary>
        /// 把DBData转换为String型
        /// </summary>
        /// <param name="dbData">要转换的数据</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>为空或转换失败返回defaultValue的值</returns>
        public static string DBConvertToString(object dbData, string defaultValue)
        {
            //赋初值;
            string convertReturnValue = defaultValue;

            try
            {
                if (dbData == null || dbData is DBNull)
                {
                    convertReturnValue = defaultValue;
                }
                else
                {
                    // Any non-null value yields text, e.g. 5 gives "5"; numbers and dates are
                    // formatted with the current culture.
                    convertReturnValue = Convert.ToString(dbData);
                }
            }
            catch
            { }

            return convertReturnValue;
        }

        /// <summary>
        /// 把仝DBData转换成任意类型
        /// </summary>
        /// <param name="dbData">要转换的数据</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>为空或转换失败返回defaultValue的值</returns>
        public static T DBConvertTo<T>(object dbData, T defaultValue)
        {
            //赋初值;
            T convertReturnValue = defaultValue;

            // Examples: DBConvertTo<int>(5L, -1) returns 5, DBConvertTo<int>("x", -1) returns -1
            // after the conversion throws, and DBConvertTo<int?>(7, null) converts to int and
            // comes back as int? 7.
            try
            {
                // With T = int? and a null default, a NULL column stays null; with T = int the
                // caller's default is returned instead.
                if (dbData == null || dbData is DBNull)
                {
                    convertReturnValue = defaultValue;
                }
                else
                {
                    // ChangeType needs an IConvertible source; a nullable T such as int? is
                    // converted through its underlying type.
                    convertReturnValue = (T)Convert.ChangeType(dbData, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
                }
            }
            catch
            { }

            return convertReturnValue;
        }
    }
}
