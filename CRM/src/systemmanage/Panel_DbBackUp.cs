/*
 * Backs up the local data file to a user-chosen .mdb path and can also upload it over FTP. On
 * load, the control resolves the stored web account and prepares a default backup folder and file
 * name. The Browse button lets the user change the target. The Backup button copies the file
 * there, then calls BackUpToServer when the upload box is ticked. Ticking that box first makes
 * sure a valid web account is set, because the upload path uses the account name as its remote
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using Dalreria.Utility;
using Dalreria.Config;
using Dalreria.Entity;
using Dalreria.Data;
using Toocar.Toolkit;
using System.Net;
using System.Collections;
using CRM.UI;

namespace CRM.systemmanage
{
    public class panel_DbBackUp : System.Windows.Forms.UserControl
    {
        private Label label1;
        private Button butbackup;
        private Button butOpen;
        private TextBox txtFile;
        private Label label2;

        private System.ComponentModel.IContainer components = null;

        private PictureBox pictureBox1;

        /// <summary>
        /// Default backup folder, which keeps its trailing backslash so a date-based file name can
        /// be appended directly; the Load handler clears it when the drive or folder is
        /// unavailable.
        /// </summary>
        protected String Path = @"D:\管车婆数据备份\";

        private CheckBox cBox_UpLoad;
        /// <summary>
        /// Web account loaded in the Load handler or entered through the login form; BackUpToServer
        /// reads its Name, so the checkbox handler must have set it before an upload.
        /// </summary>
        private AdminInfo webadmininfo;

        /// <summary>
        /// These static FTP settings are shared by all instances; BackUpToServer overwrites
        /// ftpServer with its resolved IP address.
        /// </summary>
        private static string localFolder = BaseConfigs.GetLanDestinationPath;
        private static string ftpServer = "www.backupserver.example";
        private static string user = "<ftp-user>";
        private static string pwd = "<ftp-password>";
        private static string port = "21";

        public panel_DbBackUp()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 代码生成器生成的
        /// <summary>
        /// The path text box is disabled, so the target can only change through the Browse dialog.
        /// The upload checkbox starts hidden and disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.butbackup = new System.Windows.Forms.Button();
            this.butOpen = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cBox_UpLoad = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(85, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "文件名：";
            // 
            // butbackup
            // 
            this.butbackup.Location = new System.Drawing.Point(250, 147);
            this.butbackup.Name = "butbackup";
            this.butbackup.Size = new System.Drawing.Size(100, 23);
            this.butbackup.TabIndex = 3;
            this.butbackup.Text = "备份数据";
            this.butbackup.UseVisualStyleBackColor = true;
            this.butbackup.Click += new System.EventHandler(this.butbackup_Click);
            // 
            // butOpen
            // 
            this.butOpen.Location = new System.Drawing.Point(441, 43);
            this.butOpen.Name = "butOpen";
            this.butOpen.Size = new System.Drawing.Size(75, 23);
            this.butOpen.TabIndex = 2;
            this.butOpen.Text = "浏览";
            this.butOpen.UseVisualStyleBackColor = true;
            this.butOpen.Click += new System.EventHandler(this.butOpen_Click);
            // 
            // txtFile
            // 
            this.txtFile.Enabled = false;
            this.txtFile.Location = new System.Drawing.Point(144, 44);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(291, 21);
            this.txtFile.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(84, 192);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(432, 32);
            this.label2.TabIndex = 5;
            this.label2.Text = "提示：请不要把数据库备份在C盘。强烈建议您将数据库定期\r\n备份在U盘或移动硬盘等移动储存介质中，并妥善保存!!";
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(175, 113);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(250, 18);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // cBox_UpLoad
            // 
            this.cBox_UpLoad.AutoSize = true;
            this.cBox_UpLoad.Enabled = false;
            this.cBox_UpLoad.Location = new System.Drawing.Point(144, 71);
            this.cBox_UpLoad.Name = "cBox_UpLoad";
            this.cBox_UpLoad.Size = new System.Drawing.Size(180, 16);
            this.cBox_UpLoad.TabIndex = 6;
            this.cBox_UpLoad.Text = "同时备份数据库到远程服务器";
            this.cBox_UpLoad.UseVisualStyleBackColor = true;
            this.cBox_UpLoad.Visible = false;
            this.cBox_UpLoad.CheckedChanged += new System.EventHandler(this.cBox_UpLoad_CheckedChanged);
            // 
            // panel_DbBackUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cBox_UpLoad);
            this.Controls.Add(this.butOpen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.butbackup);
            this.Name = "panel_DbBackUp";
            this.Size = new System.Drawing.Size(600, 250);
            this.Load += new System.EventHandler(this.panel_DbBackUp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Builds the default target from Path and today's date, e.g. D:\...\2024-05-01.mdb.
        /// Without a D: drive, or if the folder cannot be created, Path and the text box are
        /// cleared.
        /// </summary>
        private void panel_DbBackUp_Load(object sender, EventArgs e)
        {
            webadmininfo = DatabaseProvider.GetInstance().GetWebAdminInfo();

            if (!Directory.Exists(@"D:\"))
            {
                Path = "";
                txtFile.Text = "";
            }
            else
            {
                if (!Directory.Exists(Path))
                {
                    try
                    {
                        Directory.CreateDirectory(Path);
                    }
                    catch
                    {
                        Path = "";
                        txtFile.Text = "";
                    }
                }
                else
                {
                    txtFile.Text = Path + DateTime.Now.ToString("yyyy-MM-dd") + ".mdb";
                }
            }
        }

        /// <summary>
        /// Opens a save dialog in the current backup folder, suggesting today's date plus .mdb, and
        /// puts the chosen full path into the text box.
        /// </summary>
        private void butOpen_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Path;
            saveFileDialog.Filter = "所有文件|*.*\\";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = DateTime.Now.ToString("yyyy-MM-dd") + ".mdb";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtFile.Text = saveFileDialog.FileName.ToString();
            }
        }

        /// <summary>
        /// Runs on the UI thread. DoEvents lets the shown progress picture and the disabled button
        /// repaint before the blocking copy. Every exit path restores both.
        /// </summary>
        private void butbackup_Click(object sender, EventArgs e)
        {
            pictureBox1.Visible = true;
            butbackup.Enabled = false;
            Application.DoEvents();
            // Any target without .mdb in its text, including the empty one left by the Load
            // handler, is rejected with a prompt.
            if (txtFile.Text.Contains(".mdb"))
            {
                string sourceFile = BaseConfigs.GetLanDestinationPath + "/" + "access_db.config";
                string destFile = txtFile.Text;
                if (!File.Exists(sourceFile))
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "数据库文件不存在！");
                    this.butbackup.Enabled = true;
                    pictureBox1.Visible = false;
                    return;
                }
                try
                {
                    // Overwrites an existing file at the target. BackUpToServer handles its own
                    // failures, so this catch only reports copy errors, and a failed upload still
                    // ends in the success message.
                    File.Copy(sourceFile, destFile, true);
                    if (cBox_UpLoad.Checked)
                    {
                        BackUpToServer();
                    }
                }
                catch (Exception ee)
                {
                    this.butbackup.Enabled = true;
                    pictureBox1.Visible = false;
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Error, ee.Message);
                    return;
                }
            }
            else
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请选择备份数据库的保存路径！");
                pictureBox1.Visible = false;
                butbackup.Enabled = true;
                return;
            }
            pictureBox1.Visible = false;
            butbackup.Enabled = true;
            MessageBox2.ShowDialog(MessageBox2.ShowType.Ture, "备份成功！");
        }

        /// <summary>
        /// Only acts when the box becomes checked. A stored account is verified through the session
        /// check; a thrown exception leaves isLogin at 0 and leads to the re-login prompt.
        /// Cancelling a login unticks the box, which re-enters this handler with Checked false and
        /// does nothing.
        /// </summary>
        private void cBox_UpLoad_CheckedChanged(object sender, EventArgs e)
        {
            if (cBox_UpLoad.Checked)
            {
                int isLogin = 0;
                if (webadmininfo == null)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "请设置您的管车婆网帐号信息！");
                    frmWebAdminLogin login = new frmWebAdminLogin();
                    if (login.ShowDialog() == DialogResult.OK)
                    {
                        webadmininfo = login.webadmininfo;
                        isLogin = 1;
                    }
                    else
                    {
                        cBox_UpLoad.Checked = false;
                        return;
                    }
                }
                else
                {
                    try
                    {
                        DiscuzSession session = new DiscuzSession("", "", Context.GetInstance().APIUrl);
                        isLogin = session.IsUserExistIsUserExist(webadmininfo.Name, webadmininfo.Pass, false);
                    }
                    catch
                    {
                    }
                }
                // Also reached after a fresh login? No: a successful login sets isLogin to 1, so
                // only a stored account that fails verification is asked for again.
                if (isLogin != 1)
                {
                    MessageBox2.ShowDialog(MessageBox2.ShowType.Info, "您的管车婆网帐号信息已变更，请重新设置！");
                    frmWebAdminLogin login = new frmWebAdminLogin();
                    if (login.ShowDialog() == DialogResult.OK)
                    {
                        webadmininfo = login.webadmininfo;
                        isLogin = 1;
                    }
                    else
                    {
                        cBox_UpLoad.Checked = false;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Connects, enters the per-account folder, prunes old backups, then uploads the data file
        /// and renames it to today's .mdb name. Any failure shows one error message and is not
        /// rethrown.
        /// </summary>
        protected void BackUpToServer()
        {
            try
            {
                // Keeps the first address returned by DNS. Because the result is stored back in
                // the static field, later calls resolve an address literal.
                ftpServer = Dns.GetHostAddresses(ftpServer)[0].ToString();
                FTPClient client = new FTPClient(ftpServer, "/", user, pwd, int.Parse(port));
                client.Connect();
                client.ChDir("/VeltaDorBackUp");
                client.ChDir("/VeltaDorBackUp/" + webadmininfo.Name);
                String newFileName = DateTime.Now.ToString("yyyy-MM-dd") + ".mdb";

                IList Lists = new ArrayList();
                string[] dirinfo = client.Dir("/VeltaDorBackUp/" + webadmininfo.Name);
                // Listing lines starting with -r are treated as files, and the name is the last
                // space-separated token with \r removed. Today's existing file is deleted so the
                // later rename can reuse its name.
                foreach (string s in dirinfo)
                {
                    //取得备份文件
                    if (s.StartsWith("-r"))
                    {
                        //文件名
                        var filename = s.Split(' ')[s.Split(' ').Length - 1].Replace("\r", "");
                        //记录文件名
                        if (filename != newFileName)
                        {
                            Lists.Add(new FileInfo(filename));
                        }
                        else
                        {
                            client.Delete(filename);
                        }
                    }
                }
                //个数
                var count = Lists.Count;
                // Keeps at most four older files. For example, with count 7 the loop runs for i =
                // 0..2 and deletes 3 entries in listing order, so four older files remain next to
                // the new one.
                if (count >= 5)
                {
                    FileInfo[] list = new FileInfo[count];
                    for (int i = 0; i < count; i++)
                    {
                        list.SetValue(Lists[i], i);
                    }

                    for (int i = 0; i <= count - 5; i++)
                    {
                        //删除备份文件
                        client.Delete(Lists[i].ToString());
                    }
                }
                // Uploads under the local file name, so the rename below must follow to give the
                // remote copy its dated name.
                client.Put(localFolder + "\\" + "access_db.config");//注意底层要加上“\”(上传文件)

                client.Rename("access_db.config", newFileName);////重命名文件
                client.DisConnect();
            }
            catch
            {
                MessageBox2.ShowDialog(MessageBox2.ShowType.Error, "远程备份失败！");
            }
        }

        /// <summary>
        /// Quicksort partition step that orders entries newest-first by LastWriteTime. Elements are
        /// moved around the pivot taken from arr[low], then the pivot is written into its final
        /// slot, and that index is returned.
        /// </summary>
        private static int Partition(FileInfo[] arr, int low, int high)
        {
            FileInfo t = arr[low];
            while (low < high)
            {
                while (low < high && arr[high].LastWriteTime <= t.LastWriteTime) high--;
                Swap(ref arr[high], ref arr[low]);
                while (low < high && arr[low].LastWriteTime >= t.LastWriteTime) low++;
                Swap(ref arr[high], ref arr[low]);
            }
            arr[low] = t;
            return low;
        }

        private static void Swap(ref FileInfo i, ref FileInfo j)
        {
            FileInfo t;
            t = i;
            i = j;
            j = t;
        }

        /// <summary>
        /// Sorts arr[low..high] inclusive in descending LastWriteTime order. Ranges with fewer than
        /// two elements end the recursion.
        /// </summary>
        public static void QuickSort(FileInfo[] arr, int low, int high)
        {
            if (low <= high - 1)
            {
                int pivotloc = Partition(arr, low, high);
                QuickSort(arr, low, pivotloc - 1);
                QuickSort(arr, pivotloc + 1, high);
            }
        }
    }
}
