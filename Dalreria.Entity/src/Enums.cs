/*
 * Named constants shared by the data layer: config keys and permission names that follow stored
 * rows, store column names, OleDb parameter type codes, product category ids and a record ordering
 * value. Members without explicit values are numbered from 0 in declaration order, so inserting
 * one in the middle shifts the numbers of those after it.
 */
namespace Dalreria.Entity
{
    /// <summary>
    /// 系统配置简称 (crm_config.configshortname)
    /// </summary>
    public enum ConfigShortName
    {
        /// <summary>
        /// Spelling and case follow the stored short names exactly, for example Statementremark
        /// keeps its lower-case r next to StatementTitle.
        /// </summary>
        Account,
        AccountBank,
        AccountNumber,
        AdEnter,
        ClientStatementsDir,
        CompanyBank,
        DefaultCarNum,
        FeedRow,
        Greeting,
        IntegralMultiple,
        Name,
        Notice,
        Notice1,
        Notice2,
        Notice3,
        Notice4,
        Notice5,
        NoticeTitle,
        PZR_DHT,
        PointRate,
        PointRule,
        SanHuDir,
        ShortComment,
        StatementBank,
        StatementBankCode,
        StatementBankUser,
        StatementInUse,
        StatementItem1,
        StatementItem2,
        StatementItem3,
        StatementItem4,
        StatementItem5,
        StatementTitle,
        Statementremark,
        Statementremark1,
        Statementremark2,
        Statementremark3,
        Statementremark4,
        Statementremark5,
        Statementtips,
        TFBT,
        TFText1,
        TFText2,
        TFText3,
        TFText4,
        TFText5,
        TemHead,
        TicketBlankRows,
        TicketBrand,
        YHQSJB,
        timescardNegative
    }

    /// <summary>
    /// 权限名 (crm_adminpower.power)
    /// </summary>
    public enum PowerName
    {
        /// <summary>
        /// The frm_ entries name forms, while the Chinese entries are written as section_action;
        /// only appending keeps the existing numbers.
        /// </summary>
        frm_BillHome,
        frm_ProductView,
        frm_MemberView,
        frm_Sendmsg,
        frm_AwakeView,
        frm_MoneyInOut,
        客户信息_新增删除客户,
        客户信息_查看客户信息,
        客户信息_办理套餐,
        客户信息_充值,
        客户信息_删除客户,
        客户信息_还款,
        客户信息_挂失与启用,
        查询统计_客户积分排行,
        查询统计_客户欠款统计,
        查询统计_客户消费总额排行,
        查询统计_客户还款记录,
        查询统计_客户充值记录,
        商品库存_添加商品,
        商品库存_添加入库,
        商品库存_添加出库,
        商品库存_操作盘点,
        商品库存_单据管理,
        商品库存_编辑,
        商品库存_删除,
        商品库存_清零库存,
        商品库存_查询报表_入库单,
        商品库存_查询报表_出库单,
        商品库存_查询报表_出入库明细,
        商品库存_查询报表_盘点单,
        商品库存_查询报表_盘点明细,
        顾客留存
    }

    /// <summary>
    /// 仓库列名
    /// </summary>
    public enum BaseSort_Store
    {
        Store0,
        Store1,
        Store2,
        Store3
    }

    /// <summary>
    /// 参数类型, 值为 OleDbType 代码
    /// </summary>
    public enum DataType
    {
        /// <summary>
        /// These numbers equal the OleDbType codes Integer, Double, Currency, Date, VarChar and
        /// VarWChar, so a member can be cast straight to OleDbType.
        /// </summary>
        Int = 3,
        Double = 5,
        Money = 6,
        DateTime = 7,
        Varchar = 200,
        NVarChar = 202
    }

    /// <summary>
    /// 商品大类 (crm_basesort.id)
    /// </summary>
    public enum ProductBigSort
    {
        /// <summary>
        /// These are fixed ids, not positions; no member has 2, and default(ProductBigSort), which
        /// is 0, names no member.
        /// </summary>
        全部 = 1,
        商品 = 3,
        项目 = 4
    }

    /// <summary>
    /// 消费记录排序 (1 按日期倒序)
    /// </summary>
    public enum Status
    {
        /// <summary>
        /// The only member is 1, so default(Status), which is 0, names no member.
        /// </summary>
        UnClose = 1
    }
}
