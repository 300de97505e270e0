namespace Cloudflare_DDNS
{
    partial class FormEmailSetup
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmailSetup));
            this.label1 = new System.Windows.Forms.Label();
            this.txtSmtpServer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEmailAccount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEmailPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtRecieveEmail = new System.Windows.Forms.TextBox();
            this.nmUSmtpPort = new System.Windows.Forms.NumericUpDown();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnTestSmtp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nmUSmtpPort)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "SMTP地址：";
            // 
            // txtSmtpServer
            // 
            this.txtSmtpServer.Location = new System.Drawing.Point(73, 10);
            this.txtSmtpServer.Name = "txtSmtpServer";
            this.txtSmtpServer.Size = new System.Drawing.Size(120, 21);
            this.txtSmtpServer.TabIndex = 1;
            this.txtSmtpServer.Text = "smtp.qq.com";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(198, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "端口：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "Email发信账号：";
            // 
            // txtEmailAccount
            // 
            this.txtEmailAccount.Location = new System.Drawing.Point(103, 41);
            this.txtEmailAccount.Name = "txtEmailAccount";
            this.txtEmailAccount.Size = new System.Drawing.Size(187, 21);
            this.txtEmailAccount.TabIndex = 1;
            this.txtEmailAccount.Text = "send@qq.com(改为实际Email)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "SMTP 授权码：";
            // 
            // txtEmailPassword
            // 
            this.txtEmailPassword.Location = new System.Drawing.Point(103, 71);
            this.txtEmailPassword.Name = "txtEmailPassword";
            this.txtEmailPassword.PasswordChar = '*';
            this.txtEmailPassword.Size = new System.Drawing.Size(187, 21);
            this.txtEmailPassword.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(95, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "Email收信地址：";
            // 
            // txtRecieveEmail
            // 
            this.txtRecieveEmail.Location = new System.Drawing.Point(103, 103);
            this.txtRecieveEmail.Name = "txtRecieveEmail";
            this.txtRecieveEmail.Size = new System.Drawing.Size(187, 21);
            this.txtRecieveEmail.TabIndex = 1;
            this.txtRecieveEmail.Text = "recieve@qq.com(改为实际Email)";
            // 
            // nmUSmtpPort
            // 
            this.nmUSmtpPort.Location = new System.Drawing.Point(233, 9);
            this.nmUSmtpPort.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.nmUSmtpPort.Name = "nmUSmtpPort";
            this.nmUSmtpPort.Size = new System.Drawing.Size(57, 21);
            this.nmUSmtpPort.TabIndex = 26;
            this.nmUSmtpPort.Value = new decimal(new int[] {
            587,
            0,
            0,
            0});
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.ForeColor = System.Drawing.Color.Brown;
            this.btnClear.Image = global::Cloudflare_DDNS.Properties.Resources.clear_all;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(12, 134);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(79, 24);
            this.btnClear.TabIndex = 27;
            this.btnClear.Text = "清空参数";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnSave.Image = global::Cloudflare_DDNS.Properties.Resources.save_blue;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(208, 134);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(82, 24);
            this.btnSave.TabIndex = 25;
            this.btnSave.Text = "保存参数";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnTestSmtp
            // 
            this.btnTestSmtp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestSmtp.ForeColor = System.Drawing.Color.Green;
            this.btnTestSmtp.Image = global::Cloudflare_DDNS.Properties.Resources.start_green;
            this.btnTestSmtp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTestSmtp.Location = new System.Drawing.Point(97, 134);
            this.btnTestSmtp.Name = "btnTestSmtp";
            this.btnTestSmtp.Size = new System.Drawing.Size(105, 24);
            this.btnTestSmtp.TabIndex = 23;
            this.btnTestSmtp.Text = "发送测试邮件";
            this.btnTestSmtp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnTestSmtp.UseVisualStyleBackColor = true;
            this.btnTestSmtp.Click += new System.EventHandler(this.btnTestSmtp_Click);
            // 
            // FormEmailSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 170);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.nmUSmtpPort);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnTestSmtp);
            this.Controls.Add(this.txtRecieveEmail);
            this.Controls.Add(this.txtEmailPassword);
            this.Controls.Add(this.txtEmailAccount);
            this.Controls.Add(this.txtSmtpServer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormEmailSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Email 参数配置";
            ((System.ComponentModel.ISupportInitialize)(this.nmUSmtpPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSmtpServer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEmailAccount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtEmailPassword;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtRecieveEmail;
        private System.Windows.Forms.Button btnTestSmtp;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.NumericUpDown nmUSmtpPort;
        private System.Windows.Forms.Button btnClear;
    }
}
