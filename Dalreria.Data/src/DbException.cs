namespace Dalreria.Data
{
    using Dalreria.Common;

    /// <summary>
    /// 异常类 异常处理...
    /// </summary>
    public class DbException : DNTException
    {
        /// <summary>
        /// 自定义异常构造方法
        /// </summary>
        public DbException(string message) : base(message)
        {
        }

        /// <summary>
        /// 返回0 作兼容性处理
        /// </summary>
        public int Number { get { return 0; } }
    }
}
