/*
 * Draws a stored bill onto a Graphics surface, either as a wide settlement sheet or as a narrow
 * receipt ticket. Setting BillId loads the bill header, joined with member data, and its line
 * items, joined with product data, into static tables. BillType then picks the layout when
 * DrawBill runs, so BillId must be set first. All layout state lives in static fields that the
 * draw methods advance in turn: margins, width, row height, fonts, brush, and the running text and
 * line cursors fontY and dLineY. Each layout starts by resetting that state. The sheet is drawn as
 * header, service items, products and footer, each section continuing where the previous one left
 * the cursors; both layouts also query the database for staff names, the member's remaining
 * packages and configurable footer text.
 */
using System;
using System.Drawing;
using System.Data;
using Dalreria.Entity;
using Dalreria.Data;
using Dalreria.Common;

namespace CRM.bill
{
    /// <summary>
    /// Holds only static members, so all callers share one loaded bill, one set of layout fields
    /// and one pair of cursors.
    /// </summary>
    public class Print_Bill
    {
        /// <summary>
        /// 单据Id
        /// </summary>
        private static string billId;

        /// <summary>
        /// 单据类型
        /// </summary>
        private static string billType;

        /// <summary>
        /// 单据信息数据集
        /// </summary>
        private static System.Data.DataTable billDt;

        /// <summary>
        /// 单据明细信息数据集
        /// </summary>
        private static System.Data.DataTable billItemDt;

        /// <summary>
        /// 单据Id
        /// </summary>
        public static string BillId
        {
            get { return billId; }
            set 
            {
                // The two queries run as soon as the id is assigned. Every later draw call reads
                // the tables filled here until BillId is set again.
                billId = value;
                // A null id becomes an empty string, and each single quote is doubled so the id
                // can sit inside the quoted SQL literals below; for example O'1 becomes O''1.
                string safeBillId = (billId ?? "").Replace("'", "''");
                // This is an inner join of bill and member on cardid, so an id that matches
                // nothing, or a bill whose card has no member row, leaves billDt empty. The draw
                // methods that read billDt.Rows[0] then throw. The member's mark column comes back
                // under the name membermark.
                billDt = DbHelper.ExecuteDataset("select m.telnum,m.name,m.value,m.mark as membermark,b.* from [crm_bill] b,[crm_member] m where b.cardid = m.cardid and b.billid = '" + safeBillId + "'").Tables[0];
                // Item rows are joined to products on productid. The product's own sale price
                // comes back as oprice, so the SalePrice column the drawing code reads is the one
                // from the billitem row (b.*).
                billItemDt = DbHelper.ExecuteDataset("select p.saleprice as oprice,p.productname,p.isitem,b.* from [crm_billitem] b,[crm_product] p where b.productid = p.productid and b.billid = '" + safeBillId + "'").Tables[0];
                // Scans the items once to record which kinds are present: a row flagged IsItem
                // sets isItemEmpty to false, and any other row sets isEmpty to false.
                for (int i = 0; i < billItemDt.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(billItemDt.Rows[i]["IsItem"]))
                    {
                        isItemEmpty = false;
                    }
                    else
                    {
                        isEmpty = false;
                    }
                }
            }
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        public static string BillType
        {
            get { return billType; }
            set 
            {
                // The value is only stored; nothing is loaded or drawn until DrawBill runs.
                billType = value;
            }
        }

        /// <summary>
        /// 绘制单据
        /// </summary>
        /// <param name="g">打印机设备对象</param>
        public static void DrawBill(Graphics g)
        {
            // Dispatches on the layout name. A null type draws nothing, the exact string Ticket
            // draws the receipt, and any other non-null value draws the full settlement sheet.
            switch (BillType)
            {
                case null:
                    break;
                case "Ticket":
                    DrawTicket(g);
                    break;
                default:
                    // The four sheet sections share fontY and dLineY, so their order matters. Each
                    // section starts at the row where the previous one stopped, and only
                    // DrawSaleHead resets the cursors.
                    DrawSaleHead(g);
                    DrawItem(g);
                    DrawProduct(g);
                    DrawTailer(g);
                    break;
            }

        }

        /// <summary>
        /// 绘制单据标题及客户信息
        /// </summary>
        /// <param name="g">打印机设备对象</param>
        private static void DrawSaleHead(Graphics g)
        {
            // Restores the sheet dimensions and cursors, which a previous ticket print may have
            // left at the 190-wide layout. Without this, the sheet would start wherever the last
            // drawing stopped.
            ResetPrintThing();
            
            string str = Dalreria.Common.Utils.CutByteString(shopInfo.ShopName, 30);
            
            // Centres the title by estimating 20 units per character instead of measuring the
            // text. With BillWidth 760 and a 6-character name, x = 380 - 6*20/2 = 320.
            g.DrawString(str, font_title, myBrush, BillWidth / 2 - str.Length * 20 / 2, fontY);
            // The document caption is placed 67 units in from the right edge, on the same row as
            // the title.
            g.DrawString("销售结算单", font_normal, myBrush, BillWidth - 67, fontY);
            // Both cursors move 34 units down past the title row.
            fontY += TableHeight + 10;
            dLineY += TableHeight + 10;
            // Bill number, print time and reception staff share one unruled row, with each value
            // drawn 70 units right of its label.
            g.DrawString("单　　号：", font_normal, myBrush, MarginLeft, fontY);
            g.DrawString(billId, font_normal, myBrush, MarginLeft + 70, fontY);
            g.DrawString("打印时间：", font_normal, myBrush, MarginLeft + 250, fontY);
            g.DrawString(DateTime.Now.ToString(), font_normal, myBrush, MarginLeft + 250 + 70, fontY);
            g.DrawString("接待人员：", font_normal, myBrush, MarginLeft + 550, fontY);
            // CarInWorker must hold an integer string. int.Parse throws on an empty or non-numeric
            // value, which aborts the whole drawing.
            string workerName= DatabaseProvider.GetInstance().GetStaffName(int.Parse(billDt.Rows[0]["CarInWorker"].ToString()));
            g.DrawString(workerName, font_normal, myBrush, MarginLeft + 550 + 70, fontY);
            // fontY moves 7 units more than dLineY here. Starting from 10, both reach 44 after the
            // title; then dLineY becomes 68 and fontY 75, so the member row's text sits 7 units
            // below its top border inside the 24-high cell.
            fontY += TableHeight + 7;
            dLineY += TableHeight;
            // Draws the top border and left edge of the member row. Vertical dividers at offsets
            // 70, 170, 240, 340, 410, 540 and 610 from dLineX split the row into alternating label
            // and value cells, with text 5 units right of each divider.
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
            g.DrawString("会员卡号：", font_normal, myBrush, fontX+5,fontY);
            g.DrawLine(new Pen(myBrush), dLineX + 70, dLineY, dLineX + 70, dLineY + TableHeight);
            g.DrawString(billDt.Rows[0]["cardid"].ToString(), font_normal, myBrush, fontX + 70 + 5, fontY);
            g.DrawLine(new Pen(myBrush), dLineX + 170, dLineY, dLineX + 170, dLineY + TableHeight);
            g.DrawString("姓　　名：", font_normal, myBrush, fontX + 170+5, fontY);
            g.DrawLine(new Pen(myBrush), dLineX + 240, dLineY, dLineX + 240, dLineY + TableHeight);
            // The name cell spans offsets 240 to 340, and the name is cut by CutByteString with
            // limit 14.
            g.DrawString(Dalreria.Common.Utils.CutByteString(billDt.Rows[0]["name"].ToString(),14), font_normal, myBrush, fontX + 240 + 5, fontY);
            g.DrawLine(new Pen(myBrush), dLineX + 340, dLineY, dLineX + 340, dLineY + TableHeight);
            g.DrawString("车牌号码：", font_normal, myBrush, fontX + 340+5, fontY);
            g.DrawLine(new Pen(myBrush), dLineX + 410, dLineY, dLineX + 410, dLineY + TableHeight);
            g.DrawString(billDt.Rows[0]["carnum"].ToString(), font_normal, myBrush, fontX + 410 + 5, fontY);
            g.DrawLine(new Pen(myBrush), dLineX + 540, dLineY, dLineX + 540, dLineY + TableHeight);
            g.DrawString("电　　话：", font_normal, myBrush, fontX + 540+5, fontY);
            g.DrawLine(new Pen(myBrush), dLineX + 610, dLineY, dLineX + 610, dLineY + TableHeight);
            g.DrawString(billDt.Rows[0]["telnum"].ToString(), font_normal, myBrush, fontX + 610 + 5, fontY);
            g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);

            // Closes the member row with its bottom border; the 7-unit text offset carries on,
            // with fontY at 99 and dLineY at 92 in the trace above.
            fontY += TableHeight;
            dLineY += TableHeight;
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
            // Leaves one empty row of space before the item table; DrawItem draws its own top
            // border at the new dLineY.
            fontY += TableHeight;
            dLineY += TableHeight;
        }

        /// <summary>
        /// 绘制项目明细
        /// </summary>
        /// <param name="g">打印机设备对象</param>
        private static void DrawItem(Graphics g)
        {
            // isFirst records whether any service row was drawn and decides whether the subtotal
            // row appears. j numbers the drawn rows from 1 and triggers the column header on the
            // first matching row, so a bill with no IsItem rows draws nothing in this section.
            bool isFirst = true;
            // Starts from zero on each call, so printing the same bill again does not add to the
            // previous subtotal.
            itemAll = new decimal(0);
            int j = 0;
            // Only rows with IsItem true are drawn here. DrawProduct walks the same table for the
            // rest, so each row lands in one of the two tables.
            for (int i = 0; i < billItemDt.Rows.Count; i++)
            {
                if (Convert.ToBoolean(billItemDt.Rows[i]["IsItem"]))
                {
                    if (j == 0)
                    {
                        //添加标题明细信息
                        g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
                        // Column dividers at offsets 40, 340, 420, 500 and 640 give the index,
                        // name, price, quantity, discount and amount columns. The header labels
                        // are nudged right to sit near the middle of each cell.
                        g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
                        g.DrawString("序号", font_tabHead, myBrush, fontX + 5, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 40, dLineY, dLineX + 40, dLineY + TableHeight);
                        g.DrawString("项目名称", font_tabHead, myBrush, fontX + 40 + 150 - 30, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 340, dLineY, dLineX + 340, dLineY + TableHeight);
                        g.DrawString("单价", font_tabHead, myBrush, fontX + 340 + 25, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 420, dLineY, dLineX + 420, dLineY + TableHeight);
                        g.DrawString("次数/数量", font_tabHead, myBrush, fontX + 420 + 10, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 500, dLineY, dLineX + 500, dLineY + TableHeight);
                        g.DrawString("优惠", font_tabHead, myBrush, fontX + 500 + 50, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 640, dLineY, dLineX + 640, dLineY + TableHeight);
                        g.DrawString("金额", font_tabHead, myBrush, fontX + 640 + 35, fontY);
                        g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight); 
                        
                        // The header row advances both cursors by the same height, keeping the
                        // 7-unit gap between border and text inherited from DrawSaleHead.
                        fontY += TableHeight;
                        dLineY += TableHeight;
                        g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
                        isFirst = false;
                    }

                    //添加内容明细信息
                    g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
                    // Row numbers come from j, not i, so they count only service rows: item rows
                    // at table positions 0, 2 and 5 print as 1, 2 and 3.
                    g.DrawString(Convert.ToString(j+1), font_normal, myBrush, fontX+7, fontY);
                    j++;

                    g.DrawLine(new Pen(myBrush), dLineX + 40, dLineY, dLineX + 40, dLineY + TableHeight);
                    // The name cell shows ProductId, a space and ProductName, with no length cut
                    // applied.
                    g.DrawString(billItemDt.Rows[i]["ProductId"].ToString()+" "+ billItemDt.Rows[i]["ProductName"].ToString(), font_normal, myBrush, fontX + 40 + 5, fontY);
                    g.DrawLine(new Pen(myBrush), dLineX + 340, dLineY, dLineX + 340, dLineY + TableHeight);
                    g.DrawString("￥" + billItemDt.Rows[i]["SalePrice"].ToString(), font_normal, myBrush, fontX + 340 + 5, fontY);
                    g.DrawLine(new Pen(myBrush), dLineX + 420, dLineY, dLineX + 420, dLineY + TableHeight);
                    g.DrawString(billItemDt.Rows[i]["Amount"].ToString(), font_normal, myBrush, fontX + 420 + 5, fontY);
                    // Chooses the discount cell by ConsumeType: 计次 prints its own name, 折扣 prints
                    // the discount in tenths, and any other type prints 免费.
                    if (billItemDt.Rows[i]["ConsumeType"].ToString() == "计次")
                    {
                        g.DrawLine(new Pen(myBrush), dLineX + 500, dLineY, dLineX + 500, dLineY + TableHeight);
                        g.DrawString(billItemDt.Rows[i]["ConsumeType"].ToString(), font_normal, myBrush, fontX + 500 + 5, fontY);
                    }
                    else if (billItemDt.Rows[i]["ConsumeType"].ToString() == "折扣")
                    {
                        g.DrawLine(new Pen(myBrush), dLineX + 500, dLineY, dLineX + 500, dLineY + TableHeight);
                        // Discount is stored as a fraction and shown times ten: 0.85 gives 8.5 and
                        // prints as 8.5折. A value of 1 or more gives 10 or more and leaves the
                        // cell blank.
                        double d = Convert.ToDouble(billItemDt.Rows[i]["Discount"])*10;
                        if (d>= 10)
                        {
                            g.DrawString("", font_normal, myBrush, fontX + 500 + 5, fontY);
                        }
                        else
                        {
                            g.DrawString(d + "折", font_normal, myBrush, fontX + 500 + 5, fontY);
                        }
                    }
                    else
                    {
                        g.DrawLine(new Pen(myBrush), dLineX + 500, dLineY, dLineX + 500, dLineY + TableHeight);
                        g.DrawString("免费", font_normal, myBrush, fontX + 500 + 5, fontY);
                    }
                    g.DrawLine(new Pen(myBrush), dLineX + 640, dLineY, dLineX + 640, dLineY + TableHeight);
                    // The line amount is Amount times SalePrice times Discount; for example 2 × 50
                    // × 0.8 = 80. Convert.ToInt32 rounds a fractional Amount to the nearest
                    // integer first, with halves going to even, whereas DrawTicket multiplies it
                    // as a decimal.
                    decimal all = Convert.ToInt32(billItemDt.Rows[i]["Amount"]) * Convert.ToDecimal(billItemDt.Rows[i]["SalePrice"]) * Convert.ToDecimal(billItemDt.Rows[i]["Discount"]);
                    // The sum includes the discount factor, so the subtotal row shows the
                    // discounted total, not the list total.
                    itemAll += all;
                    g.DrawString("￥" + all, font_normal, myBrush, fontX + 640 + 5, fontY);
                    g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
                   
                    // Each row closes with its bottom border, and both cursors move by the same
                    // row height, keeping the text offset unchanged.
                    dLineY += TableHeight;
                    g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
                    
                    fontY += TableHeight;
                }
            }
            // Runs only if at least one service row was drawn. The subtotal row has outer edges
            // only, with the text placed under the amount column at offset 615.
            if (!isFirst)
            {
                g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
                g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
                
                g.DrawString("小计 ￥" + itemAll, font_normal, myBrush, fontX + 610 + 5, fontY);
                
                dLineY += TableHeight;
                g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);

                fontY += TableHeight;
            }
        }

        /// <summary>
        /// 绘制商品明细
        /// </summary>
        /// <param name="g">打印机设备对象</param>
        private static void DrawProduct(Graphics g)
        {
            // Mirrors DrawItem for rows with IsItem false, accumulating proAll instead of itemAll.
            // It continues from the cursors DrawItem left, so with no service items the product
            // table starts directly below the gap under the member row.
            proAll = new decimal(0);
            bool isFirst = true;
            int j = 0;

            for (int i = 0; i < billItemDt.Rows.Count; i++)
            {
                if (!Convert.ToBoolean(billItemDt.Rows[i]["IsItem"]))
                {
                    if (j == 0)
                    {
                        //添加标题明细信息
                        g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
                        g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
                        g.DrawString("序号", font_tabHead, myBrush, fontX + 5, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 40, dLineY, dLineX + 40, dLineY + TableHeight);
                        // Uses the same column dividers as the service table, so the two tables
                        // line up when both are printed.
                        g.DrawString("商品名称", font_tabHead, myBrush, fontX + 40 + 150-30, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 340, dLineY, dLineX + 340, dLineY + TableHeight);
                        g.DrawString("单价", font_tabHead, myBrush, fontX + 340 + 25, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 420, dLineY, dLineX + 420, dLineY + TableHeight);
                        g.DrawString("次数/数量", font_tabHead, myBrush, fontX + 420 + 10, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 500, dLineY, dLineX + 500, dLineY + TableHeight);
                        g.DrawString("优惠", font_tabHead, myBrush, fontX + 500 + 50, fontY);
                        g.DrawLine(new Pen(myBrush), dLineX + 640, dLineY, dLineX + 640, dLineY + TableHeight);
                        g.DrawString("金额", font_tabHead, myBrush, fontX + 640 + 35, fontY);
                        g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight); 
                        
                        fontY += TableHeight;
                        dLineY += TableHeight;
                        g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
                        isFirst = false;
                    }

                    //添加内容明细信息
                    g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
                    g.DrawString(Convert.ToString(j + 1), font_normal, myBrush, fontX + 7, fontY);
                    j++;

                    g.DrawLine(new Pen(myBrush), dLineX + 40, dLineY, dLineX + 40, dLineY + TableHeight);
                    g.DrawString(billItemDt.Rows[i]["ProductId"].ToString() + " " + billItemDt.Rows[i]["ProductName"].ToString(), font_normal, myBrush, fontX + 40 + 5, fontY);
                    g.DrawLine(new Pen(myBrush), dLineX + 340, dLineY, dLineX + 340, dLineY + TableHeight);
                    g.DrawString("￥" + billItemDt.Rows[i]["SalePrice"].ToString(), font_normal, myBrush, fontX + 340 + 5, fontY);
                    g.DrawLine(new Pen(myBrush), dLineX + 420, dLineY, dLineX + 420, dLineY + TableHeight);
                    g.DrawString(billItemDt.Rows[i]["Amount"].ToString(), font_normal, myBrush, fontX + 420 + 5, fontY);
                    if (billItemDt.Rows[i]["ConsumeType"].ToString() == "计次")
                    {
                        g.DrawLine(new Pen(myBrush), dLineX + 500, dLineY, dLineX + 500, dLineY + TableHeight);
                        g.DrawString(billItemDt.Rows[i]["ConsumeType"].ToString(), font_normal, myBrush, fontX + 500 + 5, fontY);
                    }
                    else if (billItemDt.Rows[i]["ConsumeType"].ToString() == "折扣")
                    {
                        g.DrawLine(new Pen(myBrush), dLineX + 500, dLineY, dLineX + 500, dLineY + TableHeight);
                        double d = Convert.ToDouble(billItemDt.Rows[i]["Discount"])*10;
                        if (d >= 10)
                        {
                            g.DrawString("", font_normal, myBrush, fontX + 500 + 5, fontY);
                        }
                        else
                        {
                            g.DrawString(d + "折", font_normal, myBrush, fontX + 500 + 5, fontY);
                        }

                    }
                    else
                    {
                        // Unlike DrawItem, a ConsumeType other than the two handled ones is
                        // printed as it stands rather than as 免费.
                        g.DrawLine(new Pen(myBrush), dLineX + 500, dLineY, dLineX + 500, dLineY + TableHeight);
                        g.DrawString(billItemDt.Rows[i]["ConsumeType"].ToString(), font_normal, myBrush, fontX + 500 + 5, fontY);
                    }
                    g.DrawLine(new Pen(myBrush), dLineX + 640, dLineY, dLineX + 640, dLineY + TableHeight);
                    // Same formula as DrawItem, but the result is added to proAll only. The two
                    // subtotals stay separate, and the sheet does not sum them anywhere.
                    decimal all = Convert.ToInt32(billItemDt.Rows[i]["Amount"]) * Convert.ToDecimal(billItemDt.Rows[i]["SalePrice"]) * Convert.ToDecimal(billItemDt.Rows[i]["Discount"]);
                    proAll += all;
                    g.DrawString("￥" + all, font_normal, myBrush, fontX + 640 + 5, fontY);
                    g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
                    
                    dLineY += TableHeight;
                    g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
                  
                    fontY += TableHeight;
                }
            }
            // Adds the product subtotal row only if at least one product row was drawn, laid out
            // like the service subtotal.
            if (!isFirst)
            {
                g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
                g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
                
                g.DrawString("小计 ￥" + proAll, font_normal, myBrush, fontX + 610 + 5, fontY);
                
                dLineY += TableHeight;
                g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
                
                fontY += TableHeight;
            }
        }

        /// <summary>
        /// 绘制尾打印信息
        /// </summary>
        /// <param name="g">打印机设备对象</param>
        private static void DrawTailer(Graphics g)
        {
            // The remark row has outer edges only and starts at the cursors the product section
            // left. The remark is cut by CutByteString with limit 100.
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
            g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
            
            g.DrawString("备注：" + Dalreria.Common.Utils.CutByteString(billDt.Rows[0]["Remark"].ToString(),100), font_tailer, myBrush, fontX, fontY);

            // Draws the bottom border of the remark row, then the left and right edges of the
            // payment row.
            fontY += TableHeight;
            dLineY += TableHeight;
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
            g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
           
            // dLineY moves to the payment row's bottom before its text is drawn, while fontY stays
            // put. The payment row gets no bottom border, and the signature row's edges continue
            // from there.
            dLineY += TableHeight;
            g.DrawString("应付总额：￥" + billDt.Rows[0]["NeedPay"].ToString(), font_tailer, myBrush, fontX, fontY);
            // Only a bill whose BillState is exactly 已结算 shows the paid amount, discount type and
            // payment method. Any other state prints a placeholder line in the same position.
            if (billDt.Rows[0]["BillState"].ToString() == "已结算")
            {
                // FavourType 无优惠 is dropped; any other value X appears as (X) after the amount.
                string favourType = billDt.Rows[0]["FavourType"].ToString();
                if (favourType == "无优惠") favourType = "";
                else favourType = "(" + favourType + ")";
                // The value column comes from the member row joined in the BillId query, so the
                // card balance shown is the one read when BillId was set.
                string payType = billDt.Rows[0]["PayType"].ToString() + ",卡余额：" + billDt.Rows[0]["value"].ToString();
                g.DrawString("实际付款：￥" + billDt.Rows[0]["RealPay"].ToString() + " " + favourType + "(" + payType + ")", font_tailer, myBrush, fontX+200, fontY);
            }
            else
            {
                g.DrawString("实际付款：单据未结算", font_tailer, myBrush, fontX+200, fontY);
            }
            fontY += TableHeight;
            // The signature label sits at offset 600 on the row after the payments, the last boxed
            // row of the sheet.
            g.DrawString("客户签名：", font_tailer, myBrush, fontX + 600, fontY);
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
            g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);

            dLineY += TableHeight;
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);

            // str is reassigned on every branch of the loop, and an empty result skips the row, so
            // packages with a discount of 1 or more never appear.
            string str = "";
            fontY += TableHeight;
            g.DrawString("会员套餐剩余明细：", font_tailer, myBrush, fontX, fontY);
            // The reader yields one row per package item of the member, and each row triggers
            // three more lookups: package, sale record and product. The using block disposes the
            // reader even if anything inside throws.
            using (IDataReader dr = DatabaseProvider.GetInstance().GetMemberDinnerItemDr(billDt.Rows[0]["cardid"].ToString()))
            {
                while (dr.Read())
                {
                    DinnerInfo dinnerinfo = DatabaseProvider.GetInstance().GetDinnerInfo(Convert.ToInt32(dr["dinnerid"]));
                    DinnerSaleInfo dinnersaleinfo = DatabaseProvider.GetInstance().GetDinnerSaleInfo(Convert.ToInt32(dr["dinnersaleid"]));
                    ProductInfo product = DatabaseProvider.GetInstance().GetProductInfo(dr["productid"].ToString());
                    // Count-based packages show their remaining uses. A package whose
                    // EffectTimeType is 无期限 never shows an expiry; a timed one shows its end date
                    // unless that date equals the date of DateTime.MaxValue.
                    if (dr["dinnertype"].ToString() == "计次")
                    {
                        if (dinnerinfo.EffectTimeType == "无期限")
                        {
                            str = product.ProductName + "剩余 " + dr["lasttime"] + " 次";
                        }
                        else
                        {
                            // Comparing formatted dates ignores the time of day, so any EndTime on
                            // the same calendar day as DateTime.MaxValue counts as having no end
                            // date.
                            if (dinnersaleinfo.EndTime.ToString("yyyy-MM-dd") != DateTime.MaxValue.ToString("yyyy-MM-dd"))
                            {
                                str = product.ProductName + " 剩余 " + dr["lasttime"] + " 次,套餐到期时间："+ dinnersaleinfo.EndTime.ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                str = product.ProductName + " 剩余 " + dr["lasttime"] + " 次";
                            }
                        }
                    }
                    else
                    {
                        // For a discount package, a discount of 0.7 gives d = 7 and the text "name
                        // 7折". A d of 10 or more clears str. The timed branch adds the end date
                        // with no comparison against DateTime.MaxValue.
                        double d = Convert.ToDouble(dr["discount"]) * 10;
                        if (d >= 10)
                        {
                            str = "";
                        }
                        else
                        {
                            if (dinnerinfo.EffectTimeType == "无期限")
                            {
                                str = product.ProductName + " " + d + "折";
                            }
                            else
                            {
                                str = product.ProductName + " " + d + "折,套餐到期时间：" + dinnersaleinfo.EndTime.ToString("yyyy-MM-dd");
                            }
                        }
                    }
                    if (str != "")
                    {
                        // Each printed package moves one row down. These rows are not boxed; the
                        // ruled area ends above this list.
                        fontY += TableHeight;
                        g.DrawString(str, font_tailer, myBrush, fontX, fontY);
                    }
                }

                dr.Close();
            }
            // Bank details print only when the Account config entry is in use. Each GetConfigValue
            // result is indexed at 0, so every call must return at least one element.
            bool isAccount = DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.Account.ToString());
            if (isAccount)
            {
                fontY += TableHeight;
                string account = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.AccountBank.ToString())[0];
                g.DrawString("开户行：" + Dalreria.Common.Utils.CutByteString(account,38), font_tailer, myBrush, fontX, fontY);
                string name = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Name.ToString())[0];
                g.DrawString("户名：" + Dalreria.Common.Utils.CutByteString(name,22), font_tailer, myBrush, fontX + 320, fontY);
                g.DrawString("账号：" + DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.AccountNumber.ToString())[0], font_tailer, myBrush, fontX + 520, fontY);
            }
            // Shop address, phone and fax come from shopInfo, which the static initializer loaded
            // once. Changes to the shop record made later in the same run do not show here.
            fontY += TableHeight;
            //取门店的信息
            g.DrawString("地址：" + Dalreria.Common.Utils.CutByteString(shopInfo.ShopAddress,40), font_tailer, myBrush, fontX, fontY);
            g.DrawString("电话：" + Dalreria.Common.Utils.CutByteString(shopInfo.ShopPhone,13), font_tailer, myBrush, fontX + 320, fontY);
            g.DrawString("传真：" + Dalreria.Common.Utils.CutByteString(shopInfo.ShopFax,13), font_tailer, myBrush, fontX + 520, fontY);
            // The notices are chained: each numbered line is read and printed only if the previous
            // one is non-empty. An empty Notice2 therefore hides Notice3 to Notice5 even if they
            // hold text, and at most five lines follow the title.
            bool isNotice = DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.Notice.ToString());
            if (isNotice)
            {
                fontY += TableHeight;
                g.DrawString(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.NoticeTitle.ToString())[0], font_tabHead, myBrush, fontX, fontY);
                string notice1 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Notice1.ToString())[0];
                if (notice1.Length >= 1)
                {
                    fontY += TableHeight;
                    g.DrawString("一、" + notice1, font_tailer, myBrush, fontX, fontY);
                    string notice2 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Notice2.ToString())[0];
                    if (notice2.Length >= 1)
                    {
                        fontY += TableHeight;
                        g.DrawString("二、" + notice2, font_tailer, myBrush, fontX, fontY);
                        string notice3 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Notice3.ToString())[0];
                        if (notice3.Length >= 1)
                        {
                            fontY += TableHeight;
                            g.DrawString("三、" + notice3, font_tailer, myBrush, fontX, fontY);
                            string notice4 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Notice4.ToString())[0];
                            if (notice4.Length >= 1)
                            {
                                fontY += TableHeight;
                                g.DrawString("四、" + notice4, font_tailer, myBrush, fontX, fontY);
                                string notice5 = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Notice5.ToString())[0];
                                if (notice5.Length >= 1)
                                {
                                    fontY += TableHeight;
                                    g.DrawString("五、" + notice5, font_tailer, myBrush, fontX, fontY);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制小票内容
        /// </summary>
        /// <param name="g">打印机设备对象</param>
        private static void DrawTicket(Graphics g)
        {
            // Right-aligned, vertically centred format: with it, the x passed to DrawString is the
            // text's right edge and y is its vertical centre. This is why fontY + 7 or + 10 is
            // passed for values drawn with sf.
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Far;
            sf.LineAlignment = StringAlignment.Center;
            // Switches all shared layout fields to the receipt settings: width 190, left margin 1,
            // row height 20 and a 9-point body font.
            ResetTicketPrintThing();
           
           // Optional header line from the TemHead config. When it is empty, the ticket starts
           // directly with the shop name and both cursors stay 20 units higher.
           string ToPrint = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.TemHead.ToString())[0];
            if (ToPrint != "")
               {
                // Centred by measuring the rendered width, so x = 95 - width/2 on the 190-wide
                // ticket.
                g.DrawString(Dalreria.Common.Utils.CutByteString(ToPrint,30), font_normal, myBrush, BillWidth / 2 - g.MeasureString(Dalreria.Common.Utils.CutByteString(ToPrint,30), font_normal).Width / 2, fontY);
                
                fontY += TableHeight;
                dLineY += TableHeight;
            }

            string str = Dalreria.Common.Utils.CutByteString(shopInfo.ShopName,30);
           
            g.DrawString(str, font_normal, myBrush, BillWidth /2 - g.MeasureString(str, font_normal).Width /2, fontY);
            fontY += TableHeight;
            // The print time is right-aligned 5 units from the edge and centred 10 units below the
            // next row's top.
            g.DrawString(DateTime.Now.ToString("yyyy/MM/dd HH:mm"), font_normal, myBrush, BillWidth-5, fontY+10, sf);
            // Trace without a header line: the name is drawn at fontY 10 and the time centred at
            // 40. dLineY goes from 10 to 50 for the rule, and fontY becomes 53, so ticket text
            // sits 3 units below each rule.
            dLineY += TableHeight;
     
            dLineY += TableHeight;
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
            fontY += TableHeight+3;

            // The bill fields are plain text at x 5, one per row, with no borders.
            g.DrawString("单号：" + billId, font_normal, myBrush, 5, fontY);
           
            fontY += TableHeight;
            string workerName = DatabaseProvider.GetInstance().GetStaffName(int.Parse(billDt.Rows[0]["CarInWorker"].ToString()));
            g.DrawString("接待员：" + workerName, font_normal, myBrush, 5, fontY);
           
            fontY += TableHeight;
            g.DrawString("车牌号：" + billDt.Rows[0]["CarNum"].ToString(), font_normal, myBrush, 5, fontY);
            
            fontY += TableHeight;
            g.DrawString("会员卡号："+billDt.Rows[0]["CardId"].ToString(),font_normal,myBrush,5,fontY);
            
            // dLineY catches up four rows at once to pass the four unruled text rows above. The
            // column heading is then ruled above and below; continuing the trace, the rule lands
            // at 130 and the heading text at 133.
            fontY += TableHeight;
            dLineY += TableHeight;
            dLineY += TableHeight;
            dLineY += TableHeight;
            dLineY += TableHeight;
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
            // The heading is a single string spaced with full-width spaces. It lines up with the
            // item rows only through the fixed x positions used in the loop below.
            g.DrawString("名称　单价　　优惠　　　金额", font_normal, myBrush, 5, fontY);
            fontY += TableHeight;
            dLineY += TableHeight;
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
            str = "";
            // The ticket total runs over every line, services and products together, unlike the
            // separate subtotals on the sheet.
            decimal sum = new decimal(0);
            for (int i = 0; i < billItemDt.Rows.Count; i++)
            {
                str = "";
                
                // Same discount labels as the sheet: 计次 prints its name, 折扣 prints tenths or
                // nothing at full price, and any other type prints 免费.
                if (billItemDt.Rows[i]["ConsumeType"].ToString() == "计次")
                    str = billItemDt.Rows[i]["ConsumeType"].ToString();
                else if (billItemDt.Rows[i]["ConsumeType"].ToString() == "折扣")
                {
                    double d = Convert.ToDouble(billItemDt.Rows[i]["Discount"])*10;
                    if (d >= 10)
                        str = "";
                    else
                        str = d + "折";
                }
                else
                    str = "免费";
                // Each line takes two text rows. The first holds the id and name; the second holds
                // price*quantity, the discount label and the line amount. dLineY advances two rows
                // per line to match.
                g.DrawString(billItemDt.Rows[i]["ProductId"].ToString()+" "+ billItemDt.Rows[i]["ProductName"].ToString(), font_normal, myBrush, fontX + 5, fontY);
                fontY += TableHeight;
                string totalprice = billItemDt.Rows[i]["SalePrice"].ToString() + "*" + billItemDt.Rows[i]["Amount"].ToString();
                // Right-aligned to end at x 70 (BillWidth - 120), left of the discount label,
                // which starts at x 86.
                g.DrawString(totalprice, font_normal, myBrush, BillWidth - 120, fontY+7, sf);
                g.DrawString(str, font_normal, myBrush, fontX + 85, fontY);
                // Here Amount is converted as a decimal. SalePrice 50, Amount 2 and Discount 0.8
                // give 80, which the 0.0 format prints as 80.0, right-aligned at x 185.
                decimal all = Convert.ToDecimal(billItemDt.Rows[i]["Amount"]) * Convert.ToDecimal(billItemDt.Rows[i]["SalePrice"]) * Convert.ToDecimal(billItemDt.Rows[i]["Discount"]);
                sum += all;
                g.DrawString(all.ToString("0.0"), font_normal, myBrush, BillWidth-5, fontY+7, sf);

                fontY += TableHeight;
                dLineY += TableHeight*2;
            }
            // Rule under the last line, then the total right-aligned on the next row, formatted to
            // one decimal place.
            g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
            g.DrawString("总金额：" + sum.ToString("0.0"), font_normal, myBrush, BillWidth-5, fontY+7, sf);
            fontY += TableHeight;
            string favourType = billDt.Rows[0]["FavourType"].ToString();
            if (favourType == "无优惠") favourType = "";
            else favourType = "(" + favourType + ")";
            // NeedPay and RealPay come straight from the bill row. Unlike the sheet footer, the
            // ticket shows them whatever the BillState.
            g.DrawString("应收：" + billDt.Rows[0]["NeedPay"].ToString() + " " + favourType, font_normal, myBrush, fontX + 5, fontY);
            fontY += TableHeight;
            g.DrawString("实收：" + billDt.Rows[0]["RealPay"].ToString(), font_normal, myBrush, fontX + 5, fontY);
            string payType = billDt.Rows[0]["PayType"].ToString() + ",卡余额：" + billDt.Rows[0]["value"].ToString();
            fontY += TableHeight;
            g.DrawString("付款方式：" + payType, font_normal, myBrush, fontX + 5, fontY);
            
            //会员套餐剩余情况
            string pro = "";
            // pro holds the name plus the remaining count or discount, and date holds the optional
            // expiry line. Both are reassigned on every branch before use.
            string date = "";
            fontY += TableHeight;
            g.DrawString("会员套餐剩余明细：", font_normal, myBrush, fontX + 5, fontY);
            using (IDataReader dr = DatabaseProvider.GetInstance().GetMemberDinnerItemDr(billDt.Rows[0]["cardid"].ToString()))
            {
                while (dr.Read())
                {
                    DinnerInfo dinnerinfo = DatabaseProvider.GetInstance().GetDinnerInfo(Convert.ToInt32(dr["dinnerid"]));
                    DinnerSaleInfo dinnersaleinfo = DatabaseProvider.GetInstance().GetDinnerSaleInfo(Convert.ToInt32(dr["dinnersaleid"]));
                    ProductInfo product = DatabaseProvider.GetInstance().GetProductInfo(dr["productid"].ToString());
                    // Names whose Utils.GetStringLength is under 17 share a line with the
                    // remaining count or discount. Longer names are split across lines in the else
                    // branch.
                    if (Utils.GetStringLength(product.ProductName) < 17)
                    {
                        if (dr["dinnertype"].ToString() == "计次")
                        {
                            if (dinnerinfo.EffectTimeType == "无期限")
                            {
                                pro = product.ProductName + " 剩余 " + dr["lasttime"] + " 次；";
                                date = "";
                            }
                            else
                            {
                                // Same calendar-day comparison with DateTime.MaxValue as the sheet
                                // footer; a matching day prints no expiry line.
                                if (dinnersaleinfo.EndTime.ToString("yyyy-MM-dd") != DateTime.MaxValue.ToString("yyyy-MM-dd"))
                                {
                                    pro = product.ProductName + " 剩余 " + dr["lasttime"] + " 次,";
                                    date = "套餐到期时间：" + dinnersaleinfo.EndTime.ToString("yyyy-MM-dd") + "；";
                                }
                                else
                                {
                                    pro = product.ProductName + " 剩余 " + dr["lasttime"] + " 次；";
                                    date = "";
                                }
                            }
                            fontY += TableHeight;
                            g.DrawString(pro, font_normal, myBrush, fontX + 5, fontY);
                            if (date != "")
                            {
                                fontY += TableHeight;
                                g.DrawString(date, font_normal, myBrush, fontX + 5, fontY);
                            }
                        }
                        else
                        {
                            // Discount packages with d of 10 or more print nothing and take no
                            // rows.
                            double d = Convert.ToDouble(dr["discount"]) * 10;
                            if (d >= 10)
                            {
                                pro = "";
                                date = "";
                            }
                            else
                            {
                                if (dinnerinfo.EffectTimeType == "无期限")
                                {
                                    pro = product.ProductName + " " + d + "折；";
                                    date = "";
                                }
                                else
                                {
                                    pro = product.ProductName + " " + d + "折,";
                                    date = "套餐到期时间：" + dinnersaleinfo.EndTime.ToString("yyyy-MM-dd") + "；";
                                }
                                fontY += TableHeight;
                                g.DrawString(pro, font_normal, myBrush, fontX + 5, fontY);
                                if (date != "")
                                {
                                    fontY += TableHeight;
                                    g.DrawString(date, font_normal, myBrush, fontX + 5, fontY);
                                }
                            }
                        }
                    }
                    else
                    {
                        // For long names, pro1 is the name cut with limit 28 and goes on its own
                        // line. pro2 comes from the three-argument CutByteString with 28 and 16
                        // only when the length exceeds 28, and is empty otherwise; it starts the
                        // next line, before the remaining count or discount.
                        string pro1 = Utils.CutByteString(product.ProductName, 28);
                        string pro2 = Utils.GetStringLength(product.ProductName) > 28 ? Utils.CutByteString(product.ProductName, 28, 16) : "";
                        if (dr["dinnertype"].ToString() == "计次")
                        {
                            if (dinnerinfo.EffectTimeType == "无期限")
                            {
                                pro = pro2 + " 剩余 " + dr["lasttime"] + " 次；";
                                date = "";
                            }
                            else
                            {
                                if (dinnersaleinfo.EndTime.ToString("yyyy-MM-dd") != DateTime.MaxValue.ToString("yyyy-MM-dd"))
                                {
                                    pro = pro2 + " 剩余 " + dr["lasttime"] + " 次,";
                                    date = "套餐到期时间：" + dinnersaleinfo.EndTime.ToString("yyyy-MM-dd") + "；";
                                }
                                else
                                {
                                    pro = pro2 + " 剩余 " + dr["lasttime"] + " 次；";
                                    date = "";
                                }
                            }
                            
                            fontY += TableHeight;
                            g.DrawString(pro1, font_normal, myBrush, fontX + 5, fontY);
                            fontY += TableHeight;
                            g.DrawString(pro, font_normal, myBrush, fontX + 5, fontY);
                            if (date != "")
                            {
                                fontY += TableHeight;
                                g.DrawString(date, font_normal, myBrush, fontX + 5, fontY);
                            }
                        }
                        else
                        {
                            double d = Convert.ToDouble(dr["discount"]) * 10;
                            if (d >= 10)
                            {
                                pro = "";
                                date = "";
                            }
                            else
                            {
                                if (dinnerinfo.EffectTimeType == "无期限")
                                {
                                    pro = pro2 + " " + d + "折；";
                                    date = "";
                                }
                                else
                                {
                                    pro = pro2 + " " + d + "折,";
                                    date = "套餐到期时间：" + dinnersaleinfo.EndTime.ToString("yyyy-MM-dd") + "；";
                                }
                                fontY += TableHeight;
                                g.DrawString(pro1, font_normal, myBrush, fontX + 5, fontY);
                                fontY += TableHeight;
                                g.DrawString(pro, font_normal, myBrush, fontX + 5, fontY);
                                if (date != "")
                                {
                                    fontY += TableHeight;
                                    g.DrawString(date, font_normal, myBrush, fontX + 5, fontY);
                                }
                            }

                        }
                    }
                }

                dr.Close();
            }
            // Shop phone and address follow the package list, cut by CutByteString with limits 13
            // and 24.
            fontY += TableHeight;
            g.DrawString("电话：" + Dalreria.Common.Utils.CutByteString(shopInfo.ShopPhone,13), font_normal, myBrush, fontX + 5, fontY);
            fontY += TableHeight;
            g.DrawString("地址：" + Dalreria.Common.Utils.CutByteString(shopInfo.ShopAddress,24), font_normal, myBrush, fontX + 5, fontY);
            // Uses the same Account switch as the sheet, but each bank field gets its own row and
            // a shorter cut limit.
            bool isAccount = DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.Account.ToString());
            if (isAccount)
            {
                fontY += TableHeight;
                string account = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.AccountBank.ToString())[0];
                g.DrawString("开户行：" + Dalreria.Common.Utils.CutByteString(account,28), font_normal, myBrush, fontX + 5, fontY);
                fontY += TableHeight;
                string name = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Name.ToString())[0];
                g.DrawString("户名：" + Dalreria.Common.Utils.CutByteString(name,30), font_normal, myBrush, fontX + 5, fontY);
                fontY += TableHeight;
                g.DrawString("账号：" + DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.AccountNumber.ToString())[0], font_normal, myBrush, fontX + 5, fontY);
                
            }
            // The Greeting config is read once and its first two entries are used, so the returned
            // array must hold at least two elements. Each non-empty entry is centred by its
            // measured width.
            string[] greeting = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.Greeting.ToString());
            if (greeting[0] != "")
            {
                fontY += TableHeight;
                g.DrawString(Dalreria.Common.Utils.CutByteString(greeting[0],30), font_normal, myBrush, BillWidth / 2 - g.MeasureString(Dalreria.Common.Utils.CutByteString(greeting[0],30), font_normal).Width / 2, fontY);
                
            }
            if (greeting[1] != "")
            {
                fontY += TableHeight;
                g.DrawString(Dalreria.Common.Utils.CutByteString(greeting[1],30), font_normal, myBrush, BillWidth / 2 - g.MeasureString(Dalreria.Common.Utils.CutByteString(greeting[1],30), font_normal).Width / 2, fontY);
                
            }
            // AdEnter, parsed with a default of 0, is a count of blank rows, each adding one row
            // height to fontY. When it is positive, a single backtick is drawn at x 1 on the last
            // of those rows, so drawn content reaches that depth; for AdEnter 3 the mark lands 60
            // units below the previous line.
            int adEnter = Utils.StrToInt(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.AdEnter.ToString())[0], 0);
            for (int i = 0; i < adEnter; i++)
            {
                fontY += TableHeight;
            }
            if (adEnter > 0)
            {
                // A new black brush replaces the shared one before the mark, the same colour the
                // reset already set.
                myBrush = new SolidBrush(Color.Black);
                g.DrawString("`", font_tailer, myBrush, 1, fontY);
                
            }
        }

        /// <summary>
        /// 设置打印对象的位置
        /// </summary>
        private static float MarginTop = 10;

        /// <summary>
        /// Sheet defaults. Both reset methods overwrite them, and dLineX, dLineY, fontX and fontY
        /// below take their starting values from these margins in declaration order.
        /// </summary>
        private static float MarginLeft = 15;
        /// <summary>
        /// Public, so other code can read the current width: 760 after the sheet reset and 190
        /// after the ticket reset.
        /// </summary>
        public static float BillWidth = 760;
        /// <summary>
        /// dLineX and dLineY position the ruled lines, while fontX and fontY position the text. The
        /// two Y cursors advance separately so text can sit a few units below each rule.
        /// </summary>
        private static float dLineX = MarginLeft;
        private static float dLineY = MarginTop;

     

        /// <summary>
        /// Initial fonts. Every drawing path through DrawBill calls a reset method first, which
        /// reassigns them (title 16-point for the sheet, 14-point with a 9-point body for the
        /// ticket).
        /// </summary>
        private static Font font_normal = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
        private static Font font_tabHead = new Font(new FontFamily("宋体"), 10, FontStyle.Bold);
        private static Font font_tailer = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
        private static Font font_title = new Font(new FontFamily("宋体"), 14, FontStyle.Bold);
        private static Font font_small = new Font(new FontFamily("宋体"), 8, FontStyle.Regular);

        private static float fontX = MarginLeft;
        /// <summary>
        /// Public, and after DrawBill returns it holds the top of the last text row drawn.
        /// </summary>
        public static float fontY = MarginTop;
        private static float gap = 3;
        /// <summary>
        /// Row height: 24 on the sheet and 20 on the ticket. Every cursor step is a multiple of it
        /// plus small fixed offsets.
        /// </summary>
        private static float TableHeight = 24;
        /// <summary>
        /// Set to false by the BillId setter when the bill has product rows (isEmpty) or service
        /// rows (isItemEmpty).
        /// </summary>
        private static bool isEmpty = true;
        private static bool isItemEmpty = true;
        private static bool isPrintProductId = false;
   
        

        /// <summary>
        /// Running subtotals, set back to zero by DrawItem and DrawProduct on each draw.
        /// </summary>
        private static decimal itemAll = new decimal(0);
        private static decimal proAll = new decimal(0);
        /// <summary>
        /// Shared by every DrawString call and every Pen created for lines; each reset replaces it
        /// with a new black brush.
        /// </summary>
        private static SolidBrush myBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Loaded once by the static initializer on first use of the class and reused for every
        /// print.
        /// </summary>
        private static ShopInfo shopInfo = DatabaseProvider.GetInstance().GetShopInfo();

        /// <summary>
        /// 重置打印对象
        /// </summary>
        private static void ResetPrintThing()
        {
            // Every sheet print passes through here via DrawSaleHead, replacing any ticket
            // settings left from a previous call.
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
        /// 重置小票打印对象
        /// </summary>
        private static void ResetTicketPrintThing()
        {
            // Width 190 and margin 1 make fontX + 5 = 6 the left text column and BillWidth - 5 =
            // 185 the right alignment edge. font_tabHead keeps its current value, and the ticket
            // layout does not draw with it.
            MarginTop = 10;
            MarginLeft = 1;
            BillWidth = 190;
            dLineX = MarginLeft;
            dLineY = MarginTop;
            fontX = MarginLeft;
            fontY = MarginTop;
            gap = 3;
            TableHeight = 20;
            font_title = new Font(new FontFamily("宋体"), 14, FontStyle.Bold);
            font_normal = new Font(new FontFamily("宋体"), 9, FontStyle.Regular);
            font_tailer = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
            myBrush = new SolidBrush(Color.Black);
        }
    }
}
