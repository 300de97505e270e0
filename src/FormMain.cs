/*
 * Loads the DDNS settings from an INI file beside the executable, shows them in the form's
 * controls and runs a polling loop that keeps one Cloudflare A record pointed at this machine's
 * public IPv4 address. Starting the service enables timerUpdate, whose designer interval is 60000
 * ms, and calls UpdateDDNS. UpdateDDNS copies the text boxes into the fields and hands
 * UpdateDNSAsync to a thread-pool task, which fetches the public IP, reads the record and sends a
 * PUT when the two differ. The Text of btnStart doubles as the service state ("启动服务" when stopped,
 * "更新中.." when running), and the timer handler checks it. Email settings live in static fields on
 * Data, shared with FormEmailSetup, and closing the window only hides it while btnExit_Click ends
 * the process.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Net;
using System.Net.Http;
using System.Web.Script.Serialization;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Drawing;

namespace Cloudflare_DDNS
{
    public partial class FormMain : Form
    {

        /// <summary>
        /// These values are filled from the INI file by the constructor and overwritten from the
        /// text boxes by UpdateDDNS, btnSave_Click and chkAutoStart_CheckedChanged, so the last of
        /// those calls decides what the next request sends.
        /// </summary>
        private string API_TOKEN = "";
        private string ZONE_ID = "";
        private string RECORD_ID = "";
        private string RECORD_NAME = "";
        /// <summary>
        /// An empty value makes GetPublicIPAsync use its built-in list of three services; any other
        /// value replaces that list.
        /// </summary>
        private string GetIpUrl = "";
        // Cloudflare API地址
        private string API_URL = "https://api.cloudflare.com/client/v4";

        /// <summary>
        /// Only IPv4 is handled, matching IsValidIP, which accepts only dotted-quad addresses.
        /// </summary>
        private const string RECORD_TYPE = "A";

        //当前时间值存储变量
        private DateTime LastUpdateTime;
        //默认运行频率为1分钟
        private int Update_Rate = 1;
        //开机自动执行本程序
        private string AutoStartFlag = "0";

        // 软件版本
        private string appVer = "V26.0814A";

        /// <summary>
        /// InitializeComponent must run first because every later step writes to controls it
        /// creates and wires up, so setting Checked below already fires the CheckedChanged
        /// handlers.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            //注册表操作--------------------------
            RegistryKey localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
            // The registry view follows the OS bitness, so a 32-bit process on 64-bit Windows
            // reads the same Run key that Windows uses instead of the redirected one.
            string[] valueNames;
            try
            {

                // Opening the key writable can throw when the process lacks rights; the empty
                // catch then leaves the checkbox unchecked.
                RegistryKey runKey = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);     //开机启动项
                if (runKey != null)
                {
                    valueNames = runKey.GetValueNames();
                    foreach (string keyName in valueNames)
                    {
                        if (keyName == "Cloudflare DDNS")
                        {
                            // Setting Checked raises checkBox_auto_start_CheckedChanged, which
                            // writes the current executable path to the "Cloudflare DDNS" value
                            // again.
                            checkBox_auto_start.Checked = true;
                            break;
                        }

                    }
                    runKey.Close();
                }

            }
            catch (Exception)
            { }
            localMachine.Close();
            //注册表操作--end--------------------

            // 软件显示版本
            Data.AppVersion = appVer;
            this.Text = string.Format("Cloudflare DDNS {0}", appVer);

            // 初始化上次更新时间
            LastUpdateTime = Convert.ToDateTime("2024-1-1 12:00:00");

            // 本程序当前适应ini配置文件路径
            string strExePath = Application.ExecutablePath;
            // Removing the last four characters drops the ".exe" extension, e.g.
            // "D:\Tools\Cloudflare_DDNS.exe" becomes "D:\Tools\Cloudflare_DDNS.ini".
            Data.thisAppIniPath = Data.Left(strExePath, strExePath.Length - 4) + ".ini";

            // 首次启动本程序，初始化参数设置
            if (!File.Exists(Data.thisAppIniPath))
            {
                // Creating the empty file first tests write access to the folder; on failure no
                // defaults are written and the process ends at once.
                try
                {
                    FileStream stream = File.Create(Data.thisAppIniPath);
                    stream.Close();
                }
                catch (Exception e)
                {
                    MessageBox.Show("当前目录写入本程序配置文件失败，请先开放本目录写入权限。错误原因：\r\n" + e.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The tray icon is hidden before the kill so it does not stay in the
                    // notification area after the process is gone.
                    notifyIcon.Visible = false;
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                    Environment.Exit(0);
                }

                // On first run the Main values are written empty in plain text, with Update_Rate
                // "1" and AutoStartFlag "0", so later starts take the else branch.
                API_TOKEN = "";
                ZONE_ID = "";
                RECORD_ID = "";
                RECORD_NAME = "";
                GetIpUrl = "";
                Update_Rate = 1;
                AutoStartFlag = "0";

                Data.WriteIniKeys("Main", "API_TOKEN", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Main", "ZONE_ID", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Main", "RECORD_ID", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Main", "RECORD_NAME", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Main", "GetIpUrl", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Main", "Update_Rate", "1", Data.thisAppIniPath);
                Data.WriteIniKeys("Main", "AutoStartFlag", "0", Data.thisAppIniPath);

                // 本程序Email参数初始化配置
                Data.smtpServer = "smtp.qq.com";
                // The email values live in static fields on Data so other code, such as
                // Data.sendEmailAlert and FormEmailSetup, reads the same settings.
                Data.smtpPort = "587";
                Data.emailAccount = "";
                Data.emailPassword = "";
                Data.recieveEmail = "";
                Data.emailAlertFlag = 0;

                // The server name is stored through Data.encodeInfo with the same key the else
                // branch passes to Data.string_Decrypt, while port and flag stay plain text.
                Data.WriteIniKeys("Email", "SmtpServer", Data.encodeInfo("smtp.qq.com", "JalneVik"), Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "SmtpPort", "587", Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "EmailAccount", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "EmailPassword", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "RecieveEmail", "", Data.thisAppIniPath);
                Data.WriteIniKeys("Email", "EmailAlertFlag", "0", Data.thisAppIniPath);


            }
            // 获取本程序参数
            else
            {
                // The text settings are decoded with the same key btnSave_Click encodes them with;
                // Update_Rate and AutoStartFlag are stored as plain numbers.
                API_TOKEN = Data.string_Decrypt(Data.ReadIniKeys("Main", "API_TOKEN", "", Data.thisAppIniPath), "JalneVik");
                ZONE_ID = Data.string_Decrypt(Data.ReadIniKeys("Main", "ZONE_ID", "", Data.thisAppIniPath), "JalneVik");
                RECORD_ID = Data.string_Decrypt(Data.ReadIniKeys("Main", "RECORD_ID", "", Data.thisAppIniPath), "JalneVik");
                RECORD_NAME = Data.string_Decrypt(Data.ReadIniKeys("Main", "RECORD_NAME", "", Data.thisAppIniPath), "JalneVik");
                GetIpUrl = Data.string_Decrypt(Data.ReadIniKeys("Main", "GetIpUrl", "", Data.thisAppIniPath), "JalneVik");
                Update_Rate = Convert.ToInt32(Data.ReadIniKeys("Main", "Update_Rate", "1", Data.thisAppIniPath));
                AutoStartFlag = Data.ReadIniKeys("Main", "AutoStartFlag", "0", Data.thisAppIniPath);
                // API_URL is read only when the INI contains an API_URL key, which nothing here
                // writes, so the built-in Cloudflare v4 address is the default.
                API_URL = Data.ReadIniKeys("Main", "API_URL", API_URL, Data.thisAppIniPath);

                // 参数显示
                txt_API_Token.Text = API_TOKEN;
                txt_ZONE_ID.Text = ZONE_ID;
                txt_RECORD_ID.Text = RECORD_ID;
                txt_RECORD_NAME.Text = RECORD_NAME;
                cBoxGetIpUrl.Text = GetIpUrl;
                // The control accepts only 1 to 60 (its designer Minimum and Maximum), and a
                // stored value outside that range makes this assignment throw.
                nUD_Update_Rate.Value = Update_Rate;

                // Checking the box runs chkAutoStart_CheckedChanged, which validates the values
                // just put in the text boxes; if they fail it unchecks the box and leaves
                // AutoStartFlag "0", so the auto-start step at the end is skipped.
                if (AutoStartFlag == "1")
                {
                    // 程序自启动
                    chkAutoStart.Checked = true;
                }

                // 读取email参数
                Data.smtpServer = Data.string_Decrypt(Data.ReadIniKeys("Email", "SmtpServer", "", Data.thisAppIniPath), "JalneVik");
                // An empty or undecodable server entry falls back to the default host that first
                // run writes.
                if (Data.smtpServer == "") Data.smtpServer = "smtp.qq.com";
                Data.smtpPort = Data.ReadIniKeys("Email", "SmtpPort", "587", Data.thisAppIniPath);
                Data.emailAccount = Data.string_Decrypt(Data.ReadIniKeys("Email", "EmailAccount", "", Data.thisAppIniPath), "JalneVik");
                Data.emailPassword = Data.string_Decrypt(Data.ReadIniKeys("Email", "EmailPassword", "", Data.thisAppIniPath), "JalneVik");
                Data.recieveEmail = Data.string_Decrypt(Data.ReadIniKeys("Email", "RecieveEmail", "", Data.thisAppIniPath), "JalneVik");
                Data.emailAlertFlag = Convert.ToInt16(Data.ReadIniKeys("Email", "EmailAlertFlag", "0", Data.thisAppIniPath));

                // Checking the box runs chkEmailAlert_CheckedChanged; if any of the four email
                // settings is empty, that handler unchecks it, resets the flag to 0 and opens
                // FormEmailSetup as a dialog before this form is shown.
                if (Data.emailAlertFlag == 1)
                {
                    chkEmailAlert.Checked = true;
                }

                // Email参数异常，禁用选择
                if (string.IsNullOrEmpty(Data.smtpServer) || string.IsNullOrEmpty(Data.emailAccount) || string.IsNullOrEmpty(Data.emailPassword) || string.IsNullOrEmpty(Data.recieveEmail))
                {
                    // The box stays disabled until changeChkEmailAlert is called with tmpEnable 1.
                    chkEmailAlert.Enabled = false;
                }


            }

            // 程序自启动
            if (AutoStartFlag == "1")
            {
                // btnStart still shows the designer text "启动服务" here, so the call takes the start
                // branch: it starts the timer and runs the first update while the window is
                // minimized.
                this.WindowState = FormWindowState.Minimized;
                btnStart_Click(null, null);
            }
        }

        // 更新Email提醒勾选框状态
        public void changeChkEmailAlert(int tmpFlag, int tmpEnable)
        {
            // 取消自动勾选启动
            if (tmpFlag == 0)
            {
                // tmpFlag 0 unchecks and 1 checks; tmpEnable 0 disables and 1 enables; any other
                // value leaves that property unchanged. Each change of Checked runs
                // chkEmailAlert_CheckedChanged, which checks the Data email fields and saves
                // EmailAlertFlag. For example, (1, 1) checks the box, the handler saves flag 1,
                // and then the box is enabled.
                chkEmailAlert.Checked = false;
            }

            // 是否启用Email提醒功能
            if (tmpEnable == 0)
            {
                chkEmailAlert.Enabled = false;
            }

            // 自动勾选启动
            if (tmpFlag == 1)
            {
                chkEmailAlert.Checked = true;
            }

            // 当Email参数配置完时更新Email提醒功能可用
            if (tmpEnable == 1)
            {
                chkEmailAlert.Enabled = true;
            }

        }


        // 检查公网IP并更新DNS记录
        private async Task UpdateDNSAsync()
        {
            // This runs on a thread-pool task, so each LogMessage call here goes through Invoke.
            // An exception from GetPublicIPAsync skips every step below and is logged by the catch
            // in UpdateDDNS.
            LogMessage("开始获取公网IP...");

            // 获取当前公网IP
            string currentIP = await GetPublicIPAsync();
            LogMessage($"当前公网IP: {currentIP}");

            LogMessage("获取Cloudflare DNS记录...");
            // 获取Cloudflare DNS记录
            string cloudflareIP = await GetCloudflareDNSRecordAsync();
            LogMessage($"Cloudflare DNS记录IP: {cloudflareIP ?? "无记录"}");

            string tmpMsg = "";
            // 如果IP发生变化，更新DNS记录
            if (string.IsNullOrEmpty(cloudflareIP) || currentIP != cloudflareIP)
            {
                LogMessage("IP发生变化，开始更新...");
                Data.saveActionLog("IP发生变化，开始更新...");
                bool success = await UpdateCloudflareDNSAsync(currentIP);

                if (success)
                {
                    tmpMsg = $"DNS记录已从“{cloudflareIP}”成功更新为“{currentIP}”";
                }
                else
                {
                    tmpMsg = $"DNS记录更新失败";
                }

                // The alert is sent after both success and failure, with tmpMsg describing which
                // one happened, and it runs on this worker thread.
                if (Data.emailAlertFlag == 1)
                {
                    Data.sendEmailAlert(RECORD_NAME, currentIP, tmpMsg, 0);
                }
                LogMessage(success ? tmpMsg : $"DNS记录更新失败");
                Data.saveActionLog(success ? tmpMsg : $"DNS记录更新失败");
            }
            else
            {
                LogMessage("IP未发生变化，无需更新");
            }
        }

        // 获取公共IP地址
        private async Task<string> GetPublicIPAsync()
        {
            // 设置使用TLS 1.2，避免SSL/TLS连接问题
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            // SecurityProtocol is a process-wide setting; each of the three network methods sets
            // it to TLS 1.2 before making its request.
            try
            {
                using (WebClient client = new WebClient())
                {
                    // 使用多个IP获取服务，提高成功率
                    string[] services = {
                        "https://ipv4.icanhazip.com",
                        "https://checkip.amazonaws.com",
                        "https://api.ipify.org"
                    };

                    // A custom URL means exactly one attempt, with no fall back to the built-in
                    // services.
                    if (!string.IsNullOrEmpty(GetIpUrl))
                    {
                        services = new string[] { GetIpUrl };
                    }

                    foreach (string service in services)
                    {
                        try
                        {
                            string ip = await client.DownloadStringTaskAsync(service);
                            ip = ip.Trim();

                            if (IsValidIP(ip))
                            {
                                return ip;
                            }
                        }
                        catch
                        {
                            // A request that throws moves on to the next service; a body that is
                            // not a valid IP also moves on, without an exception.
                            continue; // 尝试下一个服务
                        }
                    }
                    // The outer catch wraps this, so the message becomes "获取公网IP失败: 所有IP获取服务都失败".
                    throw new Exception("所有IP获取服务都失败");
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"获取公网IP失败: {ex.Message}");
            }

        }

        // 简单的IPv4地址验证
        private bool IsValidIP(string ip)
        {
            if (string.IsNullOrEmpty(ip)) return false;

            // Exactly four dot-separated parts are required, e.g. "1.2.3" and "1.2.3.4.5" are
            // rejected.
            string[] parts = ip.Split('.');
            if (parts.Length != 4) return false;

            foreach (string part in parts)
            {
                if (!int.TryParse(part, System.Globalization.NumberStyles.None, null, out int num)) return false;
                if (num < 0 || num > 255) return false;
            }

            return true;
        }

        // 获取Cloudflare DNS记录
        private async Task<string> GetCloudflareDNSRecordAsync()
        {
            // Reads the record's current content through a GET on the same URL the PUT uses; any
            // failure is logged and turned into null, which UpdateDNSAsync treats as a change.
            try
            {
                // 设置使用TLS 1.2，避免SSL/TLS连接问题
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                string url = $"{API_URL}/zones/{ZONE_ID}/dns_records/{RECORD_ID}";

                using (HttpClient client = new HttpClient())
                {
                    // GetStringAsync throws for a non-success status code or after the 30-second
                    // timeout, and both cases end in the catch.
                    client.Timeout = TimeSpan.FromSeconds(30);
                    client.DefaultRequestHeaders.Add("Authorization", $"Bearer {API_TOKEN}");
                    client.DefaultRequestHeaders.Add("Accept", "application/json");

                    string response = await client.GetStringAsync(url);

                    // 简单的JSON解析（不使用第三方库）
                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    var jsonObj = serializer.Deserialize<System.Collections.Generic.Dictionary<string, object>>(response);
                    // JavaScriptSerializer turns nested JSON objects into Dictionary<string,
                    // object>, so the cast succeeds for a normal response. A missing "result" key
                    // throws, and a result that is not an object gives null and then a
                    // NullReferenceException, which the catch also handles.
                    var result = jsonObj["result"] as System.Collections.Generic.Dictionary<string, object>;
                    return result["content"] as string;
                }
            }
            catch (Exception ex)
            {
                string msg = $"获取DNS记录时出错：{ex.Message}";
                // The inner exception is added because the outer message of a wrapped network or
                // TLS error may not show the real cause.
                if (ex.InnerException != null) msg += $" | 内部异常：{ex.InnerException.Message}";
                LogMessage(msg);
                Data.saveActionLog(msg);
                return null;
            }
        }

        // 更新Cloudflare DNS记录
        private async Task<bool> UpdateCloudflareDNSAsync(string newIP)
        {
            // Each update sends the whole record: type A, the configured name, the new IP, ttl 120
            // and proxied false, so those settings are written again every time.
            try
            {
                // 设置使用TLS 1.2，避免SSL/TLS连接问题
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                string url = $"{API_URL}/zones/{ZONE_ID}/dns_records/{RECORD_ID}";

                // JSON请求体 - 支持IPv4 (A记录)
                string jsonBody = $@"{{
                    ""type"": ""{RECORD_TYPE}"",
                    ""name"": ""{RECORD_NAME}"",
                    ""content"": ""{newIP}"",
                    ""ttl"": 120,
                    ""proxied"": false
                }}";

                // UploadStringTaskAsync throws WebException for a non-success status, which ends
                // in the catch and returns false. On a success status, the result depends on the
                // literal text "\"success\":true" appearing in the raw response.
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Authorization", $"Bearer {API_TOKEN}");
                    client.Headers.Add("Content-Type", "application/json");

                    // 使用PUT方法更新记录
                    string response = await client.UploadStringTaskAsync(url, "PUT", jsonBody);

                    // 简单的响应检查
                    return response.Contains("\"success\":true");
                }
            }
            catch (Exception ex)
            {
                LogMessage($"更新DNS记录时出错: {ex.Message}");
                Data.saveActionLog($"更新DNS记录时出错: {ex.Message}");
                return false;
            }
        }

        // 简单的JSON值解析方法（不使用第三方库）
        private string ParseJsonValue(string json, params string[] keys)
        {
            // Looks up a value by plain string search instead of a JSON parser. A quoted value
            // returns the text between its quotes; an unquoted one returns the trimmed text up to
            // the next ',', '}' or ']'. With several keys, each quoted match narrows current to
            // that value before the next key is searched, and an unquoted match returns at once.
            try
            {
                string current = json;

                foreach (string key in keys)
                {
                    // 查找 "key":"value" 或 "key":value 模式
                    string pattern = $"\"{key}\":\"";
                    int startIndex = current.IndexOf(pattern);

                    if (startIndex == -1)
                    {
                        // 尝试查找没有引号的值（如数字）
                        pattern = $"\"{key}\":";
                        // E.g. for {"a":"x","n":5}, the key "n" misses the quoted pattern, matches
                        // "\"n\":", and the text up to '}' gives "5".
                        startIndex = current.IndexOf(pattern);
                        if (startIndex == -1)
                            return null;

                        startIndex += pattern.Length;

                        // 查找值的结束位置（逗号、大括号或中括号）
                        int endIndex = current.IndexOfAny(new char[] { ',', '}', ']' }, startIndex);
                        if (endIndex == -1)
                            return null;

                        return current.Substring(startIndex, endIndex - startIndex).Trim();
                    }
                    else
                    {
                        startIndex += pattern.Length;

                        // 查找结束引号
                        int endIndex = current.IndexOf('"', startIndex);
                        if (endIndex == -1)
                            return null;

                        current = current.Substring(startIndex, endIndex - startIndex);
                    }
                }

                // A missing key, a missing end marker or any exception gives null.
                return current;
            }
            catch
            {
                return null;
            }
        }

        //输出实时信息到log文件
        private static void Log(string message)
        {
            // The relative file name resolves against the current working directory, which need
            // not be the executable's folder.
            File.AppendAllText("ddns_log.txt", $"{DateTime.Now}: {message}\n");
        }

        // 本程序主界面，点击退出按钮
        private void btnExit_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("您确定要彻底退出本程序吗？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            // Exiting kills the process directly, so FormMain_FormClosing, which would cancel the
            // close, never runs.
            if (dr == DialogResult.OK)
            {
                notifyIcon.Visible = false;
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                Environment.Exit(0);
            }

        }

        // 本程序主界面，点击启动
        private void btnStart_Click(object sender, EventArgs e)
        {
            // The button text is the service state. If UpdateDDNS rejects empty fields it sets the
            // text back to "启动服务", and the check below then returns without logging a start.
            if (btnStart.Text == "启动服务")
            {
                btnStart.Text = "更新中..";
                timerUpdate.Enabled = true;
                timerUpdate.Start();
                UpdateDDNS();
                // 参数为空时服务未启动
                if (btnStart.Text == "启动服务") return;
                LogMessage("开始DDNS解析服务。");
                Data.saveActionLog("开始DDNS解析服务。");
            }
            else
            {
                DialogResult dr = MessageBox.Show("您确定要停止更新DDNS服务吗？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                // Stopping only halts the timer; an update task that is already running finishes
                // on its own.
                if (dr == DialogResult.OK)
                {
                    timerUpdate.Stop();
                    timerUpdate.Enabled = false;
                    btnStart.Text = "启动服务";
                    LogMessage("DDNS服务已停止。");
                    Data.saveActionLog("DDNS服务已停止。");
                }
            }
        }

        /// <summary>
        /// Ticks come about once a minute. An update runs only while the service is started and at
        /// least Update_Rate minutes have passed since LastUpdateTime. E.g. with a rate of 3, the
        /// ticks near one and two minutes are skipped, and a tick that arrives slightly before
        /// three full minutes waits for the next one.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            if (btnStart.Text == "更新中..")
            {
                //当前时间-上一次停止时间>=频率，开始执行
                if ((DateTime.Now - LastUpdateTime).TotalMinutes - Update_Rate >= 0)
                {
                    UpdateDDNS();
                }
            }
        }

        // 更新DDNS信息
        private void UpdateDDNS()
        {
            // The time is stamped before validation, so a rejected attempt also restarts the
            // interval count.
            LastUpdateTime = DateTime.Now;

            // 获取界面参数
            API_TOKEN = txt_API_Token.Text.Trim();
            ZONE_ID = txt_ZONE_ID.Text.Trim();
            RECORD_ID = txt_RECORD_ID.Text.Trim();
            RECORD_NAME = txt_RECORD_NAME.Text.Trim();
            Update_Rate = Convert.ToInt32(nUD_Update_Rate.Value);


            // 参数为空判断
            if (string.IsNullOrEmpty(API_TOKEN) || string.IsNullOrEmpty(ZONE_ID) || string.IsNullOrEmpty(RECORD_ID) || string.IsNullOrEmpty(RECORD_NAME))
            {
                MessageBox.Show("请填写所有参数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The timer stops and the button shows "启动服务" again, so no further ticks occur
                // until the service is started again.
                timerUpdate.Stop();
                timerUpdate.Enabled = false;
                btnStart.Text = "启动服务";
                return;
            }

            // Clearing the box keeps only the latest cycle's messages on screen.
            txtLog.Clear();

            // The task is not awaited, so the UI thread returns at once; the catch inside the
            // lambda is where a failed IP lookup or other unhandled error is reported.
            Task.Run(async () =>
            {
                try
                {
                    await UpdateDNSAsync();
                }
                catch (Exception ex)
                {
                    LogMessage($"发生错误: {ex.Message}");
                    Data.saveActionLog($"发生错误: {ex.Message}");
                }
            });
        }

        // 输出显示信息
        private void LogMessage(string message)
        {
            // Calls from the worker task are sent to the UI thread with Invoke, which waits for
            // it; both branches then move the caret to the end so the newest line stays in view.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    txtLog.AppendText($"{DateTime.Now:HH:mm:ss} - {message}\r\n");
                    txtLog.SelectionStart = txtLog.Text.Length;
                    txtLog.ScrollToCaret();
                }));
            }
            else
            {
                txtLog.AppendText($"{DateTime.Now:HH:mm:ss} - {message}\r\n");
                txtLog.SelectionStart = txtLog.Text.Length;
                txtLog.ScrollToCaret();
            }
        }




        // 显示主窗口
        private void Menu_ShowFormMain_Click(object sender, EventArgs e)
        {
            // Visible undoes the hide done in FormMain_FormClosing. TopMost is switched on and
            // then off to bring the window to the front without keeping it above other windows.
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
            TopMost = true;
            this.Focus();
            TopMost = false;
        }

        // 打开帮助文档
        private void Menu_Help_Click(object sender, EventArgs e)
        {
            Data.winOpen("http://ddns-help.example");
        }

        // 点击关于
        private void Menu_About_Click(object sender, EventArgs e)
        {
            // ShowDialog makes the About box modal over this form.
            AboutBox AboutBox_Form = new AboutBox();
            AboutBox_Form.ShowDialog();
        }

        // 点击程序退出
        private void 退出XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tray menu's exit uses the same confirmation as the exit button.
            btnExit_Click(sender, e);
        }





        // 点窗口关闭按钮隐藏程序
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the process, the timer and the tray icon alive; the tray
            // menu or a double-click brings the window back.
            this.Visible = false;
            e.Cancel = true;
        }


        // 双击托盘图标响应
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Menu_ShowFormMain_Click(sender, e);

        }

        //窗体开机启动设置
        private void checkBox_auto_start_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on every change of Checked, including the one the constructor makes.
            // Without write access to the Run key it shows an error and returns without changing
            // the registry.
            RegistryKey localMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
            RegistryKey runKey = null;
            try
            {
                runKey = localMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);    //开机启动项
            }
            catch (Exception) { }
            // 无权限写入开机启动项时提示
            if (runKey == null)
            {
                localMachine.Close();
                MessageBox.Show("开机启动项设置失败，请以管理员身份运行本程序！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string strExePath = Application.ExecutablePath;
            if (checkBox_auto_start.Checked == true)
            {
                // Other Run values whose data equals this executable's path are removed, and
                // "Cloudflare DDNS" is then set to the path, the value name the constructor
                // searches for. GetValueNames returns an array, so deleting values inside the loop
                // does not upset the loop.
                int AutoBootFlag = 0;
                //查询项名，删除无效的项，没有本程序项时创建
                foreach (string keyName in runKey.GetValueNames())
                {
                    // The comparison is exact, so data that quotes the path or adds arguments does
                    // not match and is kept.
                    if (runKey.GetValue(keyName).ToString() == strExePath && keyName != "Cloudflare DDNS")
                    {
                        runKey.DeleteValue(keyName);
                    }
                    //子项已存在，设置状态为1
                    if (keyName == "Cloudflare DDNS")
                        AutoBootFlag = 1;
                }

                //没有子项，新建一个
                if (AutoBootFlag == 0)
                    runKey.CreateSubKey("Cloudflare DDNS");
                //设置键值
                runKey.SetValue("Cloudflare DDNS", strExePath);
            }
            else//删除开机启动项
            {
                //判断是否有重复值，有就删除，没有就跳过
                foreach (string keyName in runKey.GetValueNames())
                {
                    // Unchecking removes both the named value and any other value pointing at this
                    // executable.
                    if (runKey.GetValue(keyName).ToString() == strExePath && keyName != "Cloudflare DDNS")
                    {
                        runKey.DeleteValue(keyName);
                    }
                    if (keyName == "Cloudflare DDNS")
                    {
                        //删除子项
                        runKey.DeleteValue("Cloudflare DDNS");
                    }
                }
            }
            runKey.Close();
            localMachine.Close();
        }

        // 本程序启动目录
        static string exePath = Application.StartupPath;



        //鼠标悬停改变字体色
        private void lblHelp_MouseHover(object sender, EventArgs e)
        {
            // The label turns red while the mouse is over it and goes back to the designer's blue
            // when the mouse leaves.
            lblHelp.ForeColor = Color.Red;
        }
        //鼠标离开改变字体色
        private void lblHelp_MouseLeave(object sender, EventArgs e)
        {
            lblHelp.ForeColor = Color.Blue;
        }
        //打开使用说明文档
        private void lblHelp_Click(object sender, EventArgs e)
        {
            // The help label and the tray Help item open the same page.
            Menu_Help_Click(sender, e);
        }

        // 保存配置参数
        private void btnSave_Click(object sender, EventArgs e)
        {
            // 获取界面参数
            API_TOKEN = txt_API_Token.Text.Trim();
            // Unlike UpdateDDNS, saving also reads GetIpUrl, so a new IP source reaches
            // GetPublicIPAsync once saved.
            ZONE_ID = txt_ZONE_ID.Text.Trim();
            RECORD_ID = txt_RECORD_ID.Text.Trim();
            RECORD_NAME = txt_RECORD_NAME.Text.Trim();
            GetIpUrl = cBoxGetIpUrl.Text.Trim();
            Update_Rate = Convert.ToInt32(nUD_Update_Rate.Value);

            // 参数为空判断
            if (string.IsNullOrEmpty(API_TOKEN) || string.IsNullOrEmpty(ZONE_ID) || string.IsNullOrEmpty(RECORD_ID) || string.IsNullOrEmpty(RECORD_NAME))
            {
                MessageBox.Show("参数禁止为空，请填写所有参数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 密钥中不允许特殊字符
            string tmpStr = API_TOKEN + ZONE_ID + RECORD_ID + RECORD_NAME;
            // The four fields are checked as one joined string, so any of : / \ % @ $ & * +
            // anywhere rejects the save; e.g. a token "ab+cd" fails.
            if (tmpStr.IndexOf(":") > -1 || tmpStr.IndexOf("/") > -1 || tmpStr.IndexOf("\\") > -1 || tmpStr.IndexOf("%") > -1 || tmpStr.IndexOf("@") > -1 || tmpStr.IndexOf("$") > -1 || tmpStr.IndexOf("&") > -1 || tmpStr.IndexOf("*") > -1 || tmpStr.IndexOf("+") > -1)
            {
                MessageBox.Show("操作失败：IP/域名 中不允许有“:\\/@$%&*+”等特殊字符，请填写！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!string.IsNullOrEmpty(GetIpUrl))
            {
                if (GetIpUrl.IndexOf("/") < 0 || GetIpUrl.IndexOf(":") < 0 || GetIpUrl.ToLower().IndexOf("http") < 0)
                {
                    MessageBox.Show("操作失败：“获取IP网址”填入的不是正确网址，请检查！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }


            // API_TOKEN加密存储
            Data.WriteIniKeys("Main", "API_TOKEN", Data.encodeInfo(API_TOKEN, "JalneVik"), Data.thisAppIniPath);
            Data.WriteIniKeys("Main", "ZONE_ID", Data.encodeInfo(ZONE_ID, "JalneVik"), Data.thisAppIniPath);
            Data.WriteIniKeys("Main", "RECORD_ID", Data.encodeInfo(RECORD_ID, "JalneVik"), Data.thisAppIniPath);
            Data.WriteIniKeys("Main", "RECORD_NAME", Data.encodeInfo(RECORD_NAME, "JalneVik"), Data.thisAppIniPath);
            Data.WriteIniKeys("Main", "GetIpUrl", Data.encodeInfo(GetIpUrl, "JalneVik"), Data.thisAppIniPath);
            // Update_Rate is stored as plain text; AutoStartFlag and the email settings are saved
            // by their own handlers, not here.
            Data.WriteIniKeys("Main", "Update_Rate", Update_Rate.ToString(), Data.thisAppIniPath);

            MessageBox.Show("参数保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // 打开本程序时自动启动DDNS服务
        private void chkAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            // The flag starts at "0" so that every rejection path saves "0". Setting Checked to
            // false inside this handler runs it again through the unchecked path, which also saves
            // "0" before the message box.
            AutoStartFlag = "0";

            if (chkAutoStart.Checked)
            {
                // 获取界面参数
                API_TOKEN = txt_API_Token.Text.Trim();
                // These assignments change the live fields as well, so checking the box can change
                // the IP source used by the next update without a save.
                ZONE_ID = txt_ZONE_ID.Text.Trim();
                RECORD_ID = txt_RECORD_ID.Text.Trim();
                RECORD_NAME = txt_RECORD_NAME.Text.Trim();
                GetIpUrl = cBoxGetIpUrl.Text.Trim();

                // 参数为空判断
                if (string.IsNullOrEmpty(API_TOKEN) || string.IsNullOrEmpty(ZONE_ID) || string.IsNullOrEmpty(RECORD_ID) || string.IsNullOrEmpty(RECORD_NAME))
                {
                    chkAutoStart.Checked = false;
                    Data.WriteIniKeys("Main", "AutoStartFlag", AutoStartFlag, Data.thisAppIniPath);
                    MessageBox.Show("参数为空，本项目禁止勾选！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!string.IsNullOrEmpty(GetIpUrl))
                {
                    if (GetIpUrl.IndexOf("/") < 0 || GetIpUrl.IndexOf(":") < 0 || GetIpUrl.ToLower().IndexOf("http") < 0)
                    {
                        chkAutoStart.Checked = false;
                        Data.WriteIniKeys("Main", "AutoStartFlag", AutoStartFlag, Data.thisAppIniPath);
                        MessageBox.Show("操作失败：“获取IP网址”填入的不是正确网址，请检查！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                AutoStartFlag = "1";

            }

            Data.WriteIniKeys("Main", "AutoStartFlag", AutoStartFlag, Data.thisAppIniPath);

        }


        // 开启Email提醒服务功能
        private void chkEmailAlert_CheckedChanged(object sender, EventArgs e)
        {

            // Email参数检查
            if (string.IsNullOrEmpty(Data.smtpServer) || string.IsNullOrEmpty(Data.emailAccount) || string.IsNullOrEmpty(Data.emailPassword) || string.IsNullOrEmpty(Data.recieveEmail))
            {
                // This branch sets the flag in memory only and does not write it to the INI file.
                Data.emailAlertFlag = 0;
                // 取消勾选时会再次触发本事件，此时不再提示
                if (!chkEmailAlert.Checked) return;
                // Unchecking here runs this handler again, and the guard above makes that call
                // return quietly.
                chkEmailAlert.Checked = false;
                MessageBox.Show("Email参数未设置，本项目禁止勾选！\r\n\r\n请先配置Email参数。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FormEmailSetup FormEmailSetup_Form = new FormEmailSetup(this);
                FormEmailSetup_Form.ShowDialog();
            }
            else
            {
                if (!chkEmailAlert.Checked)
                {
                    Data.emailAlertFlag = 0;
                }
                else
                {
                    Data.emailAlertFlag = 1;
                }

                // Only complete email settings get the flag saved, as "0" or "1".
                Data.WriteIniKeys("Email", "EmailAlertFlag", Data.emailAlertFlag.ToString(), Data.thisAppIniPath);
            }
        }

        // 主页面背后的设置按钮
        private void btnEmailSetup_Click(object sender, EventArgs e)
        {
            // FormEmailSetup is given a reference to this form and opened as a modal dialog.
            FormEmailSetup FormEmailSetup_Form = new FormEmailSetup(this);
            FormEmailSetup_Form.ShowDialog();
        }

        private void picGetIP_Click(object sender, EventArgs e)
        {
            // The entered address is passed to Data.winOpen as typed, without the URL check used
            // by btnSave_Click; an empty box does nothing.
            string urlStr = cBoxGetIpUrl.Text.Trim();
            if (!string.IsNullOrEmpty(urlStr))
            {
                Data.winOpen(urlStr);
            }
        }
    }
}
