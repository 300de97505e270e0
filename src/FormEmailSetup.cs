/*
 * A dialog edits the outgoing-email alert settings, which are held in static fields on Data and in
 * the "Email" section of the app's ini file. The constructor copies the Data values into the
 * controls, and three button handlers work from there. Save and test both trim the inputs, reject
 * empty fields or any of the characters : / % $ & * +, write each value to the ini file, copy it
 * into Data and report to the main form through changeChkEmailAlert. Test then also sends a mail
 * through Data.sendEmailAlert. Clear resets the same values to their defaults in Data, in the file
 * and in the controls.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Cloudflare_DDNS
{
    /// <summary>
    /// 类名：FormEmailSetup
    /// 功能：Email参数配置窗体处理
    /// </summary>
    /// 修改记录
    /// 
    ///     版本：      V1.0.0      修改日期：2020/09/14 17:28:00
    ///     描述：      建立主体框架
    ///     
    /// </summary>
    public partial class FormEmailSetup : Form
    {

        /// <summary>
        /// 父窗体，外部传入父窗体，以便需要时调用父窗体内容
        /// </summary>
        public FormMain FrmWindow { get; set; }

        //构造函数
        public FormEmailSetup(FormMain MainWindow)
        {
            // The form is stored first because every handler calls FrmWindow.changeChkEmailAlert,
            // so MainWindow must not be null.
            FrmWindow = MainWindow;
            // The controls only exist after this call, and it fills them with designer defaults
            // such as port 587, which the lines below overwrite with the stored values.
            InitializeComponent();

            // An empty server falls back to the default host in Data itself, not just in the text
            // box.
            if (string.IsNullOrEmpty(Data.smtpServer))
                Data.smtpServer = "smtp.qq.com";
            txtSmtpServer.Text = Data.smtpServer;
            // Convert.ToInt32 turns a null port string into 0 and throws FormatException on
            // non-numeric text. A number outside the control's 0–65000 range throws
            // ArgumentOutOfRangeException.
            nmUSmtpPort.Value = Convert.ToInt32(Data.smtpPort);
            txtEmailAccount.Text = Data.emailAccount;
            txtEmailPassword.Text = Data.emailPassword;
            txtRecieveEmail.Text = Data.recieveEmail;

        }


        #region 按钮动作

        /// <summary>
        /// 保存参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string TxtSmtpServer = txtSmtpServer.Text.Trim();
            // The port comes from the NumericUpDown, so it is always a number in 0–65000 and needs
            // no checks; 587 becomes "587".
            string TxtSmtpPort = nmUSmtpPort.Value.ToString();
            string TxtEmailAccount = txtEmailAccount.Text.Trim();
            string TxtEmailPassword = txtEmailPassword.Text.Trim();
            string TxtRecieveEmail = txtRecieveEmail.Text.Trim();

            // The values were trimmed, so a field holding only spaces counts as empty. This
            // failure also switches the alert off, in Data and on the main form.
            if (string.IsNullOrEmpty(TxtSmtpServer) || string.IsNullOrEmpty(TxtEmailAccount) || string.IsNullOrEmpty(TxtEmailPassword) || string.IsNullOrEmpty(TxtRecieveEmail))
            {
                Data.emailAlertFlag = 0;
                FrmWindow.changeChkEmailAlert(0, 0);
                MessageBox.Show("参数禁止为空，请填写所有参数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            string InputString = TxtSmtpServer + TxtEmailAccount + TxtEmailPassword + TxtRecieveEmail;
            if (InputString.IndexOf(":") > -1 || InputString.IndexOf("/") > -1 || InputString.IndexOf("%") > -1 || InputString.IndexOf("$") > -1
                    || InputString.IndexOf("&") > -1 || InputString.IndexOf("*") > -1 || InputString.IndexOf("+") > -1)
            {
                MessageBox.Show("操作失败：填写内容中不允许有“:\\/$%&*+”等特殊字符，请填写！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //写入配置文件
            Data.WriteIniKeys("Email", "SmtpServer", Data.encodeInfo(TxtSmtpServer, "JalneVik"), Data.thisAppIniPath);
            // The port is written as given, while the other four values pass through
            // Data.encodeInfo with the same second argument.
            Data.WriteIniKeys("Email", "SmtpPort", TxtSmtpPort, Data.thisAppIniPath);
            Data.WriteIniKeys("Email", "EmailAccount", Data.encodeInfo(TxtEmailAccount, "JalneVik"), Data.thisAppIniPath);
            Data.WriteIniKeys("Email", "EmailPassword", Data.encodeInfo(TxtEmailPassword, "JalneVik"), Data.thisAppIniPath);
            Data.WriteIniKeys("Email", "RecieveEmail", Data.encodeInfo(TxtRecieveEmail, "JalneVik"), Data.thisAppIniPath);

            // Data is updated only after every ini write, so later code that reads Data sees the
            // values just saved.
            Data.smtpServer = TxtSmtpServer;
            Data.smtpPort = TxtSmtpPort;
            Data.emailAccount = TxtEmailAccount;
            Data.emailPassword = TxtEmailPassword;
            Data.recieveEmail = TxtRecieveEmail;
            // Success reports (2, 1) to the main form, while the empty-field and clear paths
            // report (0, 0).
            FrmWindow.changeChkEmailAlert(2, 1);

            MessageBox.Show("参数保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 清除参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Nothing is changed unless the user answers OK.
            DialogResult dr = MessageBox.Show("您确定要清除Email配置参数吗？", "系统提示", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.OK)
            {
                Data.smtpServer = "smtp.qq.com";
                Data.smtpPort = "587";
                Data.emailAccount = "";
                Data.emailPassword = "";
                Data.recieveEmail = "";
                // Unlike save, clearing also resets the alert flag, both here and in the ini file
                // below.
                Data.emailAlertFlag = 0;

                //写入配置文件
                Data.WriteIniKeys("Email", "SmtpServer", Data.encodeInfo("smtp.qq.com", "JalneVik"), Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "SmtpPort", "587", Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "EmailAccount", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "EmailPassword", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "RecieveEmail", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "EmailAlertFlag", "0", Data.thisAppIniPath);

                // The chained assignment sets Data.smtpServer to the default host a second time
                // and also shows it in the text box.
                txtSmtpServer.Text = Data.smtpServer = "smtp.qq.com";
                nmUSmtpPort.Value = 587;
                txtEmailAccount.Text = "";
                txtEmailPassword.Text = "";
                txtRecieveEmail.Text = "";
                FrmWindow.changeChkEmailAlert(0, 0);                

                MessageBox.Show("参数清除成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// 发送测试邮件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTestSmtp_Click(object sender, EventArgs e)
        {
            // The test repeats save's reads and checks, so a test mail only goes out with values
            // that save would also accept.
            string TxtSmtpServer = txtSmtpServer.Text.Trim();
            string TxtSmtpPort = nmUSmtpPort.Value.ToString();
            string TxtEmailAccount = txtEmailAccount.Text.Trim();
            string TxtEmailPassword = txtEmailPassword.Text.Trim();
            string TxtRecieveEmail = txtRecieveEmail.Text.Trim();

            if (string.IsNullOrEmpty(TxtSmtpServer) || string.IsNullOrEmpty(TxtEmailAccount) || string.IsNullOrEmpty(TxtEmailPassword) || string.IsNullOrEmpty(TxtRecieveEmail))
            {
                Data.emailAlertFlag = 0;
                FrmWindow.changeChkEmailAlert(0, 0);
                MessageBox.Show("Email参数配置禁止为空，请填写所有参数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            } 
            
            string InputString = TxtSmtpServer + TxtEmailAccount + TxtEmailPassword + TxtRecieveEmail;
            if (InputString.IndexOf(":") > -1 || InputString.IndexOf("/") > -1 || InputString.IndexOf("%") > -1 || InputString.IndexOf("$") > -1
                    || InputString.IndexOf("&") > -1 || InputString.IndexOf("*") > -1 || InputString.IndexOf("+") > -1)
            {
                MessageBox.Show("操作失败：填写内容中不允许有“:\\/$%&*+”等特殊字符，请填写！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The confirmation comes after validation, so bad input is rejected without a prompt.
            // Cancelling leaves the file and Data unchanged.
            DialogResult dr = MessageBox.Show("您确定要发送测试Email配置参数是否正确的邮件吗？", "系统提示", System.Windows.Forms.MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr != DialogResult.OK)
                return;


            //写入配置文件
            Data.WriteIniKeys("Email", "SmtpServer", Data.encodeInfo(TxtSmtpServer, "JalneVik"), Data.thisAppIniPath);
            // The values are saved and reported to the main form before sending, so they stay
            // saved even if the test mail fails.
            Data.WriteIniKeys("Email", "SmtpPort", TxtSmtpPort, Data.thisAppIniPath);
            Data.WriteIniKeys("Email", "EmailAccount", Data.encodeInfo(TxtEmailAccount, "JalneVik"), Data.thisAppIniPath);
            Data.WriteIniKeys("Email", "EmailPassword", Data.encodeInfo(TxtEmailPassword, "JalneVik"), Data.thisAppIniPath);
            Data.WriteIniKeys("Email", "RecieveEmail", Data.encodeInfo(TxtRecieveEmail, "JalneVik"), Data.thisAppIniPath);

            Data.smtpServer = TxtSmtpServer;
            Data.smtpPort = TxtSmtpPort;
            Data.emailAccount = TxtEmailAccount;
            Data.emailPassword = TxtEmailPassword;
            Data.recieveEmail = TxtRecieveEmail;
            FrmWindow.changeChkEmailAlert(2, 1);

            // The call passes a sample domain, the loopback address and a test note. Only a result
            // containing the success phrase counts as sent.
            string tmpMsg = Data.sendEmailAlert("test.ddns.example", "127.0.0.1", "本邮件为测试用途。", 1);
            // 发送失败时显示失败原因
            if (!tmpMsg.Contains("邮件发送成功"))
            {
                // Any other result string is shown as the error text, and the success message is
                // skipped.
                MessageBox.Show(tmpMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This message appears only after the SMTP server took the mail.
            MessageBox.Show("测试Email配置参数邮件已发送，请前往邮箱(" + Data.recieveEmail + ")查找新邮件。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

    }

}
