using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;

using Dalreria.Common;
using Dalreria.Entity;
using Dalreria.Config;

namespace Dalreria.Data.Access
{
    /// <summary>
    /// 数据接口access (管理员, 基础资料分类)
    /// </summary>
    public partial class DataProvider : IDataProvider
    {
        #region 管理员
        /// <summary>
        /// 新建管理员
        /// </summary>
        public void CreateAdminInfo(AdminInfo info)
        {
            string strSql = string.Format("insert into [{0}admin] ([name],[pass],[isweb]) values (@name,@pass,@isweb) ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar, 50, info.Name),
                DbHelper.MakeInParam("@pass", (DbType)OleDbType.VarWChar, 50, info.Pass),
                DbHelper.MakeInParam("@isweb", (DbType)OleDbType.Boolean, 1, info.IsWeb)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }

        /// <summary>
        /// 更新管理员
        /// </summary>
        public void UpdateAdminInfo(AdminInfo info)
        {
            string strSql = string.Format("update [{0}admin] set [name]=@name,[pass]=@pass where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms =
            {
                DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar, 50, info.Name),
                DbHelper.MakeInParam("@pass", (DbType)OleDbType.VarWChar, 50, info.Pass),
                DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer, 4, info.Id)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }

        /// <summary>
        /// 删除管理员
        /// </summary>
        public void DeleteAdminInfo(string name)
        {
            string strSql = string.Format("delete from [{0}admin] where [name]=@name ", BaseConfigs.GetTablePrefix);
            DbParameter[] parms = { DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar, 50, name) };
            DbHelper.ExecuteNonQuery(CommandType.Text, strSql, parms);
        }

        private AdminInfo LoadAdminInfo(string where, params DbParameter[] parms)
        {
            AdminInfo info = null;
            string strSql = string.Format("select top 1 [id],[name],[pass],[isweb] from [{0}admin] where {1} order by [id]", BaseConfigs.GetTablePrefix, where);
            using (IDataReader dr = DbHelper.ExecuteReader(CommandType.Text, strSql, parms))
            {
                if (dr.Read())
                {
                    info = new AdminInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.Name = dr["name"].ToString();
                    info.Pass = dr["pass"].ToString();
                    info.IsWeb = bool.Parse(dr["isweb"].ToString());
                }
            }
            return info;
        }

        /// <summary>
        /// 用户名获取管理员
        /// </summary>
        public AdminInfo GetAdminInfo(string name)
        {
            return LoadAdminInfo("[name]=@name and [isweb]=No", DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar, 50, name));
        }

        /// <summary>
        /// Id获取管理员
        /// </summary>
        public AdminInfo GetAdminInfo(int id)
        {
            return LoadAdminInfo("[id]=@id", DbHelper.MakeInParam("@id", (DbType)OleDbType.Integer, 4, id));
        }

        /// <summary>
        /// 获取Web管理员信息(管车婆网帐号), 没有时返回null
        /// </summary>
        public AdminInfo GetWebAdminInfo()
        {
            return LoadAdminInfo("[isweb]=Yes");
        }

        /// <summary>
        /// 获取管理员列表
        /// </summary>
        public IDataReader GetAdminDr()
        {
            string strSql = string.Format("select [id],[name] from [{0}admin] where [isweb]=No order by [id]", BaseConfigs.GetTablePrefix);
            return DbHelper.ExecuteReader(CommandType.Text, strSql);
        }

        /// <summary>
        /// 用户名和密码获取管理员(登录), 不符时返回null
        /// </summary>
        public AdminInfo GetAdminInfo(string name, string pass)
        {
            return LoadAdminInfo("[name]=@name and [pass]=@pass and [isweb]=No",
                DbHelper.MakeInParam("@name", (DbType)OleDbType.VarWChar, 50, name),
                DbHelper.MakeInParam("@pass", (DbType)OleDbType.VarWChar, 50, pass));
        }
        #endregion

        #region 基础资料分类
        /// <summary>
        /// 按分类类型查分类编号
        /// </summary>
        public int GetIdBySortType(string sorttype)
        {
            string sql = "select [id] from [" + BaseConfigs.GetTablePrefix + "basesort] where [sorttype]=@sorttype";
            DbParameter[] parms = { DbHelper.MakeInParam("@sorttype", (DbType)OleDbType.VarWChar, 32, sorttype) };
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, parms), 0);
        }

        /// <summary>
        /// 按编号读取分类
        /// </summary>
        public IDataReader GetBaseSortInfo(int id)
        {
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "basesort] where [id]=" + id;
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }

        /// <summary>
        /// 读取最后添加的分类
        /// </summary>
        public IDataReader GetSortByMaxId()
        {
            string sql = "select top 1 * from [" + BaseConfigs.GetTablePrefix + "basesort] order by [id] desc";
            return DbHelper.ExecuteReader(CommandType.Text, sql);
        }

        /// <summary>
        /// 读取某分类的子分类
        /// </summary>
        public DataTable GetSortByParentId(int parentId)
        {
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "basesort] where [parentid]=" + parentId + " order by [id]";
            return DbHelper.ExecuteDataset(CommandType.Text, sql).Tables[0];
        }

        /// <summary>
        /// 读取所有一级分类
        /// </summary>
        public DataTable GetSortByParentId()
        {
            return GetSortByParentId(0);
        }

        /// <summary>
        /// 按分类名称读取分类
        /// </summary>
        public IDataReader GetSortBySortName(string sortName)
        {
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "basesort] where [sortname]=@sortname";
            DbParameter[] parms = { DbHelper.MakeInParam("@sortname", (DbType)OleDbType.VarWChar, 50, sortName) };
            return DbHelper.ExecuteReader(CommandType.Text, sql, parms);
        }

        /// <summary>
        /// 读取某分类类型(如Member)下的子分类
        /// </summary>
        public DataTable GetSortTypeChildSort(string sortType)
        {
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "basesort] where [parentid] in (select [id] from [" + BaseConfigs.GetTablePrefix + "basesort] where [sorttype]=@sorttype) order by [id]";
            DbParameter[] parms = { DbHelper.MakeInParam("@sorttype", (DbType)OleDbType.VarWChar, 32, sortType) };
            return DbHelper.ExecuteDataset(CommandType.Text, sql, parms).Tables[0];
        }

        /// <summary>
        /// 读取某分类类型的分类
        /// </summary>
        public DataTable GetTypeSort(string sortType)
        {
            string sql = "select * from [" + BaseConfigs.GetTablePrefix + "basesort] where [sorttype]=@sorttype order by [id]";
            DbParameter[] parms = { DbHelper.MakeInParam("@sorttype", (DbType)OleDbType.VarWChar, 32, sortType) };
            return DbHelper.ExecuteDataset(CommandType.Text, sql, parms).Tables[0];
        }

        /// <summary>
        /// 分类编号及其所有子分类编号, 逗号分隔
        /// </summary>
        public void GetSortIdStr(ref string str, int sortid)
        {
            str += (str.Length > 0 ? "," : "") + sortid;
            foreach (DataRow dr in GetSortByParentId(sortid).Rows)
                GetSortIdStr(ref str, int.Parse(dr["id"].ToString()));
        }

        /// <summary>
        /// 分类是否有商品使用
        /// </summary>
        public bool IsSortIdInUseProduct(int id)
        {
            string sql = "select count(0) from [" + BaseConfigs.GetTablePrefix + "product] where [sortid]=" + id + " and [state]<>'已删除'";
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql), 0) > 0;
        }

        /// <summary>
        /// 分类是否有会员使用
        /// </summary>
        public bool IsSortIdInUseMember(int id)
        {
            string sql = "select count(0) from [" + BaseConfigs.GetTablePrefix + "member] where [sortid]=" + id + " and [state]<>'已删除'";
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql), 0) > 0;
        }

        /// <summary>
        /// 供应商是否有商品使用
        /// </summary>
        public bool IsSortIdInUseProvider(int id)
        {
            string sql = "select count(0) from [" + BaseConfigs.GetTablePrefix + "product] where [providerid]=" + id + " and [state]<>'已删除'";
            return Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql), 0) > 0;
        }
        #endregion
    }
}
