/*
 * Records and reads stock movements in an OLE DB database. Order headers go to productinout, their
 * lines to productinoutitem, stocktake lines to productcheck, and member and package discount rows
 * to memberdinneritem and dinneritem. Each multi-statement write opens its own connection and
 * transaction and runs the header and line statements in a fixed order. It commits, or on any
 * exception rolls back and rethrows, and closes the connection in finally. The delete methods
 * first undo stock effects by joining product to the order's lines, then remove the header and the
 * lines, so the lines must still exist when the stock update runs. The read methods return open
 * readers over parameterised SQL, with optional filters added as text only when a value is
 * supplied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Dalreria.Entity;
using Dalreria.Config;
using System.Data.Common;
using Dalreria.Common;


namespace Dalreria.Data.Access
{
    public partial class DataProvider:Dalreria.Data.IDataProvider
    {

        #region 创建销售出库信息============================================
        /// <summary>
        /// 创建销售出库信息
        /// </summary>
        public void CreateProductOutInfo_temp(ProductInOutInfo info, ProductInOutItemInfo[] iteminfo)
        {
            // The header row gets storepos and storeposcol as the fixed literals '仓库A' and
            // 'Store1', not values from info, so any StorePos or StorePosCol set on the passed
            // object is not stored by this method.
            string sql1 = string.Format(
                "insert into [{0}productinout] " +
                "([inoutid],[type],[inouttype],[workerid],[providerid],[productkinds],[allprice],[addtime],[remark],[storepos],[storeposcol],[oldtransid]) " +
                "values " +
                "(@inoutid,@type,@inouttype,@workerid,@providerid,@productkinds,@allprice,@addtime,@remark,'仓库A','Store1',@oldtransid) "
                , BaseConfigs.GetTablePrefix
            );

            // Parameters are listed in the same order as their placeholders in sql1. OLE DB binds
            // command-text parameters by position, so reordering either list would put values into
            // the wrong columns.
            DbParameter[] p1 = {
                DbHelper.MakeInParam("@inoutid",OleDbType.VarChar,20,info.InOutId),
                DbHelper.MakeInParam("@type",OleDbType.VarChar,20,info.Type),
                DbHelper.MakeInParam("@inouttype",OleDbType.VarChar,20,info.InOutType),
                DbHelper.MakeInParam("@workerid",OleDbType.VarChar,20,info.WorkerId),
                DbHelper.MakeInParam("@providerid",OleDbType.Integer,4,info.ProviderId),
                DbHelper.MakeInParam("@productkinds",OleDbType.Integer,4,info.ProductKinds),
                DbHelper.MakeInParam("@allprice",OleDbType.Decimal,8,info.AllPrice),
                DbHelper.MakeInParam("@addtime",OleDbType.Date,8,info.AddTime),
                DbHelper.MakeInParam("@remark",OleDbType.VarChar,200,info.Remark),
                DbHelper.MakeInParam("@oldtransid",OleDbType.Integer,4,info.OldTransid)
            };

            // A new connection is opened so that the header and every line run in the one
            // transaction begun on it. The finally block closes it whether the commit or the
            // rollback ran.
            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction odt = conn.BeginTransaction())
            {
                try
                {
                    // The header goes in first, then one productinoutitem row per element of
                    // iteminfo. No statement here touches product stock, so this method only
                    // records the order.
                    DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql1, p1);
                    // An empty iteminfo array commits the header alone. A null array throws inside
                    // the try, which rolls the header back.
                    foreach (ProductInOutItemInfo item in iteminfo)
                    {
                        // The SQL text is the same on every pass; only the parameter values
                        // change. Each item's ProInOutId is used as given, so the caller must set
                        // it to info.InOutId, or the lines will not join to this header in the
                        // reads and deletes below.
                        string sql2 = string.Format(
                            "insert into [{0}productinoutitem] ([proinoutid],[productid],[amount],[price]) values (@proinoutid,@productid,@amount,@price) ",
                            BaseConfigs.GetTablePrefix
                        );

                        DbParameter[] p2 = {
                            DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,item.ProInOutId),
                            DbHelper.MakeInParam("@productid",OleDbType.VarChar,20,item.ProductId),
                            DbHelper.MakeInParam("@amount",OleDbType.Integer,4,item.Amount),
                            DbHelper.MakeInParam("@price",OleDbType.Decimal,8,item.Price)
                        };

                        DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql2, p2);
                    }
                    // Commit is reached only after every line insert succeeded, so a failure on
                    // any line also undoes the header.
                    odt.Commit();
                }
                catch(Exception ex)
                {
                    // Rollback followed by rethrow leaves the database as it was before the call
                    // and passes the error to the caller.
                    odt.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        #endregion

        #region 创建盘点信息ok
        /// <summary>
        /// 创建盘点信息ok
        /// </summary>
        public void CreateProductCheckInfo(ProductInOutInfo info, ProductCheckInfo[] checkinfo, int[,] store)
        {
            // The stocktake header uses the same productinout table but omits addtime, storepos,
            // storeposcol and oldtransid, so those columns take whatever the database supplies for
            // omitted columns.
            string sql1 = string.Format(
                "insert into [{0}productinout] " +
                "([inoutid],[type],[inouttype],[workerid],[providerid],[productkinds],[allprice],[remark]) " +
                "values " +
                "(@inoutid,@type,@inouttype,@workerid,@providerid,@productkinds,@allprice,@remark) ", 
                BaseConfigs.GetTablePrefix
            );

            DbParameter[] p1 = {
                DbHelper.MakeInParam("@inoutid",OleDbType.VarChar,20,info.InOutId),
                DbHelper.MakeInParam("@type",OleDbType.VarChar,20,info.Type),
                DbHelper.MakeInParam("@inouttype",OleDbType.VarChar,20,info.InOutType),
                DbHelper.MakeInParam("@workerid",OleDbType.VarChar,20,info.WorkerId),
                DbHelper.MakeInParam("@providerid",OleDbType.Integer,4,info.ProviderId),
                DbHelper.MakeInParam("@productkinds",OleDbType.Integer,4,info.ProductKinds),
                DbHelper.MakeInParam("@allprice",OleDbType.Decimal,8,info.AllPrice),
                DbHelper.MakeInParam("@remark",OleDbType.VarChar,200,info.Remark)
            };

            OleDbConnection conn = new OleDbConnection(DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction odt = conn.BeginTransaction())
            {
                try
                {
                    DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql1, p1);
                    // i indexes the rows of store in step with checkinfo. store must therefore
                    // have at least checkinfo.Length rows and four columns, with row i holding the
                    // new counts for store1 to store4 of checkinfo[i]. A short array throws inside
                    // the try and rolls everything back.
                    int i = 0;
                    // For each checked product, two statements run in order inside the
                    // transaction: a snapshot insert, then an overwrite of the product row.
                    foreach (ProductCheckInfo item in checkinfo)
                    {
                        // The insert copies the product's current store1 to store4 from the
                        // product table next to the supplied pre and after amounts. The check row
                        // therefore keeps the per-location stock from before the update, and
                        // DeleteProductCheckInfo restores from it. If no product row matches the
                        // id, the select yields nothing and no check row is written.
                        string sql2 = string.Format(
                            "insert into [{0}productcheck] ([proinoutid],[productid],[preamount],[afteramount],[inprice],[store1],[store2],[store3],[store4]) select @proinoutid,@productid,@preamount,@afteramount,@inprice,[store1],[store2],[store3],[store4] from [{0}product] where [productid]=@productid ",
                            BaseConfigs.GetTablePrefix
                        );

                        DbParameter[] p2 = {
                            DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,item.ProInOutId),
                            DbHelper.MakeInParam("@productid",OleDbType.VarChar,20,item.ProductId),
                            DbHelper.MakeInParam("@preamount",OleDbType.Integer,4,item.PreAmount),
                            DbHelper.MakeInParam("@afteramount",OleDbType.Integer,8,item.AfterAmount),
                            DbHelper.MakeInParam("@inprice",OleDbType.Decimal,8,item.InPrice)
                        };

                        DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql2, p2);

                        // The product row is then overwritten: store becomes AfterAmount and each
                        // location column takes store[i,0..3]. The snapshot insert must run before
                        // this update, or it would copy the new values instead of the old ones.
                        string sql3 = string.Format(
                            "update [{0}product] set [store]=@afteramount,[store1]=@store1,[store2]=@store2,[store3]=@store3,[store4]=@store4 where [productid]=@productid ",
                            BaseConfigs.GetTablePrefix
                        );

                        DbParameter[] p3 = {
                            DbHelper.MakeInParam("@afteramount",OleDbType.Integer,8,item.AfterAmount),
                            DbHelper.MakeInParam("@store1",OleDbType.Integer,8,store[i,0]),
                            DbHelper.MakeInParam("@store2",OleDbType.Integer,8,store[i,1]),
                            DbHelper.MakeInParam("@store3",OleDbType.Integer,8,store[i,2]),
                            DbHelper.MakeInParam("@store4",OleDbType.Integer,8,store[i,3]),
                            DbHelper.MakeInParam("@productid",OleDbType.VarChar,20,item.ProductId)
                        };
                        DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql3, p3);
                        // i advances only after both statements for the item ran, keeping it
                        // aligned with the foreach position.
                        i++;
                    }
                    odt.Commit();
                }
                catch (Exception ex)
                {
                    odt.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        #endregion

        #region 删除入库信息ok
        /// <summary>
        /// 删除入库信息ok
        /// </summary>
        public void DeleteProductInInfo(string inoutid)
        {
            string sql = string.Empty;
            DbParameter[] p0 = { DbHelper.MakeInParam("@inoutid",OleDbType.VarChar,20,inoutid) };
            // Reads which store column the in order was booked to, outside the transaction.
            // ToLower makes the comparison below case-insensitive, so 'Store1' becomes 'store1'. A
            // missing row or a null column reaches Convert.ToString as null or DBNull, which gives
            // an empty string, so the total-only branch runs.
            string storeposcol = Convert.ToString(DbHelper.ExecuteScalar(CommandType.Text,
                string.Format("select [storeposcol] from [{0}productinout] where [inoutid]=@inoutid ",
                BaseConfigs.GetTablePrefix), p0)
                ).ToLower();
            // Only the four known column names are placed into the SQL text, because a column name
            // cannot be a parameter; any other value adjusts the total store alone. Example: an in
            // order of 5 units on store2 takes store from 10 to 5 and store2 from 6 to 1 for that
            // product.
            if(storeposcol=="store1" || 
                storeposcol=="store2" || 
                storeposcol=="store3" || 
                storeposcol=="store4")
                sql = string.Format(
                    "update [{0}product] p inner join [{0}productinoutitem] pc on p.[productid]=pc.[productid] set p.[store]=p.[store]-pc.[amount],p.[{1}]=p.[{1}]-pc.[amount] where pc.[proinoutid]=@proinoutid ",
                    BaseConfigs.GetTablePrefix, storeposcol
                );
            else
                sql = string.Format(
                    "update [{0}product] p inner join [{0}productinoutitem] pc on p.[productid]=pc.[productid] set p.[store]=p.[store]-pc.[amount] where pc.[proinoutid]=@proinoutid ",
                    BaseConfigs.GetTablePrefix
                );
            string sql2 = string.Format("delete from [{0}productinout] where [inoutid]=@inoutid ",
                BaseConfigs.GetTablePrefix
                );
            string sql3 = string.Format("delete from [{0}productinoutitem] where [proinoutid]=@proinoutid ",
                BaseConfigs.GetTablePrefix
                );
            // Each statement gets its own parameter array, so no parameter object is shared
            // between commands.
            DbParameter[] p1 = { DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,inoutid) };
            DbParameter[] p2 = { DbHelper.MakeInParam("@inoutid",OleDbType.VarChar,20,inoutid) };
            DbParameter[] p3 = { DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,inoutid) };

            OleDbConnection conn = new OleDbConnection(Dalreria.Data.Access.DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction odt = conn.BeginTransaction())
            {
                try
                {
                    // Stock is reduced before the deletes because the update joins through the
                    // productinoutitem rows that sql3 removes. Running sql3 first would leave the
                    // update nothing to join.
                    DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql, p1);
                    DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql2, p2);
                    DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql3, p3);
                    odt.Commit();
                }
                catch (Exception ex)
                {
                    odt.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        #endregion

        #region 删除出库信息ok
        /// <summary>
        /// 删除出库信息ok
        /// </summary>
        public void DeleteProductOutInfo(string inoutid)
        {
            string sql = string.Empty;
            DbParameter[] p0 = { DbHelper.MakeInParam("@inoutid",OleDbType.VarChar,20,inoutid) };
            // Reads the source column, arrival column and type of the out order to decide how
            // stock is given back.
            DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, 
                string.Format("select [storeposcol],[storeposcolarrive],[inouttype] from [{0}productinout] where [inoutid]=@inoutid ",
                BaseConfigs.GetTablePrefix), p0);
            try
            {
                // Each row the select returns is reversed in its own connection and transaction.
                // With no matching row the loop body never runs and nothing changes.
                while (dr.Read())
                {
                    string storeposcol=dr["storeposcol"].ToString().ToLower();
                    string storeposcolarrive=dr["storeposcolarrive"].ToString().ToLower();
                    string inouttype = dr["inouttype"].ToString();
                    // For an ordinary out order the amounts are added back to both the total store
                    // and the source column. When no known column was recorded, only the total is
                    // restored.
                    if (storeposcol == "store1" ||
                        storeposcol == "store2" ||
                        storeposcol == "store3" ||
                        storeposcol == "store4")
                    {
                        // For a transfer (inouttype '库存调拨') the total is left alone and units move
                        // back from the arrival column to the source column. Example: 3 units
                        // moved from store1 to store2 are undone by store1 + 3 and store2 - 3.
                        if (inouttype == "库存调拨")
                        {
                            // Both column names must be one of the four known names before they
                            // are placed into the SQL text.
                            if (storeposcolarrive == "store1" ||
                                storeposcolarrive == "store2" ||
                                storeposcolarrive == "store3" ||
                                storeposcolarrive == "store4")
                            {
                                sql =
                                            string.Format(
                                                "update [{0}product] p inner join [{0}productinoutitem] pc on p.[productid]=pc.[productid] set p.[{1}]=p.[{1}]+pc.[amount],p.[{2}]=p.[{2}]-pc.[amount] where pc.[proinoutid]=@proinoutid ",
                                                BaseConfigs.GetTablePrefix, storeposcol, storeposcolarrive
                                            );
                            }
                        }
                        else
                            sql =
                                string.Format(
                                    "update [{0}product] p inner join [{0}productinoutitem] pc on p.[productid]=pc.[productid] set p.[store]=p.[store]+pc.[amount],p.[{1}]=p.[{1}]+pc.[amount] where pc.[proinoutid]=@proinoutid ",
                                    BaseConfigs.GetTablePrefix, storeposcol
                                );
                    }
                    else
                        sql =
                            string.Format(
                                "update [{0}product] p inner join [{0}productinoutitem] pc on p.[productid]=pc.[productid] set p.[store]=p.[store]+pc.[amount] where pc.[proinoutid]=@proinoutid ",
                                BaseConfigs.GetTablePrefix
                            );
                    string sql2 = string.Format("delete from [{0}productinout] where [inoutid]=@inoutid ",
                        BaseConfigs.GetTablePrefix
                        );
                    string sql3 = string.Format("delete from [{0}productinoutitem] where [proinoutid]=@proinoutid ",
                        BaseConfigs.GetTablePrefix
                        );
                    DbParameter[] p1 = { DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,inoutid) };
                    DbParameter[] p2 = { DbHelper.MakeInParam("@inoutid",OleDbType.VarChar,20,inoutid) };
                    DbParameter[] p3 = { DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,inoutid) };

                    // A new connection and transaction are opened for each row while dr stays
                    // open. The transaction covers the update and both deletes, but not the select
                    // that chose them.
                    OleDbConnection conn = new OleDbConnection(Dalreria.Data.Access.DbHelper.ConnectionString);
                    conn.Open();
                    using (OleDbTransaction odt = conn.BeginTransaction())
                    {
                        try
                        {
                            // As in DeleteProductInInfo, the stock update runs before sql3 deletes
                            // the lines it joins through.
                            DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql, p1);
                            DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql2, p2);
                            DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql3, p3);
                            odt.Commit();
                        }
                        catch (Exception ex)
                        {
                            odt.Rollback();
                            throw ex;
                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }
            }
            finally
            {
               // The reader is disposed even when a rollback rethrows out of the loop.
               if (dr != null) dr.Dispose();
            } 
        }
        #endregion

        #region 删除盘点信息
        /// <summary>
        /// 删除盘点信息
        /// </summary>
        public void DeleteProductCheckInfo(string inoutid)
        {
            // Undoing a stocktake sets the product back to the snapshot saved at creation instead
            // of applying a difference. store takes preamount, and store1 to store4 take the
            // copied values. Example: a check that moved store from 8 to 10 sets it to 8 again.
            string sql = string.Format(
                    "update [{0}product] p inner join [{0}productcheck] pc on p.[productid]=pc.[productid] set p.[store]=pc.[preamount],p.[store1]=pc.[store1],p.[store2]=pc.[store2],p.[store3]=pc.[store3],p.[store4]=pc.[store4] where pc.[proinoutid]=@proinoutid ",
                    BaseConfigs.GetTablePrefix
                );

            string sql2 = string.Format("delete from [{0}productinout] where [inoutid]=@inoutid ",
                BaseConfigs.GetTablePrefix
                );
            string sql3 = string.Format("delete from [{0}productcheck] where [proinoutid]=@proinoutid ",
                BaseConfigs.GetTablePrefix
                );
            DbParameter[] p1 = { DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,inoutid) };
            DbParameter[] p2 = { DbHelper.MakeInParam("@inoutid",OleDbType.VarChar,20,inoutid) };
            DbParameter[] p3 = { DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,inoutid) };

            OleDbConnection conn = new OleDbConnection(Dalreria.Data.Access.DbHelper.ConnectionString);
            conn.Open();
            using (OleDbTransaction odt = conn.BeginTransaction())
            {
                try
                {
                    // The restore must run before sql3, because it reads preamount and the store
                    // snapshot from the productcheck rows that sql3 deletes.
                    DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql, p1);
                    DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql2, p2);
                    DbHelper.ExecuteNonQuery(odt, CommandType.Text, sql3, p3);
                    odt.Commit();
                }
                catch (Exception ex)
                {
                    odt.Rollback();
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        #endregion

        #region 获取入库出库信息ok============================================
        /// <summary>
        /// 获取入库出库信息ok
        /// </summary>
        /// <param name="startdate">开始日期</param>
        /// <param name="enddate">结束日期</param>
        /// <param name="type">入库或出库</param>
        /// <param name="inouttype">如果提供此参数，则输出相应的信息[二级类别],可以为空</param>
        /// <param name="providerid">指定的供应商id[可选],如果不大于0，则为全部</param>
        /// <param name="workerid">如果提供此参数，则输出相应的操作员[可选],如果不大于0，则为全部</param>
        public IDataReader GetProductInOutDr(DateTime startdate, DateTime enddate, string type, string inouttype, int providerid, string workerid)
        {
            // Parameters are added in the order their placeholders appear in the final SQL: type,
            // startdate, enddate, then inouttype and workerid only when those filters are used.
            // This matches OLE DB's positional binding.
            List<DbParameter> p = new List<DbParameter>();
            p.Add(DbHelper.MakeInParam("@type",OleDbType.VarChar,20,type));
            p.Add(DbHelper.MakeInParam("@startdate",OleDbType.Date,8,startdate));
            p.Add(DbHelper.MakeInParam("@enddate",OleDbType.Date,8,enddate));
            // An empty inouttype turns that filter off. A null one throws at Length.
            if (inouttype.Length >= 1) p.Add(DbHelper.MakeInParam("@inouttype",OleDbType.VarChar,20,inouttype));
            // workerid filters only when Utils.StrToInt(workerid, 0) is above 0, so '0' means
            // every operator.
            if (Utils.StrToInt(workerid, 0) > 0) p.Add(DbHelper.MakeInParam("@workerid",OleDbType.VarChar,20,workerid));

            // inouttype and workerid are reused from here on to hold SQL fragments, so their
            // original values are not available below.
            inouttype = inouttype.Length >= 1 ? " and [inouttype]=@inouttype " : " ";
            // providerid is an int and is formatted straight into the text. Values below 1 drop
            // the filter.
            string providerid_str = providerid >= 1 ? string.Format(" and [providerid]={0} ", providerid) : " ";
            workerid = Utils.StrToInt(workerid, 0) > 0 ? " and [workerid]=@workerid " : " ";

            // The date range is half-open (addtime >= startdate and < enddate), so an enddate of
            // the next day's midnight covers a whole day. Rows are ordered by addtime.
            string sql =
                string.Format(
                "select * from [{0}productinout] where [type]=@type and [addtime]>=@startdate and [addtime]<@enddate {1} {2} {3} order by [addtime] ",
                BaseConfigs.GetTablePrefix,inouttype,providerid_str,workerid
            );

            return DbHelper.ExecuteReader(CommandType.Text, sql, p.ToArray());
        }
        /// <summary>
        /// 获取商品出库信息--明细ok
        /// </summary>
        /// <param name="proinoutid">单号</param>
        public IDataReader GetProductInOutItemDr(string proinoutid)
        {
            // Returns every line of one order by its id, in no set order.
            string sql =
                string.Format("select * from [{0}productinoutitem] where [proinoutid]=@proinoutid ",BaseConfigs.GetTablePrefix);
            DbParameter[] p = {
                DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,proinoutid)
            };

            return DbHelper.ExecuteReader(CommandType.Text, sql, p);
        }
        /// <summary>
        /// 获取商品出库信息--明细--报表
        /// </summary>
        /// <param name="startdate">开始日期</param>
        /// <param name="enddate">结束日期</param>
        public IDataReader GetProductInOutItemDr(DateTime startdate,DateTime enddate,string type)
        {
            // An empty type lists lines of every type. The right join starts from
            // productinoutitem, but the where clause on p.[addtime] drops lines without a header,
            // because their addtime is null.
            string p_type = type.Length == 0 ? "" : " and p.[type]=@type ";
            string sql =
                string.Format(
                "select p.[type],p.[inouttype],p.[addtime],p.[storepos],p.[remark],pi.[productid],pi.[amount],pi.[price] from [{0}productinout] p right join [{0}productinoutitem] pi on p.[inoutid]=pi.[proinoutid] where p.[addtime]>=@startdate and p.[addtime]<@enddate {1} order by p.[addtime] ",
                BaseConfigs.GetTablePrefix, p_type
            );
            List<DbParameter> p = new List<DbParameter>();
            p.Add(DbHelper.MakeInParam("@startdate",OleDbType.Date,8,startdate));
            p.Add(DbHelper.MakeInParam("@enddate",OleDbType.Date,8,enddate));
            // @type is added last because its placeholder follows the two date placeholders in the
            // text.
            if (type.Length != 0) p.Add(DbHelper.MakeInParam("@type",OleDbType.VarChar,20,type));

            return DbHelper.ExecuteReader(CommandType.Text, sql, p.ToArray());
        }
        #endregion

        #region 获取盘点信息ok
        /// <summary>
        /// 获取盘点信息ok
        /// </summary>
        /// <param name="startdate">开始日期</param>
        /// <param name="enddate">结束日期</param>
        public IDataReader GetProductCheckDr(DateTime startdate, DateTime enddate, string workerid)
        {
            List<DbParameter> p = new List<DbParameter>();
            p.Add(DbHelper.MakeInParam("@startdate",OleDbType.Date,8,startdate));
            p.Add(DbHelper.MakeInParam("@enddate",OleDbType.Date,8,enddate));
            // As in GetProductInOutDr, the workerid filter and its parameter apply only when
            // Utils.StrToInt(workerid, 0) is above 0.
            if (Utils.StrToInt(workerid, 0) > 0) p.Add(DbHelper.MakeInParam("@workerid",OleDbType.VarChar,20,workerid));

            workerid = Utils.StrToInt(workerid, 0) > 0 ? " and [workerid]=@workerid " : " ";
            // type is fixed to '盘点', so only stocktake headers are returned, over the same
            // half-open date range. No order by is given.
            string sql =
                string.Format(
                "select * from [{0}productinout] where [type]='盘点' and [addtime]>=@startdate and [addtime]<@enddate {1} ",
                BaseConfigs.GetTablePrefix,workerid
            );
            return DbHelper.ExecuteReader(CommandType.Text, sql, p.ToArray());
        }
        /// <summary>
        /// 获取盘点信息--明细--
        /// </summary>
        /// <param name="proinoutid">单号</param>
        public IDataReader GetProductCheckItemDr(string proinoutid)
        {
            string sql =
                string.Format("select * from [{0}productcheck] where [proinoutid]=@proinoutid ",BaseConfigs.GetTablePrefix);
            DbParameter[] p = {
                DbHelper.MakeInParam("@proinoutid",OleDbType.VarChar,20,proinoutid)
            };

            return DbHelper.ExecuteReader(CommandType.Text, sql, p);
        }
        /// <summary>
        /// 获取盘点信息--明细--报表
        /// </summary>
        /// <param name="startdate">开始日期</param>
        /// <param name="enddate">结束日期</param>
        public IDataReader GetProductCheckItemDr(DateTime startdate, DateTime enddate)
        {
            // Joins each stocktake line to its header and keeps only '盘点' headers in the half-open
            // range. As above, lines without a header drop out through the where clause.
            string sql =
                string.Format(
                "select p.[type],p.[addtime],pc.[productid],pc.[preamount],pc.[afteramount],pc.[inprice] from [{0}productinout] p right join [{0}productcheck] pc on p.[inoutid]=pc.[proinoutid] where p.[type]='盘点' and p.[addtime]>=@startdate and p.[addtime]<@enddate order by p.[addtime] ",
                BaseConfigs.GetTablePrefix
            );
            DbParameter[] p = {
                DbHelper.MakeInParam("@startdate",OleDbType.Date,8,startdate),
                DbHelper.MakeInParam("@enddate",OleDbType.Date,8,enddate)
            };
            return DbHelper.ExecuteReader(CommandType.Text, sql, p);
        }
        #endregion

        #region 其他函数
        /// <summary>
        /// 是否存在订单号ok
        /// </summary>
        public bool IsExistProductInOutID(string inoutid)
        {
            // count(0) counts the headers with this id. The method returns true when there is at
            // least one.
            string sql = string.Format("select count(0) from [{0}productinout] where [inoutid]=@inoutid", BaseConfigs.GetTablePrefix);
            DbParameter[] p = {
                DbHelper.MakeInParam("@inoutid",OleDbType.VarChar,20,inoutid)
            };
            int v = (int)DbHelper.ExecuteScalar(CommandType.Text, sql, p);
            if(v>=1)return true;
            return false;
        }
        #endregion



        #region 会员价控制

        /// <summary>
        /// 创建会员折扣菜式信息
        /// </summary>
        public void CreateMemberDinnerItem(MemberDinnerItemInfo info)
        {
            // id is not in the column list, so the database supplies it. GetMemberDinnerItemInfo
            // reads it back.
            string sql = string.Format(@" insert into [{0}memberdinneritem] ([cardid],[dinnerid],[dinnersaleid],[productid],[lasttime],[discount],
                                            [dinnertype],[timelimitarea],[timelimit],[timelimittype]) values (@cardid,@dinnerid,@dinnersaleid,@productid,@lasttime,@discount,@dinnertype,@timelimitarea,@timelimit,@timelimittype)", BaseConfigs.GetTablePrefix);
            // Parameter order follows the column list. lasttime is bound as text, while
            // GetMemberDinnerItemDr(string) compares it numerically through Val.
            DbParameter[] p = {
                DbHelper.MakeInParam("@cardid",OleDbType.VarChar,20,info.CardId),
                DbHelper.MakeInParam("@dinnerid",OleDbType.Integer,4,info.DinnerId),
                DbHelper.MakeInParam("@dinnersaleid",OleDbType.Integer,4,info.DinnerSaleId),
                DbHelper.MakeInParam("@productid",OleDbType.VarChar,20,info.ProductId),
                DbHelper.MakeInParam("@lasttime",OleDbType.VarChar,20,info.LastTime),
                DbHelper.MakeInParam("@discount",OleDbType.Double,1,info.Discount),
                DbHelper.MakeInParam("@dinnertype",OleDbType.VarChar,20,info.DinnerType),
                DbHelper.MakeInParam("@timelimitarea",OleDbType.Integer,4,info.TimeLimitArea),
                DbHelper.MakeInParam("@timelimit",OleDbType.Integer,4,info.TimeLimit),
                DbHelper.MakeInParam("@timelimittype",OleDbType.VarChar,20,info.TimeLimitType)
            };
            // Runs as a single statement, with no transaction passed.
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, p);
        }


        /// <summary>
        /// 获取指定会员卡的会员折扣菜式信息
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        public IDataReader GetMemberDinnerItemDr(string cardid, int dinnersaleid)
        {
            // Items are joined to their dinnersale row on card, package and sale id, so an item
            // without a matching sale is not listed; the highest ids come first. This overload
            // applies no cancel or expiry filter, unlike the one below.
            string sql = string.Format(@" select a.[id],a.[cardid],a.[dinnerid],a.[dinnersaleid],a.[dinnertype],a.[discount],
		    a.[lasttime],a.[productid],a.[timelimitarea],a.[timelimit],a.[timelimittype],b.[endtime] 
            from [{0}memberdinneritem] a inner join [{0}dinnersale] b 
            on a.[cardid]=b.[cardid] and a.[dinnerid]=b.[dinnerid] and a.[dinnersaleid]=b.[id] 
            where a.[dinnersaleid]=@dinnersaleid and a.[cardid]=@cardid 
            order by a.[id] desc", BaseConfigs.GetTablePrefix);
            // The parameters follow the placeholder order in the where clause: @dinnersaleid, then
            // @cardid.
            DbParameter[] p = {
                DbHelper.MakeInParam("@dinnersaleid",OleDbType.Integer,4,dinnersaleid),
                DbHelper.MakeInParam("@cardid",OleDbType.VarChar,20,cardid)
		    };
            return DbHelper.ExecuteReader(CommandType.Text, sql, p);
        }

        /// <summary>
        /// 获取指定会员卡的会员折扣菜式信息
        /// </summary>
        /// <param name="cardid">会员卡号</param>
        public IDataReader GetMemberDinnerItemDr(string cardid)
        {
            // Lists only items that can still be used. The sale must not be cancelled, and its
            // endtime must be today or later (datediff in days from now of 0 or more). A '计次' item
            // also needs Val(lasttime) of at least 1, while '折扣' and '不限次/免费' items pass whatever
            // lasttime holds. Example: a '计次' row with lasttime '1' is listed, one with '0' is
            // not.
            string sql = string.Format(@"
                        select a.[id],a.[cardid],a.[dinnerid],a.[dinnersaleid],a.[dinnertype],a.[discount],
		                    a.[lasttime],a.[productid],a.[timelimitarea],a.[timelimit],a.[timelimittype],b.[endtime] 
                        from [{0}memberdinneritem] a inner join [{0}dinnersale] b 
                        on a.[cardid]=b.[cardid] and a.[dinnerid]=b.[dinnerid] and a.[dinnersaleid]=b.[id] 
                        where a.[cardid]=@cardid and b.[iscancel]=No and datediff('d',now(),b.[endtime])>=0 
                        and ((Val(a.[lasttime])>=1 and a.[dinnertype]='计次') or a.[dinnertype]='折扣' or a.[dinnertype]='不限次/免费') 
                        order by a.[id] desc", BaseConfigs.GetTablePrefix);
            DbParameter[] p = {
                DbHelper.MakeInParam("@cardid",OleDbType.VarChar,20,cardid)
		    };
            return DbHelper.ExecuteReader(CommandType.Text, sql, p);
        }

        /// <summary>
        /// 获取会员折扣信息
        /// </summary>
        /// <param name="id">编号</param>
        public MemberDinnerItemInfo GetMemberDinnerItemInfo(int id)
        {
            // Stays null when no row has this id.
            MemberDinnerItemInfo info = null;
            string sql = string.Format("select * from [{0}memberdinneritem] where [id]=@id ", BaseConfigs.GetTablePrefix);
            DbParameter[] p = {
                DbHelper.MakeInParam("@id",OleDbType.Integer,4,id)
            };
            using (DbDataReader dr = DbHelper.ExecuteReader(CommandType.Text, sql, p))
            {
                while (dr.Read())
                {
                    info = new MemberDinnerItemInfo();
                    // Numeric columns go through ToString and int.Parse, so a DBNull in one of
                    // them gives an empty string and Parse throws a FormatException.
                    info.Id = int.Parse(dr["id"].ToString());
                    info.CardId = dr["cardid"].ToString();
                    info.DinnerId = int.Parse(dr["dinnerid"].ToString());
                    info.ProductId = dr["productid"].ToString();
                    info.LastTime = dr["lasttime"].ToString();
                    info.Discount = Convert.ToDouble(dr["discount"].ToString());
                    info.DinnerType = dr["dinnertype"].ToString();
                    info.DinnerSaleId = int.Parse(dr["dinnersaleid"].ToString());
                    info.TimeLimitArea = int.Parse(dr["timelimitarea"].ToString());
                    info.TimeLimit = int.Parse(dr["timelimit"].ToString());
                    info.TimeLimitType = dr["timelimittype"].ToString();
                }
                dr.Close();
            }
            return info;
        }
        /// <summary>
        /// 会员是否享有指定的套餐
        /// </summary>
        public bool IsHaveMemberDiner(string cardid, int dinnerid)
        {
            // The condition where 1=1 does not change the result.
            string sql = string.Format("select count(id) from [{0}memberdinneritem] where 1=1 and [cardid]=@cardid and [dinnerid]=@dinnerid", BaseConfigs.GetTablePrefix);
            DbParameter[] p = {
                DbHelper.MakeInParam("@cardid",OleDbType.VarChar,20,cardid),
                DbHelper.MakeInParam("@dinnerid",OleDbType.Integer,4,dinnerid)
            };
            // Utils.StrToInt is called with -1 as its fallback. Any count above 0 means the card
            // holds at least one item of that package.
            int rowcount = Utils.StrToInt(DbHelper.ExecuteScalar(CommandType.Text, sql, p), -1);
            return rowcount > 0 ? true : false;
        }
        
        #endregion


        #region 套餐

        /// <summary>
        /// 创建套餐详细
        /// </summary>
        public void CreateDinnerItemInfo(DinnerItemInfo info)
        {
            // Package lines have no card column and keep their count in the integer times column.
            // memberdinneritem rows carry a cardid and keep the count as lasttime text.
            string sql = string.Format(@" insert into [{0}dinneritem] (dinnerid,productid,discount,times,dinnertype,timelimitarea,timelimit,timelimittype) values 
                                            (@dinnerid,@productid,@discount,@times,@dinnertype,@timelimitarea,@timelimit,@timelimittype)", BaseConfigs.GetTablePrefix);
            DbParameter[] p = {
                DbHelper.MakeInParam("@dinnerid",OleDbType.Integer,4,info.DinnerId),
                DbHelper.MakeInParam("@productid",OleDbType.VarChar,20,info.ProductId),
                DbHelper.MakeInParam("@discount",OleDbType.Double,1,info.Discount),
                DbHelper.MakeInParam("@times",OleDbType.Integer,4,info.Times),
                DbHelper.MakeInParam("@dinnertype",OleDbType.VarChar,20,info.DinnerType),
                DbHelper.MakeInParam("@timelimitarea",OleDbType.Integer,4,info.TimeLimitArea),
                DbHelper.MakeInParam("@timelimit",OleDbType.Integer,4,info.TimeLimit),
                DbHelper.MakeInParam("@timelimittype",OleDbType.VarChar,20,info.TimeLimitType)
            };
            DbHelper.ExecuteNonQuery(CommandType.Text, sql, p);
        }


        #endregion
    }
}
