using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace Cloudflare_DDNS.Tests
{
    [TestFixture]
    public class ServiceTests : FormTest
    {
        [SetUp]
        public void SeedRecord()
        {
            StandIns.Seed("192.0.2.1");
        }

        static void Due(FormMain form)
        {
            // Backdates LastUpdateTime by the current Update_Rate so that the next
            // timerUpdate_Tick finds an update due; with a rate of 1, it is set one minute ago.
            Set(form, "LastUpdateTime", DateTime.Now.AddMinutes(-(double)Get<NumericUpDown>(form, "nUD_Update_Rate").Value));
        }

        [Test]
        public void ServiceUpdatesTheRecordThenRepeatsOnTheTimerAndStops()
        {
            FormMain form = Saved(StandIns.IpUrl);
            // Start runs a first update at once; while running, the button shows "更新中.." and the
            // timer is enabled.
            Get<Button>(form, "btnStart").PerformClick();
            WaitForLog(form, "DNS记录已从“192.0.2.1”成功更新为“127.0.0.1”");
            StringAssert.Contains("当前公网IP: 127.0.0.1", Get<TextBox>(form, "txtLog").Text);
            Assert.AreEqual("127.0.0.1", StandIns.Record()["content"]);
            Assert.AreEqual("更新中..", Get<Button>(form, "btnStart").Text);
            Assert.IsTrue(Get<Timer>(form, "timerUpdate").Enabled);
            StringAssert.Contains("成功更新为“127.0.0.1”", File.ReadAllText(LogPath));

            // The next update, once Update_Rate minutes have passed, finds the same address and sends no PUT.
            StandIns.Seed("127.0.0.1", 1);
            string log = Get<TextBox>(form, "txtLog").Text;
            // A tick before the rate has elapsed does nothing, so the log text is unchanged.
            Call(form, "timerUpdate_Tick");
            Assert.AreEqual(log, Get<TextBox>(form, "txtLog").Text);
            // Once due, the tick finds the address unchanged, and the seeded ttl of 1 survives,
            // which shows that no update rewrote the record.
            Due(form);
            Call(form, "timerUpdate_Tick");
            WaitForLog(form, "IP未发生变化，无需更新");
            Assert.AreEqual(1, StandIns.Record()["ttl"]);

            // Clicking Start while running asks to stop; OK restores the button text and disables
            // the timer.
            Assert.AreEqual(new[] { "您确定要停止更新DDNS服务吗？" }, Answer(DialogResult.OK, () => Get<Button>(form, "btnStart").PerformClick()));
            Assert.AreEqual("启动服务", Get<Button>(form, "btnStart").Text);
            Assert.IsFalse(Get<Timer>(form, "timerUpdate").Enabled);
        }

        [Test]
        public void WrongTokenEmptyFieldAndUnreachableIpServiceAreLogged()
        {
            FormMain form = Saved(StandIns.IpUrl);
            // A wrong token makes both reading and updating the record fail and be logged, and the
            // record keeps 192.0.2.1.
            Get<TextBox>(form, "txt_API_Token").Text = "wrong";
            Get<Button>(form, "btnStart").PerformClick();
            WaitForLog(form, "DNS记录更新失败");
            StringAssert.Contains("获取DNS记录时出错", Get<TextBox>(form, "txtLog").Text);
            StringAssert.Contains("更新DNS记录时出错", Get<TextBox>(form, "txtLog").Text);
            Assert.AreEqual("192.0.2.1", StandIns.Record()["content"]);

            Get<TextBox>(form, "txt_API_Token").Text = StandIns.Token;
            // A due tick with an empty record name warns and stops the service.
            Get<TextBox>(form, "txt_RECORD_NAME").Text = "";
            Due(form);
            Assert.AreEqual(new[] { "请填写所有参数！" }, Answer(DialogResult.OK, () => Call(form, "timerUpdate_Tick")));
            Assert.IsFalse(Get<Timer>(form, "timerUpdate").Enabled);
            Assert.AreEqual("启动服务", Get<Button>(form, "btnStart").Text);
            // Starting again with the field still empty warns, and neither runs nor logs a start.
            string log = Get<TextBox>(form, "txtLog").Text;
            Assert.AreEqual(new[] { "请填写所有参数！" }, Answer(DialogResult.OK, () => Get<Button>(form, "btnStart").PerformClick()));
            Assert.AreEqual("启动服务", Get<Button>(form, "btnStart").Text);
            Assert.AreEqual(log, Get<TextBox>(form, "txtLog").Text);
            // Pumping messages for two seconds gives any update that had started a chance to
            // finish, so the unchanged content and name show that none began.
            DateTime end = DateTime.Now.AddSeconds(2);
            while (DateTime.Now < end) Application.DoEvents();
            Assert.AreEqual("192.0.2.1", StandIns.Record()["content"]);
            Assert.AreEqual(StandIns.Domain, StandIns.Record()["name"]);

            Fill(form, StandIns.Token, StandIns.Zone, StandIns.RecordId, StandIns.Domain, "http://127.0.0.1:1/ip");
            Answer(DialogResult.OK, () => Call(form, "btnSave_Click"));
            Get<Button>(form, "btnStart").PerformClick();
            WaitForLog(form, "发生错误: 获取公网IP失败");
        }

        [Test]
        public void AutoStartNeedsCompleteFieldsAndStartsTheServiceOnTheNextStart()
        {
            FormMain form = Saved(StandIns.IpUrl);
            CheckBox box = Get<CheckBox>(form, "chkAutoStart");
            // With all fields complete, checking auto start writes flag 1.
            box.Checked = true;
            Assert.AreEqual("1", Ini("Main", "AutoStartFlag"));

            // The next launch with the flag set comes up minimized; after Show, the button and
            // timer show the service running until the record reaches 127.0.0.1.
            FormMain next = Open(false);
            Assert.AreEqual(FormWindowState.Minimized, next.WindowState);
            next.Show();
            Assert.AreEqual("更新中..", Get<Button>(next, "btnStart").Text);
            Assert.IsTrue(Get<Timer>(next, "timerUpdate").Enabled);
            WaitFor(() => "127.0.0.1".Equals(StandIns.Record()["content"]), "the record's update");

            box.Checked = false;
            // A blank zone makes checking refuse: the box is unchecked again and the flag stays 0.
            Get<TextBox>(form, "txt_ZONE_ID").Text = "";
            Assert.AreEqual(new[] { "参数为空，本项目禁止勾选！" }, Answer(DialogResult.OK, () => box.Checked = true));
            Assert.IsFalse(box.Checked);
            Assert.AreEqual("0", Ini("Main", "AutoStartFlag"));

            // Complete fields with an IP URL lacking "http" are refused with the same web-address
            // message as on save.
            Fill(form, StandIns.Token, StandIns.Zone, StandIns.RecordId, StandIns.Domain, "ip.example.test/ip");
            Assert.AreEqual(new[] { "操作失败：“获取IP网址”填入的不是正确网址，请检查！" }, Answer(DialogResult.OK, () => box.Checked = true));
            Assert.IsFalse(box.Checked);
            Assert.AreEqual("0", Ini("Main", "AutoStartFlag"));
        }
    }
}
