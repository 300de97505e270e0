namespace Cloudflare_DDNS
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.checkBox_auto_start = new System.Windows.Forms.CheckBox();
            this.gBoxCloudflare = new System.Windows.Forms.GroupBox();
            this.nUD_Update_Rate = new System.Windows.Forms.NumericUpDown();
            this.txt_RECORD_NAME = new System.Windows.Forms.TextBox();
            this.txt_RECORD_ID = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_ZONE_ID = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txt_API_Token = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.Menu_notify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.gBoxActLog = new System.Windows.Forms.GroupBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.lblHelp = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.chkEmailAlert = new System.Windows.Forms.CheckBox();
            this.gBoxEmail = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cBoxGetIpUrl = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.btnEmailSetup = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.picGetIP = new System.Windows.Forms.PictureBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.Menu_ShowFormMain = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_About = new System.Windows.Forms.ToolStripMenuItem();
            this.退出XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gBoxCloudflare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_Update_Rate)).BeginInit();
            this.Menu_notify.SuspendLayout();
            this.gBoxActLog.SuspendLayout();
            this.gBoxEmail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGetIP)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_auto_start
            // 
            this.checkBox_auto_start.AutoSize = true;
            this.checkBox_auto_start.Location = new System.Drawing.Point(15, 378);
            this.checkBox_auto_start.Name = "checkBox_auto_start";
            this.checkBox_auto_start.Size = new System.Drawing.Size(210, 16);
            this.checkBox_auto_start.TabIndex = 23;
            this.checkBox_auto_start.Text = "随Windows系统开机自动开启本程序";
            this.toolTip.SetToolTip(this.checkBox_auto_start, "点击勾选设置Windows系统开机时自动打开本程序");
            this.checkBox_auto_start.UseVisualStyleBackColor = true;
            this.checkBox_auto_start.CheckedChanged += new System.EventHandler(this.checkBox_auto_start_CheckedChanged);
            // 
            // gBoxCloudflare
            // 
            this.gBoxCloudflare.Controls.Add(this.picGetIP);
            this.gBoxCloudflare.Controls.Add(this.cBoxGetIpUrl);
            this.gBoxCloudflare.Controls.Add(this.nUD_Update_Rate);
            this.gBoxCloudflare.Controls.Add(this.txt_RECORD_NAME);
            this.gBoxCloudflare.Controls.Add(this.btnSave);
            this.gBoxCloudflare.Controls.Add(this.txt_RECORD_ID);
            this.gBoxCloudflare.Controls.Add(this.label9);
            this.gBoxCloudflare.Controls.Add(this.label4);
            this.gBoxCloudflare.Controls.Add(this.txt_ZONE_ID);
            this.gBoxCloudflare.Controls.Add(this.label11);
            this.gBoxCloudflare.Controls.Add(this.label3);
            this.gBoxCloudflare.Controls.Add(this.txt_API_Token);
            this.gBoxCloudflare.Controls.Add(this.label2);
            this.gBoxCloudflare.Controls.Add(this.label1);
            this.gBoxCloudflare.Controls.Add(this.label8);
            this.gBoxCloudflare.Controls.Add(this.label7);
            this.gBoxCloudflare.Controls.Add(this.label6);
            this.gBoxCloudflare.Controls.Add(this.label5);
            this.gBoxCloudflare.Controls.Add(this.label10);
            this.gBoxCloudflare.Controls.Add(this.label12);
            this.gBoxCloudflare.Location = new System.Drawing.Point(12, 10);
            this.gBoxCloudflare.Name = "gBoxCloudflare";
            this.gBoxCloudflare.Size = new System.Drawing.Size(460, 183);
            this.gBoxCloudflare.TabIndex = 22;
            this.gBoxCloudflare.TabStop = false;
            this.gBoxCloudflare.Text = "Cloudflare DDNS 参数配置";
            // 
            // nUD_Update_Rate
            // 
            this.nUD_Update_Rate.Location = new System.Drawing.Point(92, 153);
            this.nUD_Update_Rate.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nUD_Update_Rate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUD_Update_Rate.Name = "nUD_Update_Rate";
            this.nUD_Update_Rate.Size = new System.Drawing.Size(64, 21);
            this.nUD_Update_Rate.TabIndex = 2;
            this.nUD_Update_Rate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txt_RECORD_NAME
            // 
            this.txt_RECORD_NAME.Location = new System.Drawing.Point(92, 101);
            this.txt_RECORD_NAME.MaxLength = 50;
            this.txt_RECORD_NAME.Name = "txt_RECORD_NAME";
            this.txt_RECORD_NAME.Size = new System.Drawing.Size(305, 21);
            this.txt_RECORD_NAME.TabIndex = 1;
            // 
            // txt_RECORD_ID
            // 
            this.txt_RECORD_ID.Location = new System.Drawing.Point(92, 76);
            this.txt_RECORD_ID.MaxLength = 50;
            this.txt_RECORD_ID.Name = "txt_RECORD_ID";
            this.txt_RECORD_ID.Size = new System.Drawing.Size(305, 21);
            this.txt_RECORD_ID.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 158);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "更新频率：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "Record_Name：";
            // 
            // txt_ZONE_ID
            // 
            this.txt_ZONE_ID.Location = new System.Drawing.Point(92, 51);
            this.txt_ZONE_ID.MaxLength = 50;
            this.txt_ZONE_ID.Name = "txt_ZONE_ID";
            this.txt_ZONE_ID.Size = new System.Drawing.Size(305, 21);
            this.txt_ZONE_ID.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 81);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "Record_ID：";
            // 
            // txt_API_Token
            // 
            this.txt_API_Token.Location = new System.Drawing.Point(92, 26);
            this.txt_API_Token.MaxLength = 80;
            this.txt_API_Token.Name = "txt_API_Token";
            this.txt_API_Token.PasswordChar = '*';
            this.txt_API_Token.Size = new System.Drawing.Size(305, 21);
            this.txt_API_Token.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "Zone_ID：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "API_Token：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Location = new System.Drawing.Point(396, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "(域名ID)";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Gray;
            this.label7.Location = new System.Drawing.Point(396, 54);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "(区域ID)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Gray;
            this.label6.Location = new System.Drawing.Point(396, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "(令牌)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(396, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "(域名)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(157, 158);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(113, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "分钟(按此频率轮询)";
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.Menu_notify;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Cloudflare DDNS";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // Menu_notify
            // 
            this.Menu_notify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_ShowFormMain,
            this.Menu_Help,
            this.Menu_About,
            this.toolStripSeparator3,
            this.退出XToolStripMenuItem});
            this.Menu_notify.Name = "Menu_notify";
            this.Menu_notify.Size = new System.Drawing.Size(137, 98);

            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(133, 6);
            // 
            // gBoxActLog
            // 
            this.gBoxActLog.Controls.Add(this.txtLog);
            this.gBoxActLog.Location = new System.Drawing.Point(12, 255);
            this.gBoxActLog.Name = "gBoxActLog";
            this.gBoxActLog.Size = new System.Drawing.Size(460, 119);
            this.gBoxActLog.TabIndex = 25;
            this.gBoxActLog.TabStop = false;
            this.gBoxActLog.Text = "操作日志";
            // 
            // txtLog
            // 
            this.txtLog.BackColor = System.Drawing.Color.LightYellow;
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(3, 17);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(454, 99);
            this.txtLog.TabIndex = 0;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHelp.ForeColor = System.Drawing.Color.Blue;
            this.lblHelp.Location = new System.Drawing.Point(349, 10);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(113, 12);
            this.lblHelp.TabIndex = 27;
            this.lblHelp.Text = "如何获取配置参数？";
            this.toolTip.SetToolTip(this.lblHelp, "点击获取本程序相关使用方法和配置参数");
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
            this.lblHelp.MouseLeave += new System.EventHandler(this.lblHelp_MouseLeave);
            this.lblHelp.MouseHover += new System.EventHandler(this.lblHelp_MouseHover);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Interval = 60000;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // chkAutoStart
            // 
            this.chkAutoStart.AutoSize = true;
            this.chkAutoStart.Location = new System.Drawing.Point(15, 399);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(192, 16);
            this.chkAutoStart.TabIndex = 28;
            this.chkAutoStart.Text = "打开本程序时自动启动DDNS服务";
            this.chkAutoStart.UseVisualStyleBackColor = true;
            this.chkAutoStart.CheckedChanged += new System.EventHandler(this.chkAutoStart_CheckedChanged);
            // 
            // chkEmailAlert
            // 
            this.chkEmailAlert.AutoSize = true;
            this.chkEmailAlert.Location = new System.Drawing.Point(17, 23);
            this.chkEmailAlert.Name = "chkEmailAlert";
            this.chkEmailAlert.Size = new System.Drawing.Size(174, 16);
            this.chkEmailAlert.TabIndex = 29;
            this.chkEmailAlert.Text = "IP发生变化时发送Email提醒";
            this.toolTip.SetToolTip(this.chkEmailAlert, "勾选启用IP地址变化时Email提醒");
            this.chkEmailAlert.UseVisualStyleBackColor = true;
            this.chkEmailAlert.CheckedChanged += new System.EventHandler(this.chkEmailAlert_CheckedChanged);
            // 
            // gBoxEmail
            // 
            this.gBoxEmail.Controls.Add(this.chkEmailAlert);
            this.gBoxEmail.Controls.Add(this.btnEmailSetup);
            this.gBoxEmail.Location = new System.Drawing.Point(12, 200);
            this.gBoxEmail.Name = "gBoxEmail";
            this.gBoxEmail.Size = new System.Drawing.Size(460, 48);
            this.gBoxEmail.TabIndex = 31;
            this.gBoxEmail.TabStop = false;
            this.gBoxEmail.Text = "Email 参数配置";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 130);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "获取IP网址：";
            // 
            // cBoxGetIpUrl
            // 
            this.cBoxGetIpUrl.FormattingEnabled = true;
            this.cBoxGetIpUrl.Items.AddRange(new object[] {
            "https://api.ipify.org",
            "https://ipv4.icanhazip.com",
            "https://checkip.amazonaws.com"});
            this.cBoxGetIpUrl.Location = new System.Drawing.Point(92, 127);
            this.cBoxGetIpUrl.Name = "cBoxGetIpUrl";
            this.cBoxGetIpUrl.Size = new System.Drawing.Size(284, 20);
            this.cBoxGetIpUrl.TabIndex = 26;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Gray;
            this.label12.Location = new System.Drawing.Point(396, 132);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 12);
            this.label12.TabIndex = 27;
            this.label12.Text = "(可留空)";
            // 
            // btnEmailSetup
            // 
            this.btnEmailSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEmailSetup.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnEmailSetup.Image = global::Cloudflare_DDNS.Properties.Resources.setup;
            this.btnEmailSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmailSetup.Location = new System.Drawing.Point(360, 16);
            this.btnEmailSetup.Name = "btnEmailSetup";
            this.btnEmailSetup.Size = new System.Drawing.Size(87, 23);
            this.btnEmailSetup.TabIndex = 30;
            this.btnEmailSetup.Text = "Email配置";
            this.btnEmailSetup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnEmailSetup, "点击保存Email设置参数");
            this.btnEmailSetup.UseVisualStyleBackColor = true;
            this.btnEmailSetup.Click += new System.EventHandler(this.btnEmailSetup_Click);
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ForeColor = System.Drawing.Color.Brown;
            this.btnExit.Image = global::Cloudflare_DDNS.Properties.Resources.Exit_red;
            this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExit.Location = new System.Drawing.Point(389, 383);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(79, 32);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "退出程序";
            this.btnExit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnExit, "点击彻底退出本程序");
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnStart
            // 
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.ForeColor = System.Drawing.Color.Green;
            this.btnStart.Image = global::Cloudflare_DDNS.Properties.Resources.start_green;
            this.btnStart.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStart.Location = new System.Drawing.Point(301, 383);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(79, 32);
            this.btnStart.TabIndex = 21;
            this.btnStart.Text = "启动服务";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnStart, "点击启动本程序DDNS服务");
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // picGetIP
            // 
            this.picGetIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picGetIP.Image = global::Cloudflare_DDNS.Properties.Resources.eye;
            this.picGetIP.Location = new System.Drawing.Point(380, 130);
            this.picGetIP.Name = "picGetIP";
            this.picGetIP.Size = new System.Drawing.Size(16, 16);
            this.picGetIP.TabIndex = 28;
            this.picGetIP.TabStop = false;
            this.toolTip.SetToolTip(this.picGetIP, "点击检查网址是否能获取到公网IP");
            this.picGetIP.Click += new System.EventHandler(this.picGetIP_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnSave.Image = global::Cloudflare_DDNS.Properties.Resources.save_blue;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(360, 153);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 23);
            this.btnSave.TabIndex = 24;
            this.btnSave.Text = "保存参数";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip.SetToolTip(this.btnSave, "点击保存设置参数");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // Menu_ShowFormMain
            // 
            this.Menu_ShowFormMain.Image = ((System.Drawing.Image)(resources.GetObject("Menu_ShowFormMain.Image")));
            this.Menu_ShowFormMain.Name = "Menu_ShowFormMain";
            this.Menu_ShowFormMain.Size = new System.Drawing.Size(136, 22);
            this.Menu_ShowFormMain.Text = "显示主窗口";
            this.Menu_ShowFormMain.Click += new System.EventHandler(this.Menu_ShowFormMain_Click);
            // 
            // Menu_Help
            // 
            this.Menu_Help.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Help.Image")));
            this.Menu_Help.Name = "Menu_Help";
            this.Menu_Help.Size = new System.Drawing.Size(136, 22);
            this.Menu_Help.Text = "帮助(&H)";
            this.Menu_Help.Click += new System.EventHandler(this.Menu_Help_Click);
            // 
            // Menu_About
            // 
            this.Menu_About.Image = ((System.Drawing.Image)(resources.GetObject("Menu_About.Image")));
            this.Menu_About.Name = "Menu_About";
            this.Menu_About.Size = new System.Drawing.Size(136, 22);
            this.Menu_About.Text = "关于(&A)";
            this.Menu_About.Click += new System.EventHandler(this.Menu_About_Click);
            // 
            // 退出XToolStripMenuItem
            // 
            this.退出XToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("退出XToolStripMenuItem.Image")));
            this.退出XToolStripMenuItem.Name = "退出XToolStripMenuItem";
            this.退出XToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.退出XToolStripMenuItem.Text = "退出(&X)";
            this.退出XToolStripMenuItem.Click += new System.EventHandler(this.退出XToolStripMenuItem_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 424);
            this.Controls.Add(this.gBoxEmail);
            this.Controls.Add(this.chkAutoStart);
            this.Controls.Add(this.lblHelp);
            this.Controls.Add(this.gBoxActLog);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.checkBox_auto_start);
            this.Controls.Add(this.gBoxCloudflare);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cloudflare DDNS V260811A";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.gBoxCloudflare.ResumeLayout(false);
            this.gBoxCloudflare.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUD_Update_Rate)).EndInit();
            this.Menu_notify.ResumeLayout(false);
            this.gBoxActLog.ResumeLayout(false);
            this.gBoxActLog.PerformLayout();
            this.gBoxEmail.ResumeLayout(false);
            this.gBoxEmail.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGetIP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.CheckBox checkBox_auto_start;
        private System.Windows.Forms.GroupBox gBoxCloudflare;
        private System.Windows.Forms.TextBox txt_RECORD_NAME;
        private System.Windows.Forms.TextBox txt_RECORD_ID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_ZONE_ID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txt_API_Token;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gBoxActLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.ContextMenuStrip Menu_notify;
        private System.Windows.Forms.ToolStripMenuItem Menu_ShowFormMain;
        private System.Windows.Forms.ToolStripMenuItem Menu_Help;
        private System.Windows.Forms.ToolStripMenuItem Menu_About;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 退出XToolStripMenuItem;
        private System.Windows.Forms.NumericUpDown nUD_Update_Rate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.CheckBox chkAutoStart;
        private System.Windows.Forms.CheckBox chkEmailAlert;
        private System.Windows.Forms.Button btnEmailSetup;
        private System.Windows.Forms.GroupBox gBoxEmail;
        private System.Windows.Forms.ComboBox cBoxGetIpUrl;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.PictureBox picGetIP;
    }
}
