/*
 * Shows the about dialog: after InitializeComponent builds the labels, the version label text is
 * replaced with Data.AppVersion, and OK closes it.
 */
using System;
using System.Windows.Forms;

namespace Cloudflare_DDNS
{
    /// <summary>
    /// 类名：AboutBox
    /// 功能：关于窗体，显示本程序名称及版本
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            lblVersion.Text = string.Format("版本：{0}", Data.AppVersion);
        }

        // 点击确定关闭窗体
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
