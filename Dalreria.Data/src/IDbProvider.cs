namespace Dalreria.Data
{
    using System;
    using System.Data;
    using System.Data.Common;
    using Dalreria.Config;

    /// <summary>
    /// 描述DbProviderFactory(工厂模式)的接口类
    /// </summary>
    public interface IDbProvider
    {        
        /// <summary>
        /// 返回数据库的工业实例
        /// </summary>
        /// <returns>返回DbProviderFactory</returns>
        DbProviderFactory Instance();

        /// <summary>
        /// 为sqlserver中的SqlCommand持久性保存diu参数
        /// </summary>
        /// <param name="cmd">IDbCommand 对象 SqlCommand使用时需要转化</param>
        void DeriveParameters(IDbCommand cmd);

        /// <summary>
        /// 根据不同的数据源构造不同的DbParameter
        /// </summary>
        /// <param name="ParamName">参数名</param>
        /// <param name="DbType">参数类型</param>
        /// <param name="Size">参数长度</param>
        /// <returns>返回对应的DbParameter</returns>
        DbParameter MakeParam(string ParamName, DbType DbType, Int32 Size);

        /// <summary>
        /// Each provider answers these capability checks itself, so callers can branch per
        /// database.
        /// </summary>
        bool IsFullTextSearchEnabled();//是否支持全文检索

        /// <summary>
        /// This is a capability check answered by the provider.
        /// </summary>
        bool IsCompactDatabase();

        /// <summary>
        /// This is a capability check answered by the provider.
        /// </summary>
        bool IsBackupDatabase();

        /// <summary>
        /// 插入后最后一个id值
        /// </summary>
        /// <returns></returns>
        string GetLastIdSql();

        /// <summary>
        /// db优化
        /// </summary>
        /// <returns></returns>
        bool IsDbOptimize();

        /// <summary>
        /// 压缩db数据库
        /// </summary>
        /// <returns></returns>
        bool IsShrinkData();

        /// <summary>
        /// 是否存储过程 部分数据库支持
        /// </summary>
        /// <returns></returns>
        bool IsStoreProc();
    }
}
