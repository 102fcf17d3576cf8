/*
 * Exception type carrying only a message, handed to the base Exception.
 */
using System;

namespace Dalreria.Common
{
    /// <summary>
    /// 异常基类
    /// </summary>
    public class DNTException : Exception
    {
        public DNTException(string message) : base(message)
        {
        }
    }
}
