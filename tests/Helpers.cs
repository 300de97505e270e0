using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using NUnit.Framework;

namespace Cloudflare_DDNS.Tests
{
    // Starts the stand-ins of stubs/ once for the whole run: the Cloudflare API with its public-IP
    // service, and the SMTP server.
    [SetUpFixture]
    public class StandIns
    {
        public const int ApiPort = 18787, SmtpPort = 12525;
        public const string Token = "token-test", Zone = "zone-test", RecordId = "record-test", Domain = "home.example.test";
        public const string Account = "ddns@example.test", Password = "secret-test";
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        public static readonly string Records = Path.Combine(Dir, "records.json"), Mailbox = Path.Combine(Dir, "mailbox.txt");
        public static readonly string ApiUrl = "http://127.0.0.1:" + ApiPort + "/client/v4", IpUrl = "http://127.0.0.1:" + ApiPort + "/ip";
        readonly List<Process> servers = new List<Process>();

        [SetUp]
        public void Start()
        {
            // Dir is the test output directory; GetFullPath resolves the three parent steps, and
            // the trailing slash lets script names be appended directly.
            string stubs = Path.GetFullPath(Path.Combine(Dir, "../../../stubs/"));
            servers.Add(Run(stubs + "cloudflare_api.py", ApiPort, Token + " " + Records));
            servers.Add(Run(stubs + "smtp_server.py", SmtpPort, Account + " " + Password + " " + Mailbox));
        }

        [TearDown]
        public void Stop()
        {
            foreach (Process p in servers) p.Kill();
        }

        static Process Run(string script, int port, string args)
        {
            // Arguments reach the script as one space-joined line: script path, port, then the
            // given words.
            Process p = Process.Start(new ProcessStartInfo("/usr/bin/python3", script + " " + port + " " + args) { UseShellExecute = false });
            DateTime end = DateTime.Now.AddSeconds(60);
            while (true)
            {
                // A connection that succeeds means the script is listening. A refusal throws
                // SocketException, and the loop retries every 200 ms until the script exits or 60
                // seconds pass, either of which fails the setup.
                try { new TcpClient("127.0.0.1", port).Close(); return p; }
                catch (SocketException) { Assert.That(!p.HasExited && DateTime.Now < end, script + " did not start"); Thread.Sleep(200); }
            }
        }

        // Puts the one record the tests use into the stand-in's file, with the given address.
        public static void Seed(string content, int ttl = 120)
        {
            File.WriteAllText(Records, "{\"" + Zone + "\":{\"" + RecordId + "\":{\"id\":\"" + RecordId + "\",\"type\":\"A\",\"name\":\"" + Domain
                + "\",\"content\":\"" + content + "\",\"ttl\":" + ttl + ",\"proxied\":false}}}");
        }

        public static Dictionary<string, object> Record()
        {
            // JavaScriptSerializer returns JSON objects as Dictionary<string, object>, which makes
            // the casts below valid; a missing zone or record throws KeyNotFoundException.
            var zones = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(File.ReadAllText(Records));
            return (Dictionary<string, object>)((Dictionary<string, object>)zones[Zone])[RecordId];
        }
    }

    // Drives FormMain as the program builds it: fresh INI, controls, handlers, message boxes.
    public class FormTest
    {
        protected readonly List<Form> forms = new List<Form>();
        protected static readonly string IniPath = Path.ChangeExtension(Application.ExecutablePath, ".ini");
        protected static readonly string LogPath = Path.Combine(Data.exePath, "action_log.txt");

        [TearDown]
        public void CloseForms()
        {
            foreach (Form f in forms) f.Dispose();
            forms.Clear();
        }

        protected FormMain Open(bool show = true)
        {
            FormMain form = new FormMain();
            forms.Add(form);
            // Show raises the form's Load event; pass false to get a constructed form whose Load
            // has not run.
            if (show) form.Show();
            return form;
        }

        // Starts the program as for the first time: no INI and no log beside it.
        protected FormMain FirstStart()
        {
            File.Delete(IniPath);
            File.Delete(LogPath);
            return Open();
        }

        // Saves the given settings through the window, points the program at the API stand-in and starts it again.
        protected FormMain Saved(string ipUrl)
        {
            FormMain first = FirstStart();
            Fill(first, StandIns.Token, StandIns.Zone, StandIns.RecordId, StandIns.Domain, ipUrl);
            // The save handler must open exactly one message box, and it is answered with OK.
            Assert.AreEqual(new[] { "参数保存成功！" }, Answer(DialogResult.OK, () => Call(first, "btnSave_Click")));
            Data.WriteIniKeys("Main", "API_URL", StandIns.ApiUrl, Data.thisAppIniPath);
            return Open();
        }

        protected static void Fill(FormMain form, string token, string zone, string record, string name, string ipUrl)
        {
            Get<TextBox>(form, "txt_API_Token").Text = token;
            Get<TextBox>(form, "txt_ZONE_ID").Text = zone;
            Get<TextBox>(form, "txt_RECORD_ID").Text = record;
            Get<TextBox>(form, "txt_RECORD_NAME").Text = name;
            Get<ComboBox>(form, "cBoxGetIpUrl").Text = ipUrl;
        }

        protected static string Ini(string section, string key)
        {
            return Data.ReadIniKeys(section, key, "(none)", Data.thisAppIniPath);
        }

        protected static T Get<T>(object owner, string field)
        {
            // NonPublic | Instance finds only fields declared on the runtime type itself. A wrong
            // name yields a null FieldInfo and a NullReferenceException here.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static void Set(object owner, string field, object value)
        {
            owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
        }

        // Calls an event handler of the form, as a click on its control does.
        protected static void Call(object owner, string handler)
        {
            // The handler gets a null sender; any exception it throws arrives wrapped in
            // TargetInvocationException.
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        // Runs the action and answers each message box or dialog that it opens with the result;
        // returns their texts: a message box's message, else the window's caption and the texts of its controls.
        protected static List<string> Answer(DialogResult result, Action action)
        {
            var texts = new List<string>();
            var answered = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // A WinForms timer ticks only while messages are pumped on this thread. A
                // ShowDialog inside the action runs its own loop, so the tick fires there, and
                // setting DialogResult ends that dialog. The set keeps a dialog that is still
                // visible on the next tick from being counted twice.
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (f.Modal && f.Visible && answered.Add(f))
                        {
                            texts.Add(TextOf(f));
                            f.DialogResult = result;
                        }
                    }
                };
                timer.Start();
                action();
            }
            // Empty when the action opened no dialog.
            return texts;
        }

        static string TextOf(Control control)
        {
            FieldInfo message = control.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // A form with a msgbox_text field is taken as a message box, and only its message is
            // returned.
            if (message != null) return (string)message.GetValue(control);
            // Depth-first walk joined by "|": a window captioned "A" with a label "B" and a button
            // "OK" gives "A|B|OK".
            return string.Join("|", new[] { control.Text }.Concat(control.Controls.Cast<Control>().Select(TextOf)));
        }

        // Keeps the window's messages flowing until the condition holds.
        protected static void WaitFor(Func<bool> condition, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.That(DateTime.Now < end, "timed out waiting for " + what);
                // DoEvents lets handlers and timers of the open forms run while the condition is
                // polled every 20 ms, for up to 30 seconds.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        protected static void WaitForLog(FormMain form, string text)
        {
            // This is a substring match over the whole log box, so text logged earlier by the same
            // form also satisfies it.
            WaitFor(() => Get<TextBox>(form, "txtLog").Text.Contains(text), text);
        }
    }
}
