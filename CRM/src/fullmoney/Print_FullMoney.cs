/*
 * Renders a member recharge receipt onto a GDI+ Graphics surface, either as a wide bordered form
 * or as a narrow ticket. Callers set CardId, which loads the member row and the plate text, and
 * FullMoneyId, which loads the recharge row, then set BillType and call DrawBill. Both drawers
 * read Rows[0] of these tables, so they throw if either lookup found no row. All state is static,
 * so the layout cursors, fonts and loaded rows are shared by every caller, and each draw starts by
 * resetting them for its own layout.
 */
using System;
using System.Drawing;
using System.Data;
using Dalreria.Entity;
using Dalreria.Data;
using Dalreria.Common;
using Toocar.Toolkit;

namespace CRM.fullmoney {
	public class Print_FullMoney {
		/// <summary>
		/// Read once when the class is first used and never reassigned, so later changes to shop
		/// name, address, phone or fax are not seen until the process restarts.
		/// </summary>
		private static ShopInfo shopInfo = DatabaseProvider.GetInstance().GetShopInfo();
		#region 变量
		private static string billType;//打印单据类型
		private static string cardId;//卡号

		//打印的车牌
		private static string carNum;

		/// <summary>
		/// Filled by the CardId setter; both drawers read its first row for card id, name and
		/// balance.
		/// </summary>
		private static DataTable MemberDt;//卡表
		/// <summary>
		/// Filled by the FullMoneyId setter; the drawers read createdate, money, beforemoney and
		/// favourtype from its first row, and the wide form also reads remark.
		/// </summary>
		private static DataTable FullMoneyDt;
		private static int fullMoneyId;

		#endregion
		#region 设置单据打印格式以及必须变量
		//单据宽度
		static float BillWidth = 760;

		//打印列坐标
		static float MarginLeft = 15;//页边距
		static float MarginTop = 10;//页边距

		/// <summary>
		/// Both reset methods overwrite this and the margin, width, gap, font and brush fields
		/// around it before any drawing, so these initial values are never used on paper.
		/// </summary>
		static float TableHeight = 24f;//表格行高
		/// <summary>
		/// The rule cursor (dLine*) and the text cursor (font*) move separately, so text can sit a
		/// few pixels below the top line of its row.
		/// </summary>
		static float dLineX = MarginLeft;
		static float dLineY = MarginTop;
		static float fontX = MarginLeft;
		static float fontY = MarginTop;
		static float gap = 3;//表格行的高度与字符高度之间的差距
		static Font font_title = new Font(new FontFamily("宋体"), 14, FontStyle.Bold);//标题字体
		static Font font_normal = new Font(new FontFamily("Tahoma"), 9, FontStyle.Regular);//普通字体
		static Font font_tailer = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);//结尾字体;
		static Font font_tabHead = new Font(new FontFamily("宋体"), 10, FontStyle.Bold);//表格标头字体;
		static SolidBrush myBrush = new SolidBrush(Color.Black);
		#endregion
		#region 属性
		/// <summary>
		/// 单据类型 Sale销售单  Ticket小票
		/// </summary>
		public static string BillType {
			set { billType = value; }
			get { return billType; }
		}
		/// <summary>
		/// 打印单据的卡号
		/// </summary>
		public static string CardId {
			set {
				// Null becomes an empty string, and each single quote is doubled before the id is
				// placed inside the quoted SQL literals below.
				string safeId = (value ?? "").Replace("'", "''");
				MemberDt = DbHelper.ExecuteDataset("select cardid,name,value from [crm_member] where cardid = '"+safeId+"'").Tables[0];
				DataTable carDt = DbHelper.ExecuteDataset("select carnum from [crm_cars] where cardid = '"+safeId+"'").Tables[0];
				// Exactly one car prints its plate; zero or several cars print the fixed label for
				// all vehicles on the card.
				if (carDt.Rows.Count == 1) {
					carNum = carDt.Rows[0]["carnum"].ToString();
				}
				else {
					carNum = "卡下所有车辆";
				}
			}
			get { return cardId; }
		}
		public static int FullMoneyId {
			get { return fullMoneyId; }
			set {
				fullMoneyId = value;
				// The integer is appended directly into the query text, and each set replaces the
				// previous table.
				FullMoneyDt = DbHelper.ExecuteDataset("select * from [crm_fullmoney] where [id] = "+value).Tables[0];
				
			}
		}
		#endregion
		/// <summary>
		/// 根据单据类型，调用对应的画图函数
		/// </summary>
		public static void DrawBill(Graphics g) {
			// BillType must be Sale or Ticket before this call; any other value, including null,
			// draws nothing.
			switch(BillType) {
				case "Sale":
					DrawFullMoney(g);
					break;
				case "Ticket":
					DrawTicket(g);
					break;
				default:
					break;
			}
		}
		#region 会员充值的单据打印
		private static void DrawFullMoney(Graphics g) {
			// Resets the shared cursors to 10 and 15 and sets the fonts for the 760-wide form,
			// undoing whatever a previous ticket draw left behind.
			ResetPrintThing();
			string tempStr = shopInfo.ShopName;
			tempStr = Dalreria.Common.Utils.CutByteString(tempStr,30);
			// Centering uses an estimate of 15 per character with integer division: a 10-character
			// name gives 380 - 75 = 305.
			g.DrawString(tempStr, font_title, myBrush, BillWidth/2 - tempStr.Length*15/2, fontY);
			// Anchored 67 in from the right edge, at x = 693.
			g.DrawString("客户充值单", font_normal, myBrush, (BillWidth - 67), fontY);
			fontY += TableHeight;
			dLineY += TableHeight;

			
			g.DrawString("打印时间：", font_normal, myBrush,MarginLeft, fontY);
			g.DrawString(System.DateTime.Now.ToString(), font_normal, myBrush,MarginLeft + 70, fontY);
			// Text advances 7 more than the rule here, so from the next row on each label sits 7
			// below its row's top line: after this step fontY is 65 while dLineY is 58.
			fontY += TableHeight + 7;
			dLineY += TableHeight;

			//画表格列
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
			// Each table row draws a full-width top border, a left border, and dividers at 70,
			// 170, 240, 340, 410, 540 and 600 from dLineX, plus a right border at BillWidth; the
			// next row's top line closes the row.
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
			g.DrawString("卡　　号", font_normal, myBrush, fontX + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 70, dLineY, dLineX + 70, dLineY + TableHeight);
			// Values start 5 in from their divider; the two rightmost labels use 1 because that
			// cell is only 60 wide.
			g.DrawString(MemberDt.Rows[0]["cardid"].ToString(), font_normal, myBrush, fontX + 70 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 170, dLineY, dLineX + 170, dLineY + TableHeight);
			g.DrawString("车　　牌", font_normal, myBrush, fontX + 170 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 240, dLineY, dLineX + 240, dLineY + TableHeight);
			tempStr = Dalreria.Common.Utils.CutByteString(carNum, 14);
			g.DrawString(tempStr, font_normal, myBrush, fontX + 240 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 340, dLineY, dLineX + 340, dLineY + TableHeight);
			g.DrawString("姓　　名", font_normal, myBrush, fontX + 340 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 410, dLineY, dLineX + 410, dLineY + TableHeight);
			tempStr = MemberDt.Rows[0]["name"].ToString();
			tempStr = Dalreria.Common.Utils.CutByteString(tempStr, 20);
			g.DrawString(tempStr, font_normal, myBrush, fontX + 410 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 540, dLineY, dLineX + 540, dLineY + TableHeight);
			g.DrawString("充值时间", font_normal, myBrush, fontX + 540 + 1, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 600, dLineY, dLineX + 600, dLineY + TableHeight);
			// createdate must be convertible by Convert.ToDateTime; a DBNull value here throws.
			g.DrawString(Convert.ToDateTime(FullMoneyDt.Rows[0]["createdate"]).ToString("yyyy-MM-dd HH:mm:ss"), font_normal, myBrush, fontX + 600 + 5, fontY);
			g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
			fontY += TableHeight;
			dLineY += TableHeight;

			//画表格列
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
			g.DrawString("充值金额", font_normal, myBrush, fontX + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 70, dLineY, dLineX + 70, dLineY + TableHeight);
			g.DrawString(FullMoneyDt.Rows[0]["money"].ToString(), font_normal, myBrush, fontX + 70 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 170, dLineY, dLineX + 170, dLineY + TableHeight);
			g.DrawString("实际付款", font_normal, myBrush, fontX + 170 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 240, dLineY, dLineX + 240, dLineY + TableHeight);
			g.DrawString(FullMoneyDt.Rows[0]["beforemoney"].ToString(), font_normal, myBrush, fontX + 240 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 340, dLineY, dLineX + 340, dLineY + TableHeight);
			g.DrawString("优惠方式", font_normal, myBrush, fontX + 340 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 410, dLineY, dLineX + 410, dLineY + TableHeight);
			tempStr = FullMoneyDt.Rows[0]["favourtype"].ToString();
			tempStr = Dalreria.Common.Utils.CutByteString(tempStr, 20);
			// The no-discount value is printed as an empty cell, and the comparison is made on the
			// cut text.
			if (tempStr == "充值无优惠") { tempStr = ""; }
			g.DrawString(tempStr, font_normal, myBrush, fontX + 410 + 5, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 540, dLineY, dLineX + 540, dLineY + TableHeight);
			g.DrawString("卡内余额", font_normal, myBrush, fontX + 540 + 1, fontY);
			g.DrawLine(new Pen(myBrush), dLineX + 600, dLineY, dLineX + 600, dLineY + TableHeight);
			// The balance comes from the member row loaded when CardId was set, not from the
			// recharge row.
			g.DrawString(MemberDt.Rows[0]["value"].ToString(), font_normal, myBrush, fontX + 600 + 5, fontY);
			g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
			fontY += TableHeight;
			dLineY += TableHeight;

			//画表格列 
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
			// The remark row has outer borders only and no dividers, so the remark spans the full
			// width.
			g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
			tempStr = "备注：";
			tempStr += Dalreria.Common.Utils.CutByteString(FullMoneyDt.Rows[0]["remark"].ToString(), 100);
			g.DrawString(tempStr, font_tailer, myBrush, fontX, fontY);
			fontY += TableHeight;
			dLineY += TableHeight;

			//画表格列
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
			g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, dLineX, dLineY + TableHeight);
			g.DrawLine(new Pen(myBrush), BillWidth, dLineY, BillWidth, dLineY + TableHeight);
			g.DrawString("客户签字：", font_tailer, myBrush, fontX, fontY);

			fontY += TableHeight;
			dLineY += TableHeight;

			//画表格列
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);
			// Only a top line is drawn here, closing the signature row; the contact line has no
			// borders of its own.
			g.DrawString("地址："+Dalreria.Common.Utils.CutByteString(shopInfo.ShopAddress, 40), font_tailer, myBrush, fontX, fontY);
			g.DrawString("电话：" + Dalreria.Common.Utils.CutByteString(shopInfo.ShopPhone, 13), font_tailer, myBrush, fontX + 400, fontY);
			g.DrawString("传真：" + Dalreria.Common.Utils.CutByteString(shopInfo.ShopFax, 13), font_tailer, myBrush, fontX + 600, fontY);

			// Statement lines print only when this config is in use, and each lookup takes element
			// [0] of the returned array.
			if (DatabaseProvider.GetInstance().GetConfigInUse(ConfigShortName.StatementInUse.ToString())) {//如果声明是开启则打印
                fontY += TableHeight;
                tempStr = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementTitle.ToString())[0];
				g.DrawString(tempStr, font_tabHead, myBrush, fontX, fontY);

				tempStr = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementItem1.ToString())[0];
				// Items print in order and the first empty one stops the chain, so item 3 is never
				// printed when item 2 is empty, even if item 3 has text.
				if (tempStr.Length >= 1) {
					fontY += TableHeight;
					tempStr = "一、" + tempStr;
					g.DrawString(tempStr, font_tailer, myBrush, fontX, fontY);
					tempStr = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementItem2.ToString())[0];
					if (tempStr.Length >= 1) {
						fontY += TableHeight;
						tempStr = "二、" + tempStr;
						g.DrawString(tempStr, font_tailer, myBrush, fontX, fontY);
						tempStr = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementItem3.ToString())[0];
						if (tempStr.Length >= 1) {
							fontY += TableHeight;
							tempStr = "三、" + tempStr;
							g.DrawString(tempStr, font_tailer, myBrush, fontX, fontY);
							tempStr = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementItem4.ToString())[0];
							if (tempStr.Length >= 1) {
								fontY += TableHeight;
								tempStr = "四、" + tempStr;
								g.DrawString(tempStr, font_tailer, myBrush, fontX, fontY);
								tempStr = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.StatementItem5.ToString())[0];
								if (tempStr.Length >= 1) {
									fontY += TableHeight;
									tempStr = "五、" + tempStr;
									g.DrawString(tempStr, font_tailer, myBrush, fontX, fontY);
								}
							}
						}
					}
				}
			}
		}
		#endregion

		private static void DrawTicket(Graphics g) {
			// Switches the shared state to the 190-wide ticket layout, with 20-high rows and a
			// left margin of 1.
			ResetTicketPrintThing();
			
			// Moves the rule cursor down two rows, from 10 to 50, while text still starts at 10;
			// the rule drawn after the recharge time uses this value.
			dLineY += TableHeight;
			dLineY += TableHeight;
			
			string tempStr = shopInfo.ShopName;
			tempStr = Dalreria.Common.Utils.CutByteString(tempStr,30);
			// The string is centered from its measured width: an 80-wide string lands at 95 - 40 =
			// 55.
			g.DrawString(tempStr, font_normal, myBrush, BillWidth / 2 - g.MeasureString(tempStr,font_normal).Width / 2, fontY);
			fontY += TableHeight;

			
			g.DrawString("充值单", font_normal, myBrush, 5, fontY);
			// The extra 3 leaves a little space under the heading.
			fontY += TableHeight+3;
			
			g.DrawString("卡号：" + MemberDt.Rows[0]["cardid"].ToString(), font_normal, myBrush, 5, fontY);
			fontY += TableHeight;
			
			g.DrawString("车牌：" + carNum, font_normal, myBrush, 5, fontY);
			fontY += TableHeight;

			g.DrawString("充值时间：" + Convert.ToDateTime(FullMoneyDt.Rows[0]["createdate"]).ToString("yyyy-MM-dd HH:mm:ss"), font_normal, myBrush, 5, fontY);
			fontY += TableHeight;
			g.DrawLine(new Pen(myBrush), dLineX, dLineY, BillWidth, dLineY);

			fontY += TableHeight;
			g.DrawString("充值金额：" + FullMoneyDt.Rows[0]["money"].ToString(), font_normal, myBrush, 5, fontY);
			fontY += TableHeight;
			g.DrawString("实际付款：" + FullMoneyDt.Rows[0]["beforemoney"].ToString(), font_normal, myBrush, 5, fontY);
			fontY += TableHeight;
			tempStr = FullMoneyDt.Rows[0]["favourtype"].ToString();
			tempStr = Dalreria.Common.Utils.CutByteString(tempStr, 28);
			if (tempStr == "充值无优惠") { tempStr = ""; }
			g.DrawString("优惠方式：" + tempStr, font_normal, myBrush,5, fontY);
			fontY += TableHeight;
			g.DrawString("卡内余额：" + MemberDt.Rows[0]["value"].ToString(), font_normal, myBrush, 5, fontY);
			fontY += TableHeight;

			//下划线
			g.DrawLine(new Pen(myBrush), dLineX, fontY-gap-2, BillWidth, fontY-gap-2);

			fontY += TableHeight;
			g.DrawString("电话：" + Dalreria.Common.Utils.CutByteString(shopInfo.ShopPhone, 13), font_normal, myBrush, 5, fontY);
			fontY += TableHeight;
			g.DrawString("打印时间：" + System.DateTime.Now.ToString(), font_normal, myBrush, 5, fontY);
			
			
			// At least two entries are expected, and each non-empty entry adds one centered line.
			string[] brands = DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.TicketBrand.ToString());
			if (brands[0] != "") {
				fontY += TableHeight;
				tempStr = Dalreria.Common.Utils.CutByteString(brands[0],30);
				g.DrawString(tempStr, font_normal, myBrush, BillWidth / 2 - g.MeasureString(tempStr, font_normal).Width / 2, fontY);
			}
			if (brands[1] != "") {
				fontY += TableHeight;
				tempStr = Dalreria.Common.Utils.CutByteString(brands[1], 30);
				g.DrawString(tempStr, font_normal, myBrush, BillWidth / 2 - g.MeasureString(tempStr, font_normal).Width / 2, fontY);
			}

			// Parsed with StrToInt, passing 0 as the second argument.
			int maxTableRow = Dalreria.Common.Utils.StrToInt(DatabaseProvider.GetInstance().GetConfigValue(ConfigShortName.TicketBlankRows.ToString())[0],0);
			// Each blank row moves the text cursor down 20, so 3 rows add 60.
			for (int i = 0; i < maxTableRow; i++) {
				fontY += TableHeight;
			}
			// A single backtick is drawn at the final position so that something prints at the
			// bottom of the blank rows; with zero rows nothing is added.
			if (maxTableRow > 0) {
				myBrush = new SolidBrush(Color.Black);
				g.DrawString("`", font_tailer, myBrush, 1, fontY);
			}
			

		}

		/// <summary>
		/// These values, not the field initializers, define the form: normal text is 宋体 10 rather
		/// than Tahoma 9, and the title is 宋体 16 bold.
		/// </summary>
		private static void ResetPrintThing() {
			MarginTop = 10;//页边距
			MarginLeft = 15;//页边距
			BillWidth = 760;
			dLineX = MarginLeft;
			dLineY = MarginTop;
			fontX = MarginLeft;
			fontY = MarginTop;
			gap = 3;
			TableHeight = 24f;
			font_title = new Font(new FontFamily("宋体"), 16, FontStyle.Bold);
			font_normal = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
			font_tailer = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
			font_tabHead = new Font(new FontFamily("宋体"), 10, FontStyle.Bold);
			myBrush = new SolidBrush(Color.Black);
		}
		/// <summary>
		/// The ticket counterpart of ResetPrintThing; font_tabHead is not set here, so it keeps its
		/// last value.
		/// </summary>
		private static void ResetTicketPrintThing() {
			MarginTop = 10;//页边距
			MarginLeft = 1;//页边距
			BillWidth = 190;
			dLineX = MarginLeft;
			dLineY = MarginTop;
			fontX = MarginLeft;
			fontY = MarginTop;
			gap = 3;
			TableHeight = 20f;
			font_title = new Font(new FontFamily("宋体"), 14, FontStyle.Bold);
			font_normal = new Font(new FontFamily("宋体"), 9, FontStyle.Regular);
			font_tailer = new Font(new FontFamily("宋体"), 10, FontStyle.Regular);
			myBrush = new SolidBrush(Color.Black);
		}
	}
}
