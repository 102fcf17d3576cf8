/*
 * The main window of the program: a borderless, rounded, normally maximized shell whose top bar of
 * image buttons swaps cached feature panels into panel_Content after a permission check, while a
 * left side bar shows the shop, the operator and today's date. On load it fills the side bar,
 * shows the home panel and starts two threads: one checks the web account and, through Invoke,
 * puts a login or a logged-in panel into panel_MivovexNet; the other waits ten seconds and starts
 * CRMNews.exe if no process of that name runs. setBtn_Default_Image keeps at most one nav button
 * highlighted, and the static mf field lets other code reach this form. Dragging, minimize,
 * maximize, close and the rounded shape are handled here through user32 calls and WndProc, since
 * the form has no border.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using Dalreria.Entity;
using Dalreria.Utility;
using Dalreria.Data;
using Dalreria.Common;
using Dalreria.ControlLibrary;
using CRM.systemmanage;
using CRM.Question;
using CRM.MivovexNews;
using CRM.UI;
using System.Drawing.Drawing2D;
using System.Drawing;
using CRM.itemmanage;
using CRM.product;
using CRM.V3_UI.MoneyInOut;

namespace CRM
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Cached feature panels. Each is built on first show and then reused, so its state
        /// survives switching to another panel and back; a Menu_ method called with newObject true
        /// replaces the cached one.
        /// </summary>
        private CRM.member.panel_Member panel_Member;
        private CRM.bill.panel_BillHome panel_BillHome;
        private CRM.awake.panel_AwakeView panel_AwakeView;
        /// <summary>
        /// Cached the same way, but it is only created in but_MoneyInOut_Click, and no method here
        /// replaces it.
        /// </summary>
        private CRM.V3_UI.MoneyInOut.Panel_MoneyInOut Panel_MoneyInOut;
        private CRM.product.panel_Product panel_Product;

        /// <summary>
        /// Used only by btn_maxsize_Click, which repaints the desktop window after the form is
        /// restored from maximized.
        /// </summary>
        [DllImport("user32.dll ", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetDesktopWindow();
        [DllImport("user32.dll ", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        public static extern bool RedrawWindow(IntPtr hwnd, COMRECT rcUpdate, IntPtr hrgnUpdate, int flags);
        /// <summary>
        /// Set at the end of the constructor, so it is null until the first MainForm is built and
        /// then points at the last one built.
        /// </summary>
        public static MainForm mf = null;
        /// <summary>
        /// The getter queries the database for the fixed code "000000000" on every read; nothing is
        /// cached.
        /// </summary>
        public static int SanHu_Clientid { get { return DatabaseProvider.GetInstance().GetClientId("000000000"); } }
        public MainForm()
        {
            // This must run first, because the lines below and SetWindowRegion use the controls
            // and the size that the designer sets up.
            InitializeComponent();
            // Limiting MaximumSize to the primary screen's working area keeps the maximized
            // borderless form off the taskbar.
            MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            WindowState = FormWindowState.Maximized;//这一句恢复窗体大小
            // User painting with double buffering cuts flicker on the custom-drawn window;
            // UpdateStyles applies the new flags to the existing handle.
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            // Clips the window to a rounded shape at its current size; OnResize rebuilds the shape
            // whenever the size changes.
            SetWindowRegion();
            mf = this;
        }
        /// <summary>
        /// The home panel, created on the first ShowHomePage call and kept for the life of the
        /// form.
        /// </summary>
        private LogoPanel logoPanel = null;

        /// <summary>
        /// Only read in CloseForm, which aborts it inside a try that swallows any exception, so
        /// closing still proceeds.
        /// </summary>
        Thread checkClubState = null;
        #region main_load
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The shop name goes through Utils.CutByteString with a limit of 20 so that a long
            // name fits the side bar.
            lab_ShopName.Text = Utils.CutByteString(DatabaseProvider.GetInstance().GetShopInfo().ShopName, 20);
            lab_SysName.Text = Program.adminInfo.Name;
            // The date is formatted as yyyy年MM月dd日, then a space, then the weekday from
            // GetDayOfWeek, for example 星期一 on a Monday.
            lab_Time.Text = DateTime.Now.ToString("yyyy年MM月dd日" ) + " " + GetDayOfWeek();             
            pbQQ1.ImageLocation = "http://wpa.qq.com/pa?p=2:100000001:42";
            // The click handler is attached here rather than by the designer, so it is added each
            // time Load runs.
            pbQQ1.Click += new EventHandler(pbQQ1_Click);
            // Passing true also resets the home panel's new-study state, and the call highlights
            // the home button.
            this.ShowHomePage(true);
            // Each field is assigned before its thread starts, because the thread method aborts
            // the thread through this same field when it finishes.
            thMivovexNet = new Thread(new ThreadStart(InitMivovexNet));
            thMivovexNet.Start();
            thNews = new Thread(new ThreadStart(ThreadForMivovexNews));
            thNews.Start();
            //是否显示“新版功能”提示窗口
            if (Program.regist != null)
            {
                // The value must be present and read as the text "true". It is set to "false" and
                // the store is closed before the dialog opens, so the notice shows once.
                if (Program.regist.GetValue("ShowNewVersionMsg") != null && Program.regist.GetValue("ShowNewVersionMsg").ToString() == "true")
                {
                    Program.regist.SetValue("ShowNewVersionMsg", "false");
                    Program.regist.Close();
                    frmNewVersionMsg f = new frmNewVersionMsg();
                    f.ShowDialog();
                }
            }
            
        }
        #endregion  
        #region 打开企业客服QQ对话窗口
        /// <summary>
        /// Opens the customer-service chat page through the shell, which passes the address to the
        /// default browser.
        /// </summary>
        void pbQQ1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://wpa.qq.com/msgrd?v=3&uin=100000001&site=qq&menu=yes");
        }
        #endregion
        private Thread thNews;
        #region 启动管车婆今日要闻程序
        /// <summary>
        /// Runs on thNews and sleeps 10 seconds first, so the check happens well after the form has
        /// loaded.
        /// </summary>
        private void ThreadForMivovexNews()
        {
            Thread.Sleep(10000);

            try
            {
                Toocar.Toolkit.DiscuzSession disSession = new Toocar.Toolkit.DiscuzSession(string.Empty, string.Empty, Dalreria.Utility.Context.GetInstance().APIUrl);
                // If this API call throws, the catch skips the process check, and CRMNews is not
                // started on that run.
                int id = disSession.GetTest();
                bool isStarted = false;
                // isStarted becomes true at the first process named CRMNews, so this thread starts
                // at most one new instance.
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName("CRMNews"))
                {
                    if (p.ProcessName == ("CRMNews"))
                    {
                        isStarted = true;
                        break;
                    }
                }
                if (!isStarted) System.Diagnostics.Process.Start("CRMNews.exe");
            }
            catch
            {

            }
            //结束创建的线程
            thNews.Abort();
        }
        #endregion

        #region 获取星期
        /// <summary>
        /// Maps DayOfWeek (0 Sunday to 6 Saturday) to Chinese weekday names; for example Wednesday
        /// is 3, which gives 星期三. It reads DateTime.Today on its own, separately from the caller's
        /// DateTime.Now.
        /// </summary>
        private string GetDayOfWeek()
        {
            int day = (int)DateTime.Today.DayOfWeek;
            string str = "";
            switch (day)
            {
                case 0:
                    str = "星期日";
                    break;
                case 1:
                    str = "星期一";
                    break;
                case 2:
                    str = "星期二";
                    break;
                case 3:
                    str = "星期三";
                    break;
                case 4:
                    str = "星期四";
                    break;
                case 5:
                    str = "星期五";
                    break;
                case 6:
                    str = "星期六";
                    break;
            }
            return str;
        }
        #endregion

        #region 使用 GraphicsPath.AddArc 方法对圆角矩形进行 GraphicsPath
        /// <summary>
        /// The rectangle is the form's current full size, and each corner is rounded using the
        /// value 10.
        /// </summary>
        public void SetWindowRegion()
        {
            System.Drawing.Drawing2D.GraphicsPath FormPath;
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            FormPath = GetRoundedRectPath(rect, 10);
            this.Region = new System.Drawing.Region(FormPath);
        }
        /// <summary>
        /// The radius argument is used as the arc's diameter, so every corner is a quarter of a
        /// 10x10 ellipse. For a 1035x768 form the arc boxes sit at (0,0), (1025,0), (1025,758) and
        /// (0,758).
        /// </summary>
        private GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();

            // 左上角
            path.AddArc(arcRect, 180, 90);
            // 右上角
            arcRect.X = rect.Right - diameter;
            // GDI+ angles run clockwise from the positive x-axis: 180 to 270 is the top-left
            // corner, 270 to 360 the top-right, 0 to 90 the bottom-right and 90 to 180 the
            // bottom-left, so the corners are added in clockwise order.
            path.AddArc(arcRect, 270, 90);
            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            // Closing the figure joins the last arc back to the first, which adds the left edge;
            // the other straight edges come from the gaps between arcs.
            path.CloseFigure();
            return path;
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The old region is dropped and a new one is built from the new size; without this
            // step, a window that grows would stay clipped to its old shape.
            this.Region = null;
            SetWindowRegion();
        }
        #endregion

        #region form拖动实现
        [DllImport("User32.DLL")]
        public static extern bool ReleaseCapture();

        [DllImport("User32.DLL")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Bound to MouseDown on panel_Top. Only a single press starts a drag, so the second press
        /// of a double-click is left to the DoubleClick handler that toggles maximize.
        /// </summary>
        private void form_Draging(object sender, MouseEventArgs e)
        {

            if (e.Clicks == 1)
            {
                // Mouse capture is released first so that Windows can run its own move loop. The
                // WM_SYSCOMMAND (0x0112) message with 61458 then starts moving the window as if
                // its caption bar were dragged.
                ReleaseCapture();
                SendMessage(this.Handle, 0x0112, 61458, 0);
            }
        }
        #endregion

        #region 设置按键图片
        /// <summary>
        /// Returns all nine top-bar buttons to DefaultImage with IsClicked false, then gives only
        /// the passed button its MouseOnImage and IsClicked true. Passing null leaves every button
        /// unhighlighted; the title-bar picture buttons are not touched.
        /// </summary>
        public void setBtn_Default_Image(VasunQuickButton button)
        {
            this.btn_Awake.BackgroundImage = this.btn_Awake.DefaultImage;
            this.btn_Bill.BackgroundImage = this.btn_Bill.DefaultImage;
            this.btn_Member.BackgroundImage = this.btn_Member.DefaultImage;
            this.btn_Sms.BackgroundImage = this.btn_Sms.DefaultImage;
            this.btn_Report.BackgroundImage = this.btn_Report.DefaultImage;
            this.btn_Stone.BackgroundImage = this.btn_Stone.DefaultImage;
            this.btn_Config.BackgroundImage = this.btn_Config.DefaultImage;
            this.but_MoneyInOut.BackgroundImage = this.but_MoneyInOut.DefaultImage;
            this.btn_Home.BackgroundImage = this.btn_Home.DefaultImage;
            btn_Awake.IsClicked = false;
            btn_Bill.IsClicked = false;
            btn_Member.IsClicked = false;
            btn_Sms.IsClicked = false;
            btn_Report.IsClicked = false;
            btn_Stone.IsClicked = false;
            btn_Config.IsClicked = false;
            btn_Home.IsClicked = false;
            but_MoneyInOut.IsClicked = false;
            if (button != null)
            {
                button.BackgroundImage = button.MouseOnImage;
                button.IsClicked = true;
            }
        }
        #endregion

        #region 关闭
        private void CloseForm()
        {
            // Nothing happens unless the user answers Yes to the confirmation.
            if (MessageBox2.ShowDialog(MessageBox2.ShowType.Ques, "确定要退出本系统吗?") == DialogResult.Yes)
            {
                // The form is hidden first so it disappears at once. The finally block makes sure
                // Close and both Exit calls run even if the abort throws.
                this.Visible = false;
                try
                {
                    checkClubState.Abort();
                }
                catch
                {
                }
                finally
                {
                    this.Close();
                    Application.ExitThread();
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// The title-bar close button and the side-bar exit link both go through the same
        /// confirmation in CloseForm.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CloseForm();
        }
        #endregion

        #region 最小化
        private void btn_minsize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        #endregion

        #region 最大化
        /// <summary>
        /// Also bound to DoubleClick on panel_Top. It toggles between Maximized and Normal.
        /// </summary>
        private void btn_maxsize_Click(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;  //这一句实现窗体的还原
                // Repaints the whole desktop window, not only this form, so the area the shrinking
                // form leaves behind is redrawn.
                RedrawWindow(GetDesktopWindow(), null, IntPtr.Zero, 0x1 | 0x4 | 0x80);	//这一句重绘窗体实现界面的实时刷新
            }
            else
            {
                // MaximumSize is recomputed on each maximize so that the current working area is
                // used.
                MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                WindowState = FormWindowState.Maximized;//恢复窗体最大形态
            }
        }
        #endregion

        #region Thread新线程及管车婆网的操作
        /// <summary>
        /// 调用API方法,连接管车婆内部网
        /// </summary>
        private void InitMivovexNet()
        {

            #region 连接管车婆网
            // Runs on thMivovexNet. result stays 0 when there is no web admin record or when the
            // API call throws, and 0 selects the login panel.
            AdminInfo webadmininfo = DatabaseProvider.GetInstance().GetWebAdminInfo();
            int result = 0;
            if (webadmininfo != null)
            {
                try
                {
                    Toocar.Toolkit.DiscuzSession disSession = new Toocar.Toolkit.DiscuzSession(string.Empty, string.Empty, Dalreria.Utility.Context.GetInstance().APIUrl);
                    // Only a result of 1 counts as logged in; any other value shows the login
                    // panel.
                    result = disSession.IsUserExistIsUserExist(webadmininfo.Name, webadmininfo.Pass, false);
                }
                catch
                {
                }
            }
            #endregion

            #region 服务器登录
            // Controls may only be touched on the UI thread, so Invoke runs this block there and
            // waits until it finishes.
            this.Invoke((MethodInvoker)delegate
            {
                panel_MivovexNet.Controls.Clear();
                if (result != 1)//管车婆网没登陆
                {
                    // webadmininfo can be null here and is passed on unchanged.
                    CRM.itemmanage.panel_MivovexNet iLogin = new CRM.itemmanage.panel_MivovexNet(webadmininfo);
                    Control_Add(panel_MivovexNet, iLogin);
                }
                else
                {
                    CRM.itemmanage.panel_MivovexNet1 iLogin1 = new CRM.itemmanage.panel_MivovexNet1(webadmininfo);
                    Control_Add(panel_MivovexNet, iLogin1);
                }
            });
            #endregion
            // The thread ends by aborting itself through its field once Invoke has returned.
            thMivovexNet.Abort();
        }
        private Thread thMivovexNet;
        /// <summary>
        /// c1, the container, is the control that gets Fill docking and is brought to the front,
        /// not the added c2.
        /// </summary>
        private void Control_Add(Control c1, Control c2)
        {
            c1.Controls.Add(c2);
            c1.Dock = DockStyle.Fill;
            c1.BringToFront();
        }
        /// <summary>
        /// Public ways for other screens to swap the side-bar web panel: this one shows the login
        /// panel with no admin, and ShowMivovexNet1 shows the logged-in panel for a given admin.
        /// Both touch controls directly, so they must be called on the UI thread.
        /// </summary>
        public void ShowMivovexNet()
        {
            panel_MivovexNet.Controls.Clear();
            CRM.itemmanage.panel_MivovexNet iLogin = new CRM.itemmanage.panel_MivovexNet(null);
            panel_MivovexNet.Controls.Add(iLogin);
            panel_MivovexNet.Dock = DockStyle.Fill;
            panel_MivovexNet.BringToFront();
        }
        public void ShowMivovexNet1(Dalreria.Entity.AdminInfo webadmininfo)
        {
            panel_MivovexNet.Controls.Clear();
            CRM.itemmanage.panel_MivovexNet1 iLogin1 = new CRM.itemmanage.panel_MivovexNet1(webadmininfo);
            panel_MivovexNet.Controls.Add(iLogin1);
            panel_MivovexNet.Dock = DockStyle.Fill;
            panel_MivovexNet.BringToFront();
        }
        #endregion

        #region 窗体消息循环
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so every message still gets normal processing before the
            // checks below.
            base.WndProc(ref m);

            // A WM_SYSCOMMAND carrying the wParam 1234 closes the form and exits without the
            // confirmation in CloseForm. The drag message sent by form_Draging uses 61458, so it
            // does not match.
            if (m.Msg == 0x0112 && (m.WParam.ToInt32()) == 1234)
            {
                //退出
                this.Close();
                Application.ExitThread();
                Application.Exit();
            }
            // WM_HOTKEY (0x0312) messages are passed to ProcessHotkey.
            if (m.Msg == 0x0312)
            {
                ProcessHotkey(m);
            }
        }


        private void ProcessHotkey(Message m)
        {
            // The hotkey id is compared as the text of WParam. Only id 200 is acted on, and it
            // toggles the window through WinChange.
            string keyid = m.WParam.ToString();
            switch (keyid)
            {
                case "200":
                    this.WinChange();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 热键
        /// <summary>
        /// Declarations for registering and releasing system-wide hotkeys; the block comment below
        /// lists the fsModifiers flag values.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool RegisterHotKey(
            IntPtr hWnd,               // 要定义热键的窗口的句柄
            int id,                          // 热键ID 
            uint fsModifiers,          // 标定是否在按Alt、Ctrl、Shift、Windows等键时才会生效 
            Keys vk                    // 定义热键的内容
            );
        [DllImport("user32.dll")]
        private static extern bool UnregisterHotKey(
            IntPtr hWnd,                // 要取消热键的窗口的句柄
            int id                            // 要取消热键的ID
            );

        /*
         *fsModifiers的取值： 
         * MOD_ALT = 0x0001 ,     //ALT 
         * MOD_CONTROL = 0x0002 , //CTRL 
         * MOD_SHIFT = 0x0004 ,   //SHIFT 
         *MOD_WIN = 0x0008 ,      //WINDOWS
        */
        #region 窗口切换
        private void WinChange()
        {
            // From Minimized the window returns to Maximized, never Normal; from any other state
            // it is minimized.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                WindowState = FormWindowState.Minimized;
            }
        }
        #endregion
        #endregion

        private void lb_HideLeft_Click(object sender, EventArgs e)
        {
            // Hiding the docked side bar lets the Fill-docked panel_Content take the freed width.
            // The link text is updated to offer the opposite action.
            if (!panel_LeftMain.Visible)
            {
                panel_LeftMain.Visible = true;
                lk_HideLeft.Text = "<<隐藏侧边栏";
            }
            else
            {
                panel_LeftMain.Visible = false;
                lk_HideLeft.Text = ">>显示侧边栏";
            }
        }


        //----------menu----------
        private void ShowHomePage(bool needResetNewUser)
        {           
            if (logoPanel == null)
            {
                logoPanel = new LogoPanel();
            }
            // Add is called on every show, and BringToFront then puts the home panel above the
            // other cached panels that share panel_Content.
            this.panel_Content.Controls.Add(logoPanel);
            if (needResetNewUser)
            {
                logoPanel.ResetNewStudyState();
            }
            logoPanel.Dock = DockStyle.Fill;
            logoPanel.BringToFront();
            setBtn_Default_Image(btn_Home);
        }
 
        //客户首页图片   
        private void btn_Home_Click(object sender, EventArgs e)
        {
            this.ShowHomePage(true);
        }

        //开单
        public void btn_Bill_Click(object sender, EventArgs e)
        {
            // The button is highlighted before the permission check, so a refused click leaves
            // this button highlighted while the previous panel stays visible. The same order is
            // used by the other permission-checked buttons.
            this.setBtn_Default_Image(this.btn_Bill);
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_BillHome, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            Menu_Bill(false);
        }
        /// <summary>
        /// Public so that other code can reopen the billing panel; newObject true discards the
        /// cached panel and builds a new one.
        /// </summary>
        public void Menu_Bill(bool newObject)
        {
            if (newObject || this.panel_BillHome == null)
            {
                this.panel_BillHome = new CRM.bill.panel_BillHome();
            }
            this.panel_Content.Controls.Add(this.panel_BillHome);
            this.panel_BillHome.Dock = DockStyle.Fill;
            this.panel_BillHome.BringToFront();
            this.setBtn_Default_Image(this.btn_Bill);
        }

        //产品商品库存
        private void btn_Stone_Click(object sender, EventArgs e)
        {
            this.setBtn_Default_Image(this.btn_Stone);
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_ProductView, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            Menu_Product(false);
        }
        public void Menu_Product(bool newObject)
        {
            if (newObject || this.panel_Product == null)
            {
                this.panel_Product = new CRM.product.panel_Product();
            }
            this.panel_Content.Controls.Add(this.panel_Product);
            this.panel_Product.Dock = DockStyle.Fill;
            this.panel_Product.BringToFront();
            this.setBtn_Default_Image(this.btn_Stone);
        }

        //客户管理
        private void btn_Member_Click(object sender, EventArgs e)
        {
            this.setBtn_Default_Image(this.btn_Member);
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_MemberView, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            Menu_Member(false);
        }
        public void Menu_Member(bool newObject)
        {
            if (newObject || this.panel_Member == null)
            {
                this.panel_Member = new CRM.member.panel_Member();
            }
            this.panel_Content.Controls.Add(this.panel_Member);
            this.panel_Member.Dock = DockStyle.Fill;
            this.panel_Member.BringToFront();
            this.setBtn_Default_Image(this.btn_Member);
        }
     
        //短信中心
        private void btn_Sms_Click(object sender, EventArgs e)
        {
            this.setBtn_Default_Image(this.btn_Sms);
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_Sendmsg, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            // SMS and reports open a shared separate window through its Instance property instead
            // of a panel inside panel_Content.
            CRM.SMS.frmSendmsg frm = CRM.SMS.frmSendmsg.Instance;
            frm.BringToFront();
            frm.Show();
        }

        //客户会所维护
        private void btn_Awake_Click(object sender, EventArgs e)
        {
            this.setBtn_Default_Image(this.btn_Awake);
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_AwakeView, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            Menu_Awake(false);
        }
        public void Menu_Awake(bool newObject)
        {
            if (newObject || this.panel_AwakeView == null)
            {
                this.panel_AwakeView = new CRM.awake.panel_AwakeView();
            }
            this.panel_Content.Controls.Add(this.panel_AwakeView);
            this.panel_AwakeView.Dock = DockStyle.Fill;
            this.panel_AwakeView.BringToFront();
            this.setBtn_Default_Image(this.btn_Awake);
        }


        //统 计 查 询
        private void btn_Report_Click(object sender, EventArgs e)
        {
            this.setBtn_Default_Image(this.btn_Report);

            CRM.Query.Frm_QueryBase frm = CRM.Query.Frm_QueryBase.Instance;
            // QueryName is cleared before the shared query window is shown.
            frm.QueryName = "";
            frm.BringToFront();
            frm.Show();
        }

        //系 统 设 置
        private void btn_Config_Click(object sender, EventArgs e)
        {
            setBtn_Default_Image(this.btn_Config);
            // A modal settings dialog that is disposed as soon as it closes, so a new one is built
            // on each click.
            frm_SysSetup frm_Setup = new frm_SysSetup();
            frm_Setup.ShowDialog();
            frm_Setup.Dispose();
        }

        //Panel_MoneyInOut
        private void but_MoneyInOut_Click(object sender, EventArgs e)
        {
            this.setBtn_Default_Image(this.but_MoneyInOut);
            if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_MoneyInOut, Program.adminInfo.Id))
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                return;
            }
            // Cached like the other panels, but there is no Menu_ method to rebuild it.
            if (this.Panel_MoneyInOut == null)
            {
                this.Panel_MoneyInOut = new CRM.V3_UI.MoneyInOut.Panel_MoneyInOut();
            }
            this.panel_Content.Controls.Add(this.Panel_MoneyInOut);
            this.Panel_MoneyInOut.Dock = DockStyle.Fill;
            this.Panel_MoneyInOut.BringToFront();
        }

        private void btn_Lock_Click(object sender, EventArgs e)
        {
            // The main form stays hidden while the login dialog is open. OK shows the form again;
            // any other result closes Program.mutex and exits the application.
            this.Hide();
            frmLogin frm = new frmLogin(false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.Show();
            }
            else
            {
                Program.mutex.Close();
                Application.Exit();
            }
        }

        private void lab_SysOperator_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same flow as the lock button, but with frmLogin(true). On OK the operator label is
            // refreshed from Program.adminInfo and the home page is reset.
            this.Hide();
            frmLogin oplogin = new frmLogin(true);
            if (oplogin.ShowDialog() == DialogResult.OK)
            {
                lab_SysName.Text = Program.adminInfo.Name;
                this.Show();
                this.ShowHomePage(true);
            }
            else
            {
                Program.mutex.Close();
                Application.Exit();
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form gets these keys before the focused control does. F1 and F2
        /// open the billing panel and a card-reader dialog of type "bill"; on OK, F2 calls
        /// toCreateBill and F1 calls toCreateDinnerBill with the card string.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)   //刷卡开单
            {
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_BillHome, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                //打开开单界面，弹出刷卡界面
                if (this.panel_BillHome == null)
                {
                    this.panel_BillHome = new CRM.bill.panel_BillHome();
                }
                this.panel_Content.Controls.Add(this.panel_BillHome);
                this.panel_BillHome.Dock = DockStyle.Fill;
                this.panel_BillHome.BringToFront();
                this.setBtn_Default_Image(this.btn_Bill);

                frmCreditcard frm = new frmCreditcard();
                frm.CreditcardType = "bill";
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.panel_BillHome.toCreateBill(frm.cardReaderStr);
                }
            }
            else if (e.KeyCode == Keys.F3)   //刷卡查看(添加)会员信息
            {
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_MemberView, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                //打开会员管理界面，弹出刷卡界面
                if (this.panel_Member == null)
                {
                    this.panel_Member = new CRM.member.panel_Member();
                }
                this.panel_Content.Controls.Add(this.panel_Member);
                this.panel_Member.Dock = DockStyle.Fill;
                this.panel_Member.BringToFront();
                this.setBtn_Default_Image(this.btn_Member);
                 
                frmCreditcard frm = new frmCreditcard();
                frm.CreditcardType = "member";
                // For F3, OK opens the member view for the member found by that card string.
                // Otherwise, a non-empty card string is treated as a new card and goes to
                // toAddMember.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //查看会员信息
                    MemberInfo m = DatabaseProvider.GetInstance().GetMemberInfo(frm.cardReaderStr);
                    CRM.member.frm_MemberView f = new CRM.member.frm_MemberView();
                    f.mid = m.Id;
                    f.cardid = m.CardId;
                    f.ShowDialog();
                }
                else if(frm.cardReaderStr.Length > 0)
                {
                    //新卡，添加会员
                    this.panel_Member.toAddMember(frm.cardReaderStr);
                }
            }
            else if (e.KeyCode == Keys.F1)  //套餐消费开单
            {
                if (!DatabaseProvider.GetInstance().IsHavePower(PowerName.frm_BillHome, Program.adminInfo.Id))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "对不起，您没有该功能的权限！");
                    return;
                }
                //打开开单界面，弹出刷卡界面
                if (this.panel_BillHome == null)
                {
                    this.panel_BillHome = new CRM.bill.panel_BillHome();
                }
                this.panel_Content.Controls.Add(this.panel_BillHome);
                this.panel_BillHome.Dock = DockStyle.Fill;
                this.panel_BillHome.BringToFront();
                this.setBtn_Default_Image(this.btn_Bill);

                frmCreditcard frm = new frmCreditcard();
                frm.CreditcardType = "bill";
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.panel_BillHome.toCreateDinnerBill(frm.cardReaderStr);
                }
            }
        }


        #region 管车婆今日要闻设置
        /// <summary>
        /// Restarts the news program: every process named CRMNews is killed, then a new one is
        /// started. Any error is swallowed.
        /// </summary>
        private void btn_News_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName("CRMNews"))
                {
                    if (p.ProcessName == ("CRMNews"))
                    {
                        p.Kill();
                    }
                }
                System.Diagnostics.Process.Start("CRMNews.exe");
            }
            catch
            {

            }            
        }
        #endregion

        #region 新版功能
        private void btn_NewVersion_Click(object sender, EventArgs e)
        {
            // Opens the same new-version dialog that MainForm_Load shows once on request; here it
            // shows on every click.
            frmNewVersionMsg f1 = new frmNewVersionMsg();
            f1.ShowDialog();
        }
        #endregion

        #region 系统帮助
        private void btn_Help_Click(object sender, EventArgs e)
        {
            FAbout fa = new FAbout();
            fa.ShowDialog();
        }

        #endregion
        private void btn_LogoLink_Click(object sender, EventArgs e)
        {
            // Opens the configured API address through the shell; Format only turns it into a
            // string.
            System.Diagnostics.Process.Start(string.Format("{0}", Dalreria.Utility.Context.GetInstance().APIUrl));
        }
    }
}
