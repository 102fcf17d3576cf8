/*
 * Forwards both StrToInt overloads to Utils, so parsing here follows exactly the same rules.
 */
namespace Dalreria.Common
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public class TypeParse
    {
        public static int StrToInt(object expression, int defValue)
        {
            return Utils.StrToInt(expression, defValue);
        }

        public static int StrToInt(string str, int defValue)
        {
            return Utils.StrToInt(str, defValue);
        }
    }
}
