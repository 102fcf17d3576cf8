/*
 * Starts the application. It sets Chinese culture and allows only one running instance through a
 * named mutex. It makes sure the per-user registry key holds a ShowNewVersionMsg flag, then shows
 * the login dialog. The main form runs only when login returns OK.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Dalreria.Entity;
using CRM.UI;

namespace CRM
{
    static class Program
    {
        /// <summary>
        /// 当前操作员
        /// </summary>
        public static AdminInfo adminInfo = null;

        /// <summary>
        /// 程序的注册表项
        /// </summary>
        public static RegistryKey regist = null;

        /// <summary>
        /// 单实例运行
        /// </summary>
        public static Mutex mutex = null;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //管车婆为中文程序, 日期等按中文区域设置书写和读取
            Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CN");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            //事件处理中未处理的异常: 与 .NET 默认一样提示后继续运行
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { MessageBox2.ShowDialog(MessageBox2.ShowType.Error, e.Exception.Message); };
            bool createdNew;
            // createdNew is false when another process already owns a mutex of this name. Keeping
            // it in a static field keeps it referenced until Main closes it.
            mutex = new Mutex(true, "CRM_管车婆汽车美容管理软件", out createdNew);
            if (!createdNew)
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "管车婆已经在运行！");
                return;
            }
            regist = Registry.CurrentUser.CreateSubKey(@"Software\Dalreria\CRM");
            // The flag is written only when absent, so a value stored by an earlier run is kept.
            if (regist.GetValue("ShowNewVersionMsg") == null)
                regist.SetValue("ShowNewVersionMsg", "true");
            frmLogin login = new frmLogin(false);
            if (login.ShowDialog() == DialogResult.OK)
            {
                // Blocks until the main form closes; the mutex is closed only after that.
                Application.Run(new MainForm());
            }
            mutex.Close();
        }
    }
}
