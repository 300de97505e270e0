/*
 * Tests FormMain's own behaviour: the INI defaults written on the first start and read on the
 * next, and the validation and encoding on save. It also covers the machine Run registry value
 * behind starting with Windows, hiding to the tray on close, the about dialog and the help link. A
 * fresh Open is used as the next program start.
 */
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace Cloudflare_DDNS.Tests
{
    [TestFixture]
    public class FormMainTests : FormTest
    {
        /// <summary>
        /// Value name under the Run key; while start with Windows is on, it must hold
        /// Application.ExecutablePath.
        /// </summary>
        const string Key = "Cloudflare DDNS";

        [Test]
        public void FirstStartWritesDefaultsAndNextStartReadsThem()
        {
            FirstStart();
            Assert.IsTrue(File.Exists(IniPath));
            // The first start writes an empty token, a rate of 1 minute, auto start off, the
            // encoded default server, port 587, no account and alerts off.
            Assert.AreEqual("", Ini("Main", "API_TOKEN"));
            Assert.AreEqual("1", Ini("Main", "Update_Rate"));
            Assert.AreEqual("0", Ini("Main", "AutoStartFlag"));
            Assert.AreEqual(Data.encodeInfo("smtp.qq.com", "JalneVik"), Ini("Email", "SmtpServer"));
            Assert.AreEqual("587", Ini("Email", "SmtpPort"));
            Assert.AreEqual("", Ini("Email", "EmailAccount"));
            Assert.AreEqual("0", Ini("Email", "EmailAlertFlag"));

            // Blanking Data.smtpServer shows that the next Open decodes the server from the INI
            // again.
            Data.smtpServer = "";
            FormMain next = Open();
            Assert.AreEqual("smtp.qq.com", Data.smtpServer);
            Assert.AreEqual("", Get<TextBox>(next, "txt_API_Token").Text);
            Assert.AreEqual(1, Get<NumericUpDown>(next, "nUD_Update_Rate").Value);
            // With no account saved, the alert checkbox starts disabled.
            Assert.IsFalse(Get<CheckBox>(next, "chkEmailAlert").Enabled);
        }

        [Test]
        public void SaveWritesEncodedValuesThatTheNextStartShows()
        {
            FormMain form = FirstStart();
            // Fill's arguments, going by the checks below, are token, zone, record id, record name
            // and IP URL.
            Fill(form, "tok", "zone", "rec", "home.example.test", "https://ip.example.test");
            Get<NumericUpDown>(form, "nUD_Update_Rate").Value = 5;
            Assert.AreEqual(new[] { "参数保存成功！" }, Answer(DialogResult.OK, () => Call(form, "btnSave_Click")));
            Assert.AreEqual(Data.encodeInfo("tok", "JalneVik"), Ini("Main", "API_TOKEN"));
            Assert.AreEqual(Data.encodeInfo("home.example.test", "JalneVik"), Ini("Main", "RECORD_NAME"));
            Assert.AreEqual(Data.encodeInfo("https://ip.example.test", "JalneVik"), Ini("Main", "GetIpUrl"));
            Assert.AreEqual("5", Ini("Main", "Update_Rate"));
            // Checks that decodeInfo inverts encodeInfo even for a key made of non-ASCII
            // characters.
            Assert.AreEqual("tok", Data.decodeInfo(Data.encodeInfo("tok", "密钥"), "密钥"), "a key of non-ASCII characters");

            FormMain next = Open();
            Assert.AreEqual("tok", Get<TextBox>(next, "txt_API_Token").Text);
            Assert.AreEqual("zone", Get<TextBox>(next, "txt_ZONE_ID").Text);
            Assert.AreEqual("rec", Get<TextBox>(next, "txt_RECORD_ID").Text);
            Assert.AreEqual("home.example.test", Get<TextBox>(next, "txt_RECORD_NAME").Text);
            Assert.AreEqual("https://ip.example.test", Get<ComboBox>(next, "cBoxGetIpUrl").Text);
            Assert.AreEqual(5, Get<NumericUpDown>(next, "nUD_Update_Rate").Value);
        }

        [Test]
        public void SaveRefusesEmptyFieldsForbiddenCharactersAndBadIpUrls()
        {
            FormMain form = FirstStart();
            string before = File.ReadAllText(IniPath);

            // An empty record name and IP URL get the empty-field message.
            Fill(form, "tok", "zone", "rec", "", "");
            Assert.AreEqual(new[] { "参数禁止为空，请填写所有参数！" }, Answer(DialogResult.OK, () => Call(form, "btnSave_Click")));
            // Each character is tried alone in the record name and must give the same refusal; c
            // is passed as the assertion message so that a failure names the character.
            foreach (char c in @":/\%@$&*+")
            {
                Fill(form, "tok", "zone", "rec", "home" + c + "example", "");
                Assert.AreEqual(new[] { "操作失败：IP/域名 中不允许有“:\\/@$%&*+”等特殊字符，请填写！" },
                    Answer(DialogResult.OK, () => Call(form, "btnSave_Click")), "character " + c);
            }
            Fill(form, "tok", "zone", "rec", "home.example.test", "ip.example.test/ip");
            Assert.AreEqual(new[] { "操作失败：“获取IP网址”填入的不是正确网址，请检查！" }, Answer(DialogResult.OK, () => Call(form, "btnSave_Click")));
            // None of the three kinds of refused save changed the INI.
            Assert.AreEqual(before, File.ReadAllText(IniPath));
        }

        [Test]
        public void StartWithWindowsSetsAndRemovesTheRunValue()
        {
            FormMain form = FirstStart();
            Get<CheckBox>(form, "checkBox_auto_start").Checked = true;
            // Checking the box writes the executable path under the Run key at once.
            Assert.AreEqual(Application.ExecutablePath, RunKey().GetValue(Key));

            FormMain next = Open();
            CheckBox box = Get<CheckBox>(next, "checkBox_auto_start");
            // The next start shows the box checked from the registry, and unchecking it removes
            // the value.
            Assert.IsTrue(box.Checked);
            box.Checked = false;
            Assert.IsNull(RunKey().GetValue(Key));

            // A Run key that can't be opened for writing, as without administrator rights: an error, no crash.
            Registry.LocalMachine.DeleteSubKeyTree(RunPath);
            try
            {
                Assert.AreEqual(new[] { "开机启动项设置失败，请以管理员身份运行本程序！" }, Answer(DialogResult.OK, () => box.Checked = true));
            }
            finally
            {
                // The recreated Run key is empty; recreating it in finally lets later tests open
                // it even when the assertion fails.
                Registry.LocalMachine.CreateSubKey(RunPath).Close();
            }
        }

        /// <summary>
        /// Path relative to HKEY_LOCAL_MACHINE.
        /// </summary>
        const string RunPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";

        static RegistryKey RunKey()
        {
            // Opened read-only, because the tests only read it; GetValue returns null once the
            // value has been deleted.
            return Registry.LocalMachine.OpenSubKey(RunPath);
        }

        [Test]
        public void ClosingHidesTheWindowTheTrayMenuShowsItAndExitAsksFirst()
        {
            FormMain form = FirstStart();
            // Closing only hides the window and leaves it undisposed, so the tray menu can bring
            // it back in the Normal state.
            form.Close();
            Assert.IsFalse(form.Visible);
            Assert.IsFalse(form.IsDisposed);

            Get<ToolStripMenuItem>(form, "Menu_ShowFormMain").PerformClick();
            Assert.IsTrue(form.Visible);
            Assert.AreEqual(FormWindowState.Normal, form.WindowState);

            // Exit asks first; answering Cancel keeps the program and its window.
            Assert.AreEqual(new[] { "您确定要彻底退出本程序吗？" }, Answer(DialogResult.Cancel, () => Get<ToolStripMenuItem>(form, "退出XToolStripMenuItem").PerformClick()));
            Assert.IsTrue(form.Visible);
        }

        [Test]
        public void AboutShowsNameAndVersion()
        {
            FormMain form = FirstStart();
            // Exactly one dialog is expected, and its text must contain the name, Data.AppVersion
            // and the literal version text, which ties AppVersion to that text.
            var texts = Answer(DialogResult.OK, () => Get<ToolStripMenuItem>(form, "Menu_About").PerformClick());
            Assert.AreEqual(1, texts.Count);
            StringAssert.Contains("Cloudflare DDNS", texts[0]);
            StringAssert.Contains(Data.AppVersion, texts[0]);
            StringAssert.Contains("V26.0814A", texts[0]);
        }

        [Test]
        public void HelpLinkShowsTheErrorWhenNoBrowserCanOpenIt()
        {
            FormMain form = FirstStart();
            // When no browser opens the help address, the handler shows the address and the error
            // in one message instead of throwing.
            var texts = Answer(DialogResult.OK, () => Call(form, "lblHelp_Click"));
            Assert.AreEqual(1, texts.Count);
            StringAssert.StartsWith("无法打开浏览器窗口(http://ddns-help.example)，错误：", texts[0]);
        }
    }
}
