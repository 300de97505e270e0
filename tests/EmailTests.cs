/*
 * Tests the email alert settings and the alerts themselves. Each test opens FormMain through
 * FormTest helpers and fills a FormEmailSetup with the local SMTP values from StandIns. It then
 * runs the dialog's click handlers by name and checks four things: the dialog texts, the encoded
 * INI values, the state of chkEmailAlert and the messages that reach the StandIns.Mailbox file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace Cloudflare_DDNS.Tests
{
    [TestFixture]
    public class EmailTests : FormTest
    {
        /// <summary>
        /// Recipient typed into txtRecieveEmail; the tests look for it both in the saved INI value
        /// and in the To header of a delivered message.
        /// </summary>
        const string Receiver = "owner@example.test";

        [SetUp]
        public void EmptyMailbox()
        {
            // Removing the mailbox before every test makes Mails() start at zero messages;
            // File.Delete does not throw when the file is absent.
            File.Delete(StandIns.Mailbox);
        }

        // The setup dialog as btnEmailSetup opens it, filled in for the SMTP stand-in.
        FormEmailSetup Setup(FormMain main, string account = StandIns.Account, string password = StandIns.Password)
        {
            FormEmailSetup setup = new FormEmailSetup(main);
            forms.Add(setup);
            // Controls are looked up by their designer names, so these strings must match the
            // names in FormEmailSetup; callers override account or password to reach the
            // validation or the SMTP failure paths.
            Get<TextBox>(setup, "txtSmtpServer").Text = "localhost";
            Get<NumericUpDown>(setup, "nmUSmtpPort").Value = StandIns.SmtpPort;
            Get<TextBox>(setup, "txtEmailAccount").Text = account;
            Get<TextBox>(setup, "txtEmailPassword").Text = password;
            Get<TextBox>(setup, "txtRecieveEmail").Text = Receiver;
            return setup;
        }

        static string[] Mails()
        {
            // A missing mailbox gives no messages, but an existing empty file still yields one
            // empty entry from Split.
            if (!File.Exists(StandIns.Mailbox)) return new string[0];
            // Each stored message after the first begins on a line starting with "From ", so
            // splitting on a newline plus "From " gives one entry per message; two messages give
            // two entries.
            return File.ReadAllText(StandIns.Mailbox).Split(new[] { "\nFrom " }, System.StringSplitOptions.None);
        }

        [Test]
        public void SaveWritesEncodedSettingsThatTheNextStartReads()
        {
            FormMain form = FirstStart();
            FormEmailSetup setup = Setup(form);
            // A good save shows only the success message; every text field is stored encoded with
            // the key "JalneVik", while the port is stored as plain digits.
            Assert.AreEqual(new[] { "参数保存成功！" }, Answer(DialogResult.OK, () => Call(setup, "btnSave_Click")));
            Assert.AreEqual(Data.encodeInfo("localhost", "JalneVik"), Ini("Email", "SmtpServer"));
            Assert.AreEqual(StandIns.SmtpPort.ToString(), Ini("Email", "SmtpPort"));
            Assert.AreEqual(Data.encodeInfo(StandIns.Account, "JalneVik"), Ini("Email", "EmailAccount"));
            Assert.AreEqual(Data.encodeInfo(StandIns.Password, "JalneVik"), Ini("Email", "EmailPassword"));
            Assert.AreEqual(Data.encodeInfo(Receiver, "JalneVik"), Ini("Email", "RecieveEmail"));
            // Saving also enables the alert checkbox on the main form.
            Assert.IsTrue(Get<CheckBox>(form, "chkEmailAlert").Enabled);

            // Blanking Data.emailAccount first shows that the next Open reads the account back
            // from the INI instead of keeping this run's value.
            Data.emailAccount = "";
            FormMain next = Open();
            Assert.AreEqual("localhost", Data.smtpServer);
            Assert.AreEqual(StandIns.SmtpPort.ToString(), Data.smtpPort);
            Assert.AreEqual(StandIns.Account, Data.emailAccount);
            Assert.AreEqual(Receiver, Data.recieveEmail);
            Assert.IsTrue(Get<CheckBox>(next, "chkEmailAlert").Enabled);
        }

        [Test]
        public void SaveRefusesEmptyFieldsAndForbiddenCharacters()
        {
            FormMain form = FirstStart();
            // INI text before the refused saves, compared afterwards to show that neither of them
            // wrote anything.
            string before = File.ReadAllText(IniPath);
            // An empty account gets the empty-field message, and the alert checkbox stays
            // disabled.
            Assert.AreEqual(new[] { "参数禁止为空，请填写所有参数！" }, Answer(DialogResult.OK, () => Call(Setup(form, ""), "btnSave_Click")));
            Assert.IsFalse(Get<CheckBox>(form, "chkEmailAlert").Enabled);
            // A single "+" in the account is enough for the special-character refusal.
            Assert.AreEqual(new[] { "操作失败：填写内容中不允许有“:\\/$%&*+”等特殊字符，请填写！" },
                Answer(DialogResult.OK, () => Call(Setup(form, "ddns+1@example.test"), "btnSave_Click")));
            Assert.AreEqual(before, File.ReadAllText(IniPath));
        }

        [Test]
        public void TestMailArrivesAndAWrongPasswordIsLogged()
        {
            FormMain form = FirstStart();
            // The first dialog asks for confirmation; answering OK delivers one message with the
            // receiver in its To header and a test subject naming the domain.
            var texts = Answer(DialogResult.OK, () => Call(Setup(form), "btnTestSmtp_Click"));
            Assert.AreEqual("您确定要发送测试Email配置参数是否正确的邮件吗？", texts[0]);
            Assert.AreEqual(1, Mails().Length);
            StringAssert.Contains("To: " + Receiver + "\n", Mails()[0]);
            StringAssert.Contains("Subject: 【测试】域名(test.ddns.example)绑定IP地址变更通知", Mails()[0]);

            // With a wrong password, the second dialog reports the failure, the log file records
            // it and the mailbox still holds only the first message.
            texts = Answer(DialogResult.OK, () => Call(Setup(form, StandIns.Account, "wrong"), "btnTestSmtp_Click"));
            Assert.AreEqual(2, texts.Count);
            StringAssert.StartsWith("❌ 【测试】邮件发送失败！", texts[1]);
            StringAssert.Contains("邮件发送失败", File.ReadAllText(LogPath));
            Assert.AreEqual(1, Mails().Length);
        }

        [Test]
        public void ClearResetsTheSettingsAndSwitchesAlertsOff()
        {
            FormMain form = FirstStart();
            FormEmailSetup setup = Setup(form);
            Answer(DialogResult.OK, () => Call(setup, "btnSave_Click"));
            CheckBox alert = Get<CheckBox>(form, "chkEmailAlert");
            // Alerts are switched on after a good save so the clear can be seen to switch them off
            // again.
            alert.Checked = true;

            // Clear asks first, then restores the default server and port 587, blanks the account,
            // password and recipient, and writes flag 0. It also resets the dialog fields and
            // unchecks and disables the main checkbox.
            var texts = Answer(DialogResult.OK, () => Call(setup, "btnClear_Click"));
            Assert.AreEqual(new[] { "您确定要清除Email配置参数吗？", "参数清除成功！" }, texts);
            Assert.AreEqual(Data.encodeInfo("smtp.qq.com", "JalneVik"), Ini("Email", "SmtpServer"));
            Assert.AreEqual("587", Ini("Email", "SmtpPort"));
            Assert.AreEqual("", Ini("Email", "EmailAccount"));
            Assert.AreEqual("", Ini("Email", "EmailPassword"));
            Assert.AreEqual("", Ini("Email", "RecieveEmail"));
            Assert.AreEqual("0", Ini("Email", "EmailAlertFlag"));
            Assert.AreEqual("smtp.qq.com", Get<TextBox>(setup, "txtSmtpServer").Text);
            Assert.AreEqual(587, Get<NumericUpDown>(setup, "nmUSmtpPort").Value);
            Assert.AreEqual("", Get<TextBox>(setup, "txtEmailAccount").Text);
            Assert.IsFalse(alert.Checked);
            Assert.IsFalse(alert.Enabled);
        }

        [Test]
        public void AlertSwitchStoresTheFlagOnlyWithSettings()
        {
            FormMain form = FirstStart();
            CheckBox alert = Get<CheckBox>(form, "chkEmailAlert");
            // With nothing saved, checking the box shows a refusal and then opens the setup
            // dialog; the box ends unchecked and the flag stays 0.
            var texts = Answer(DialogResult.OK, () => alert.Checked = true);
            Assert.AreEqual(2, texts.Count, "one message and one setup dialog");
            Assert.AreEqual("Email参数未设置，本项目禁止勾选！\r\n\r\n请先配置Email参数。", texts[0]);
            StringAssert.StartsWith("Email 参数配置|", texts[1]);
            Assert.IsFalse(alert.Checked);
            Assert.AreEqual("0", Ini("Email", "EmailAlertFlag"));

            Answer(DialogResult.OK, () => Call(Setup(form), "btnSave_Click"));
            // Once settings are saved, every toggle writes the flag at once: 1 when checked, 0
            // when unchecked.
            alert.Checked = true;
            Assert.AreEqual("1", Ini("Email", "EmailAlertFlag"));
            alert.Checked = false;
            Assert.AreEqual("0", Ini("Email", "EmailAlertFlag"));
        }

        [Test]
        public void AnIpChangeSendsOneAlertNamingTheDomainAndTheNewAddress()
        {
            StandIns.Seed("192.0.2.1");
            FormMain form = Saved(StandIns.IpUrl);
            Answer(DialogResult.OK, () => Call(Setup(form), "btnSave_Click"));
            Get<CheckBox>(form, "chkEmailAlert").Checked = true;

            Get<Button>(form, "btnStart").PerformClick();
            // Exactly one alert is expected for the one change, and it names the domain and the
            // new address.
            WaitForLog(form, "成功更新为“127.0.0.1”");
            Assert.AreEqual(1, Mails().Length);
            StringAssert.Contains("域名(" + StandIns.Domain + ")绑定的IP地址", Mails()[0]);
            StringAssert.Contains("变更为：127.0.0.1", Mails()[0]);
        }
    }
}
