/*
 * Lenient string conversions for table values, where null or empty means 0 or false, plus an
 * ascending comparison.
 */
using System;

namespace SDK.Scripts.Utils
{
    public class Util
    {
        public Util()
        {
        }

        // 字符串转成int
        public static int string2int(string str)
        {
            int result = 0;

            // On a failed parse, result stays 0, so "abc" logs an error and returns 0.
            if (!string.IsNullOrEmpty(str) && !int.TryParse(str, out result))
            {
                Debuger.LogError("string2int error str = " + str);
            }

            return result;
        }

        public static long string2long(string str)
        {
            long result = 0;

            if (!string.IsNullOrEmpty(str) && !long.TryParse(str, out result))
            {
                Debuger.LogError("string2long error str = " + str);
            }

            return result;
        }

        public static float string2float(string str)
        {
            if (str == null || str.Equals(string.Empty))
            {
                return 0; //上面2个判断是为了保证写表不容易出错，不强制要求表中每个数据都需要填数值
            }

            // Malformed text throws here instead, and parsing follows the current culture.
            return float.Parse(str);
        }

        public static bool string2bool(string str)
        {
            if (str == null || str.Equals(string.Empty))
                return false;

            // "true" fails the integer parse, so it logs an error and returns false.
            return string2int(str) > 0;
        }

        // 升序
        public static int sortAsc(int a, int b)
        {
            // Compares rather than subtracts, so extreme values cannot overflow.
            return a > b ? 1 : a < b ? -1 : 0;
        }
    }
}
