/*
 * Draws a member's package-sale receipt onto a Graphics surface, either as a wide bordered sheet
 * or as a narrow ticket. The caller first sets BillType, CardId, DinnerId and DinnerSaleId, then
 * calls DrawDinner from a print handler. DrawDinner re-queries the database into static tables
 * through Bind_Dinner and passes the Graphics to one of two drawing routines. Each routine resets
 * shared static layout state (margins, width, row height, fonts, brush) and then moves the fontY
 * and dLineY cursors down row by row as it draws. Because all state is static, two prints running
 * at the same time would overwrite each other's data and cursors.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalreria.Common;
using Dalreria.ControlList;
using Dalreria.Data;

namespace CRM.member
{
    /// <summary>
    /// 打印套餐小票
    /// </summary>
    public class Print_Dinner
    {
        /// <summary>
        /// 是小票还是要表
        /// </summary>
        private static string billType;
        /// <summary>
        /// Chooses the layout in DrawDinner: "Sale" draws the bordered sheet, "Ticket" draws the
        /// narrow ticket, and any other value (including null) draws nothing.
        /// </summary>
        public static string BillType
        {
            get { return Print_Dinner.billType; }
            set { Print_Dinner.billType = value; }
        }

        /// <summary>
        /// 卡ID
        /// </summary>
        private static string cardId;
        /// <summary>
        /// Card number used in every query that Bind_Dinner builds. It must be set before
        /// DrawDinner runs.
        /// </summary>
        public static string CardId
        {
            get { return Print_Dinner.cardId; }
            set { Print_Dinner.cardId = value; }
        }
        
        /// <summary>
        /// 车牌号
        /// </summary>
        private static string carNum;

        /// <summary>
        /// 打印的消费记录详细数据表
        /// </summary>
        private static DataTable DinnerDt;

        /// <summary>
        /// 消费记录中的套餐消费目的
        /// </summary>
        private static DataTable DinnerItemDt;

        /// <summary>
        /// 卡中的消费目的ID
        /// </summary>
        private static int dinnerId;
        /// <summary>
        /// Package id. It selects the crm_dinnersale row and the crm_memberdinneritem rows together
        /// with DinnerSaleId.
        /// </summary>
        public static int DinnerId
        {
            get { return Print_Dinner.dinnerId; }
            set { Print_Dinner.dinnerId = value; }
        }

        /// <summary>
        /// 卡中消费目的生成的ID
        /// </summary>
        private static int dinnerSaleId;
        /// <summary>
        /// Id of one particular sale of the package on this card. Together with DinnerId and CardId
        /// it narrows the sale query to a single row.
        /// </summary>
        public static int DinnerSaleId
        {
            get { return Print_Dinner.dinnerSaleId; }
            set { Print_Dinner.dinnerSaleId = value; }
        }

        /// <summary>
        /// 打印的会员数据
        /// </summary>
        private static DataTable MemberDt;


        /// <summary>
        /// 打印套餐
        /// </summary>
        public static void DrawDinner(Graphics g)
        {
            // Bind_Dinner runs on every call, so the data is re-read each time the print handler
            // fires instead of being cached between prints.
            switch (Print_Dinner.BillType)
            {
                case "Sale":
                    Bind_Dinner();
                    Print_Dinner.DrawDinnerBill(g); break;
                case "Ticket":
                    Bind_Dinner();
                    Print_Dinner.DrawTicket(g); break;
                default: break;
            }
        }

        /// <summary>
        /// SQL文本转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; for
            // example, O'Neil becomes O''Neil. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        private static void Bind_Dinner()
        {
            // Only the first row of MemberDt is read later. If the card is not in crm_member, that
            // Rows[0] access throws during drawing.
            Print_Dinner.MemberDt = DbHelper.ExecuteDataset("select cardid,telnum from [crm_member] where cardid='" + SqlText(Print_Dinner.cardId) + "'").Tables[0];
            // Joins the sale to its package definition to get the name, price and remark, and
            // skips rows where iscancel is true. The drawing routines read DinnerDt.Rows[0] for
            // the name, dates, price and realpay, so an empty result throws there.
            Print_Dinner.DinnerDt = DbHelper.ExecuteDataset("select ds.*,dn.dinnername,dn.dinnerprice,dn.dinnerremark from [crm_dinnersale] ds,[crm_Dinner] dn where ds.dinnerid=" + Print_Dinner.dinnerId + " and ds.[id]=" + Print_Dinner.dinnerSaleId + " and ds.dinnerid = dn.[Id] and ds.cardid = '" + SqlText(Print_Dinner.cardId.ToString()) + "' and ds.iscancel = false").Tables[0];
            // Loads the package's items for this card and sale, joined to crm_product for display
            // names. Items whose productid has no matching product row are dropped by the inner
            // join. Each remaining row becomes one item line on the receipt.
            Print_Dinner.DinnerItemDt = DbHelper.ExecuteDataset("select mdi.*,p.[productname] from [crm_memberdinneritem] as mdi,[crm_product] as p where mdi.[cardid]='" + SqlText(Print_Dinner.cardId) + "' and mdi.[dinnersaleid]=" + Print_Dinner.dinnerSaleId + " and mdi.[dinnerid]=" + Print_Dinner.DinnerId + " and mdi.[productid]=p.[productid]").Tables[0];
            // The plate text depends on how many cars the card has. One car prints its plate, two
            // or more print the fixed text "卡下所有车辆", and none prints an empty string.
            DataTable dt1 = DbHelper.ExecuteDataset("select carnum from [crm_cars] where cardid = '" + SqlText(Print_Dinner.cardId) + "'").Tables[0];
            if (dt1.Rows.Count == 1)
            {
                Print_Dinner.carNum = dt1.Rows[0]["carnum"].ToString();
            }
            else if (dt1.Rows.Count > 1)
            {
                Print_Dinner.carNum = "卡下所有车辆";
            }
            else
            {
                Print_Dinner.carNum = "";
            }
        }
        /// <summary>
        /// 绘制消费记录小票
        /// </summary>
        private static void DrawDinnerBill(Graphics g)
        {
            // Must run first. It returns margins, width, row height, fonts and the brush to the
            // sheet values and moves both cursors back to the top, so a previous ticket print
            // cannot leave the narrow layout in place.
            ResetPrintThing();
            string shopName = Utils.CutByteString(shopInfo.ShopName, 30);
            // Rough centering by character count, using 15 units per character and integer
            // division. A 6-character name gives 760/2 - 90/2 = 380 - 45 = 335.
            g.DrawString(shopName, Print_Dinner.font_title, Print_Dinner.myBrush, Print_Dinner.BillWidth / 2f - shopName.Length * 15 / 2, Print_Dinner.fontY);
            // The form label sits 67 units in from the right edge, on the same row as the shop
            // name.
            g.DrawString("套餐销售单", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.BillWidth - 67f, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            g.DrawString("打印时间：", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.MarginLeft, Print_Dinner.fontY);
            g.DrawString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.MarginLeft + 70f, Print_Dinner.fontY);
            // The text cursor moves 7 units further than the line cursor, so text sits inside each
            // table cell instead of on its top border. From the start (10, 10), fontY becomes 34
            // then 65 while dLineY becomes 34 then 58.
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight + 7f;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            // Top border of the member table. Every table row after this draws its own left, right
            // and column borders, then its bottom line after both cursors advance by TableHeight.
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            //会员信息
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.dLineX, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            // Cells use fixed offsets from the left border: a label at 0, a value at 70, a label
            // at 250, a value at 320, a label at 500, a value at 570, and the right border at
            // BillWidth. Text starts 5 units inside each cell.
            g.DrawString("卡　　号", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 70f, Print_Dinner.dLineY, Print_Dinner.dLineX + 70f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString(Print_Dinner.MemberDt.Rows[0]["cardid"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 70f + 5, Print_Dinner.fontY);

            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 250f, Print_Dinner.dLineY, Print_Dinner.dLineX + 250f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString("车牌号码", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 250f + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 320f, Print_Dinner.dLineY, Print_Dinner.dLineX + 320f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            // The plate text is shortened with Utils.CutByteString (limit 14) so it fits in the
            // cell between offsets 320 and 500.
            g.DrawString(Utils.CutByteString(Print_Dinner.carNum, 14), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 320f + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 500f, Print_Dinner.dLineY, Print_Dinner.dLineX + 500f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString("电　　话", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 500f + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 570f, Print_Dinner.dLineY, Print_Dinner.dLineX + 570f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString(Print_Dinner.MemberDt.Rows[0]["telnum"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 570f + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.BillWidth, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            //套餐信息
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.dLineX, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString("所办套餐", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 70f, Print_Dinner.dLineY, Print_Dinner.dLineX + 70f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            // Package name shortened with Utils.CutByteString (limit 28) to fit between offsets 70
            // and 250.
            g.DrawString(Utils.CutByteString(Print_Dinner.DinnerDt.Rows[0]["dinnername"].ToString(), 28), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 70f + 5, Print_Dinner.fontY);

            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 250f, Print_Dinner.dLineY, Print_Dinner.dLineX + 250f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString("办理时间", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 250f + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 320f, Print_Dinner.dLineY, Print_Dinner.dLineX + 320f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString(Convert.ToDateTime(Print_Dinner.DinnerDt.Rows[0]["addtime"]).ToString("yyyy-MM-dd HH:mm:ss"), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 320f + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 500f, Print_Dinner.dLineY, Print_Dinner.dLineX + 500f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString("到期时间", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 500f + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 570f, Print_Dinner.dLineY, Print_Dinner.dLineX + 570f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            string endtime = "";
            // Only the date part is compared with DateTime.MaxValue. An end date on that day
            // leaves the cell blank; any other end date prints with its time. Convert.ToDateTime
            // throws if endtime is DBNull.
            string endtimeStr = Convert.ToDateTime(Print_Dinner.DinnerDt.Rows[0]["endtime"]).ToString("yyyy-MM-dd");
            if (endtimeStr != DateTime.MaxValue.ToString("yyyy-MM-dd"))
            {
                endtime = Convert.ToDateTime(Print_Dinner.DinnerDt.Rows[0]["endtime"]).ToString("yyyy-MM-dd HH:mm:ss");
            }
            g.DrawString(endtime, Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 570f + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.BillWidth, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            //项目信息
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.dLineX, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            // The item table uses a different grid, with borders at offsets 0, 300, 450 and 600.
            // Header text is pushed further right so each label sits roughly centered in its
            // column.
            g.DrawString("项　　目", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 110, Print_Dinner.fontY);

            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 300f, Print_Dinner.dLineY, Print_Dinner.dLineX + 300f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString("优惠方式", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 300f + 50, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 450f, Print_Dinner.dLineY, Print_Dinner.dLineX + 450f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString("折　　扣", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 450f + 50, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 600f, Print_Dinner.dLineY, Print_Dinner.dLineX + 600f, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawString("次　　数", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 600f + 45, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.BillWidth, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            // One bordered row per item. An empty item table draws no rows, and the remark row
            // follows directly under the header.
            for (int i = 0; i < Print_Dinner.DinnerItemDt.Rows.Count; i++)
            {
                g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.dLineX, Print_Dinner.dLineY + Print_Dinner.TableHeight);
                g.DrawString(Print_Dinner.DinnerItemDt.Rows[i]["productname"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 5, Print_Dinner.fontY);

                g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 300, Print_Dinner.dLineY, Print_Dinner.dLineX + 300, Print_Dinner.dLineY + Print_Dinner.TableHeight);
                g.DrawString(Print_Dinner.DinnerItemDt.Rows[i]["dinnertype"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 300 + 5, Print_Dinner.fontY);
                g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 450, Print_Dinner.dLineY, Print_Dinner.dLineX + 450, Print_Dinner.dLineY + Print_Dinner.TableHeight);
                double discount = Convert.ToDouble(Print_Dinner.DinnerItemDt.Rows[i]["discount"]) * 10;
                if (discount >= 10)
                {
                    g.DrawString("", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 450 + 5, Print_Dinner.fontY);
                }
                else
                {
                    g.DrawString(discount.ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 450 + 5, Print_Dinner.fontY);
                }
                g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX + 600, Print_Dinner.dLineY, Print_Dinner.dLineX + 600, Print_Dinner.dLineY + Print_Dinner.TableHeight);
                // The count column shows the LastTime column as stored.
                g.DrawString(Print_Dinner.DinnerItemDt.Rows[i]["LastTime"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 600 + 5, Print_Dinner.fontY);
                g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.BillWidth, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY + Print_Dinner.TableHeight);
                g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);

                Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            }
            //备注
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            // Remark row spans the full width, with no inner column borders, and is shortened with
            // Utils.CutByteString (limit 100).
            g.DrawString("备注：" + Utils.CutByteString(Print_Dinner.DinnerDt.Rows[0]["dinnerremark"].ToString(), 100), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 5, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.dLineX, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.BillWidth, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            //底部
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            // Expected amount comes from the package price and the received amount from the sale's
            // realpay. Both print as the database value's ToString text.
            g.DrawString("应收：" + Print_Dinner.DinnerDt.Rows[0]["dinnerprice"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 5, Print_Dinner.fontY);
            g.DrawString("实收：" + Print_Dinner.DinnerDt.Rows[0]["realpay"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 200, Print_Dinner.fontY);
            g.DrawString("客户签名：", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 600, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.dLineX, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.BillWidth, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY + Print_Dinner.TableHeight);

            // An extra row with only side borders, and no text, leaves blank space beside the
            // customer-signature label before the table's bottom line.
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.dLineX, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.BillWidth, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY + Print_Dinner.TableHeight);
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);

            // Shop address and phone print below the closed table, without borders.
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            g.DrawString("地址：" + Utils.CutByteString(shopInfo.ShopAddress, 40), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 5, Print_Dinner.fontY);
            g.DrawString("电话：" + Utils.CutByteString(shopInfo.ShopPhone, 13), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 540, Print_Dinner.fontY);
            //尾部
            if (DatabaseProvider.GetInstance().GetConfigInUse(Dalreria.Entity.ConfigShortName.YHQSJB.ToString()))
            {
                // The terms section prints only when the YHQSJB setting is in use. Its heading
                // uses the bold font_tabHead.
                Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                g.DrawString(DatabaseProvider.GetInstance().GetConfigValue(Dalreria.Entity.ConfigShortName.TFBT.ToString())[0], Print_Dinner.font_tabHead, Print_Dinner.myBrush, Print_Dinner.fontX, Print_Dinner.fontY);
                // Numbered terms are chained: each next text is read only if the previous one was
                // non-empty. The first empty entry stops the list, so at most five lines print.
                // Each printed line advances fontY by one row.
                string str1 = DatabaseProvider.GetInstance().GetConfigValue(Dalreria.Entity.ConfigShortName.TFText1.ToString())[0];
                if (str1.Length >= 1)
                {
                    Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                    g.DrawString("一、" + str1, Print_Dinner.font_tailer, Print_Dinner.myBrush, Print_Dinner.fontX, Print_Dinner.fontY);

                    string str2 = DatabaseProvider.GetInstance().GetConfigValue(Dalreria.Entity.ConfigShortName.TFText2.ToString())[0];
                    if (str2.Length >= 1)
                    {
                        Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                        g.DrawString("二、" + str2, Print_Dinner.font_tailer, Print_Dinner.myBrush, Print_Dinner.fontX, Print_Dinner.fontY);
                        string str3 = DatabaseProvider.GetInstance().GetConfigValue(Dalreria.Entity.ConfigShortName.TFText3.ToString())[0];
                        if (str3.Length >= 1)
                        {
                            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                            g.DrawString("三、" + str3, Print_Dinner.font_tailer, Print_Dinner.myBrush, Print_Dinner.fontX, Print_Dinner.fontY);

                            string str4 = DatabaseProvider.GetInstance().GetConfigValue(Dalreria.Entity.ConfigShortName.TFText4.ToString())[0];
                            if (str4.Length >= 1)
                            {
                                Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                                g.DrawString("四、" + str4, Print_Dinner.font_tailer, Print_Dinner.myBrush, Print_Dinner.fontX, Print_Dinner.fontY);

                                string str5 = DatabaseProvider.GetInstance().GetConfigValue(Dalreria.Entity.ConfigShortName.TFText5.ToString())[0];
                                if (str5.Length >= 1)
                                {
                                    Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                                    g.DrawString("五、" + str5, Print_Dinner.font_tailer, Print_Dinner.myBrush, Print_Dinner.fontX, Print_Dinner.fontY);
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 绘制对账单
        /// </summary>
        private static void DrawTicket(Graphics g)
        {
            // Resets to the narrow ticket layout (width 190, row height 20, left margin 1) and
            // moves both cursors back to the top.
            ResetTicketPrintThing();
            // In the ticket, dLineY is only used to place horizontal separators, so it is advanced
            // on its own schedule. After these two steps it is 50 while fontY is still 10.
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            string shopName = Utils.CutByteString(shopInfo.ShopName, 30);

            // Centered using the measured string width plus a 5-unit nudge. With BillWidth 190 and
            // a name 80 wide, x = 95 + 5 - 40 = 60.
            g.DrawString(shopName, Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.BillWidth / 2f + 5 - g.MeasureString(shopName, Print_Dinner.font_normal).Width / 2, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            g.DrawString("套餐销售单", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.BillWidth / 2f - 37, Print_Dinner.fontY);
            // The 3 extra units keep the next text below the separator line. fontY becomes 53
            // while the separator sits at dLineY 50.
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight + 3f;

            // Each detail line starts with a label and is printed on a row of its own, not in a
            // table.
            g.DrawString("所办套餐：" + Utils.CutByteString(Print_Dinner.DinnerDt.Rows[0]["DinnerName"].ToString(), 28), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            g.DrawString("卡号：" + Print_Dinner.MemberDt.Rows[0]["CardId"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            g.DrawString("车牌：" + Print_Dinner.carNum, Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            g.DrawString("办理时间：" + Convert.ToDateTime(Print_Dinner.DinnerDt.Rows[0]["AddTime"]).ToString("yyyy-MM-dd HH:mm:ss"), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            // Unlike the sheet, the ticket prints the end time without the DateTime.MaxValue
            // check, so a MaxValue date appears as written.
            g.DrawString("到期时间：" + Convert.ToDateTime(Print_Dinner.DinnerDt.Rows[0]["EndTime"]).ToString("yyyy-MM-dd HH:mm:ss"), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            //项目信息
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight + 3;
            // Five row heights bring dLineY from 50 to 150, just above the item header. fontY is
            // 156 after the extra 3 units, so the header text sits under that line.
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            // A single header string, with full-width spaces roughly lining up with the fixed x
            // positions used for the item values.
            g.DrawString("项目　 优惠　 折扣　 次数", Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            // Each item takes two text rows: the product name, then its type, discount and count.
            // dLineY advances two rows per item to stay 6 units above fontY.
            for (int i = 0; i < Print_Dinner.DinnerItemDt.Rows.Count; i++)
            {
                g.DrawString(Print_Dinner.DinnerItemDt.Rows[i]["productname"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
                Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                string str = Print_Dinner.DinnerItemDt.Rows[i]["dinnertype"].ToString();
                // Only "计次" and "折扣" are shown as stored. Any other item type is printed as "免费".
                if (str == "计次" || str == "折扣")
                {
                    g.DrawString(Print_Dinner.DinnerItemDt.Rows[i]["dinnertype"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, 50f, Print_Dinner.fontY);
                }
                else
                {
                    g.DrawString("免费", Print_Dinner.font_normal, Print_Dinner.myBrush, 50f, Print_Dinner.fontY);
                }
                // Same scaling as the sheet: 0.5 shows as 5, and 10 or more shows nothing. The
                // values use absolute x positions 50, 102 and 147, not offsets from fontX.
                double discount = Convert.ToDouble(Print_Dinner.DinnerItemDt.Rows[i]["discount"]) * 10;
                if (discount >= 10)
                {
                    g.DrawString("", Print_Dinner.font_normal, Print_Dinner.myBrush, 102f, Print_Dinner.fontY);
                }
                else
                {
                    g.DrawString(discount.ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, 102f, Print_Dinner.fontY);
                }
                g.DrawString(Print_Dinner.DinnerItemDt.Rows[i]["lasttime"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, 147f, Print_Dinner.fontY);
                Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
                Print_Dinner.dLineY = Print_Dinner.dLineY + Print_Dinner.TableHeight;
            }
            // Closing separator under the items, 6 units above the totals text that follows.
            g.DrawLine(new Pen(Print_Dinner.myBrush), Print_Dinner.dLineX, Print_Dinner.dLineY, Print_Dinner.BillWidth, Print_Dinner.dLineY);
            //底部
            g.DrawString("应收：" + Print_Dinner.DinnerDt.Rows[0]["dinnerprice"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            g.DrawString("实收：" + Print_Dinner.DinnerDt.Rows[0]["realpay"].ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            g.DrawString("电话：" + Utils.CutByteString(shopInfo.ShopPhone, 13), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
            g.DrawString("打印时间：" + DateTime.Now.ToString(), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.fontX + 4, Print_Dinner.fontY);
            //尾部信息
            string[] tailer = DatabaseProvider.GetInstance().GetConfigValue(Dalreria.Entity.ConfigShortName.ShortComment.ToString());
            // ShortComment supplies up to two closing lines. Each non-empty one is shortened with
            // Utils.CutByteString (limit 30), centered by measured width, and given its own row.
            // Indexing [1] requires the setting to return at least two entries.
            if (tailer[0] != "")
            {
                Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;

                g.DrawString(Utils.CutByteString(tailer[0], 30), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.BillWidth / 2f - g.MeasureString(Utils.CutByteString(tailer[0], 30), Print_Dinner.font_normal).Width / 2, Print_Dinner.fontY);
            }
            if (tailer[1] != "")
            {
                Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;
                g.DrawString(Utils.CutByteString(tailer[1], 30), Print_Dinner.font_normal, Print_Dinner.myBrush, Print_Dinner.BillWidth / 2f - g.MeasureString(Utils.CutByteString(tailer[1], 30), Print_Dinner.font_normal).Width / 2, Print_Dinner.fontY);
            }
            // The FeedRow setting is read as an integer, with 0 when the text is not a number.
            // Each unit moves fontY down one row, so 3 adds 60 units of blank space.
            int feedRow = Utils.StrToInt(DatabaseProvider.GetInstance().GetConfigValue(Dalreria.Entity.ConfigShortName.FeedRow.ToString())[0], 0);
            for (int i = 0; i < feedRow; i++)
            {
                Print_Dinner.fontY = Print_Dinner.fontY + Print_Dinner.TableHeight;               
            }

            // A single character is drawn at the final fed position so the drawn content reaches
            // that far down. The brush is recreated black before drawing it.
            if (feedRow > 0)
            {
                Print_Dinner.myBrush = new SolidBrush(Color.Black);
                g.DrawString("`", Print_Dinner.font_tailer, Print_Dinner.myBrush, 1f, Print_Dinner.fontY);
            }
        }

        /// <summary>
        /// Shared layout state read by both drawing routines. These initial values are replaced by
        /// ResetPrintThing or ResetTicketPrintThing before any drawing.
        /// </summary>
        private static float BillWidth = 760f;
        /// <summary>
        /// Static initializers run in textual order, and MarginLeft and MarginTop are declared
        /// further down. These cursors therefore start at 0, and the drawing code depends on the
        /// reset methods to give them their real starting values.
        /// </summary>
        private static float dLineX = MarginLeft;
        private static float dLineY = MarginTop;
        /// <summary>
        /// These initial fonts are replaced by the reset methods before use.
        /// </summary>
        private static System.Drawing.Font font_normal = new Font(new FontFamily("Tahoma"), 9, FontStyle.Regular);
        private static System.Drawing.Font font_tabHead = new Font(new FontFamily("宋体"), 10, FontStyle.Bold);
        private static System.Drawing.Font font_tailer = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
        private static System.Drawing.Font font_title = new Font(new FontFamily("宋体"), 14, FontStyle.Bold);
        private static float fontX = MarginLeft;
        private static float fontY = MarginTop;
        private static float gap = 3;
        private static float MarginLeft = 15;
        private static float MarginTop = 10;
        private static SolidBrush myBrush = new SolidBrush(Color.Black);
        private static float TableHeight = 24;
        /// <summary>
        /// Shop name, address and phone are read once, when the class is first used. Changes to the
        /// shop record after that are not seen by these printouts.
        /// </summary>
        private static Dalreria.Entity.ShopInfo shopInfo = DatabaseProvider.GetInstance().GetShopInfo();

        /// <summary>
        /// 恢复打印设置
        /// </summary>
        private static void ResetPrintThing()
        {
            // Sheet layout: 760 wide, 24-unit rows, 10/15 margins, and 宋体 fonts with a 16-point
            // bold title. The cursors are copied from the margins after those are set, so the
            // assignment order matters here.
            MarginTop = 10;
            MarginLeft = 15;
            BillWidth = 760;
            dLineX = MarginLeft;
            dLineY = MarginTop;
            fontX = MarginLeft;
            fontY = MarginTop;
            gap = 3;
            TableHeight = 24;
            font_title = new Font(new FontFamily("宋体"), 16, FontStyle.Bold);
            font_normal = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
            font_tailer = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
            font_tabHead = new Font(new FontFamily("宋体"), 10, FontStyle.Bold);
            myBrush = new SolidBrush(Color.Black);
        }

        /// <summary>
        /// 恢复打印小票设置
        /// </summary>
        private static void ResetTicketPrintThing()
        {
            MarginTop = 10;
            // Ticket layout: 190 wide, a left margin of 1, and 20-unit rows so more lines fit on
            // narrow paper. font_tabHead is not reset here, but DrawTicket does not use it.
            MarginLeft = 1;
            BillWidth = 190;
            dLineX = MarginLeft;
            dLineY = MarginTop;
            fontX = MarginLeft;
            fontY = MarginTop;
            gap = 3;
            // Row height for the ticket. Every fontY and dLineY step in DrawTicket uses this
            // value, so changing it shifts all text and separators together.
            TableHeight = 20;
            font_title = new Font(new FontFamily("宋体"), 14, FontStyle.Bold);
            font_normal = new Font(new FontFamily("宋体"), 9, FontStyle.Regular);
            font_tailer = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
            myBrush = new SolidBrush(Color.Black);
        }
    }
}
