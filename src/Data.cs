/*
 * Static helpers shared across the program: substring and path cleanup, an append-only action log
 * next to the executable, SMTP e-mail alerts about IP changes, INI reads and writes through the
 * kernel32 profile API, simple validators, and reversible encryption of stored text. Mail settings
 * are public static fields that callers must fill before calling sendEmailAlert, which reads them
 * directly and reports every outcome through saveActionLog. encodeInfo and decodeInfo wrap the DES
 * helpers in a token-replacement layer, so text stored by one must be read back by the other with
 * the same password.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Net.Mail;
using System.Net;
using Microsoft.Win32;
using System;
using System.Linq;

namespace Cloudflare_DDNS
{
    public class Data
    {

        #region Properties
        public static string AppVersion = "";
        public static string thisAppIniPath = "";
        /// <summary>
        /// Set once, when the type is first used, to the folder of the running executable;
        /// saveActionLog builds its log path from it.
        /// </summary>
        public static string exePath = Application.StartupPath;
        /// <summary>
        /// These mail settings are shared mutable state read directly by sendEmailAlert at send
        /// time, so they must be assigned before the call; the port is kept as text and parsed only
        /// when a client is built.
        /// </summary>
        public static string smtpServer = "smtp.qq.com";
        public static string smtpPort = "587";
        public static string emailAccount = "";
        public static string emailPassword = "";
        public static string recieveEmail = "";
        public static int emailAlertFlag = 0;
        #endregion
        #region    读写INI文件
        /// <summary>
        /// Writes one key into a section of the INI file named by lpFileName; the return value is
        /// ignored by WriteIniKeys.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string lpApplicationName, string lpKeyName,
                string lpString, string lpFileName);

        /// <summary>
        /// Copies at most nSize characters, including the terminator, into lpReturnedString,
        /// falling back to lpDefault when the key is absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string lpAppName, string lpKeyName,
                 string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        #region    字符串处理
        /// <summary>
        /// js中的left
        /// </summary>
        /// <param name="param"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Left(string param, int length)
        {
            //left为固定写法，right也是一样
            string result = "";
            // Empty input returns empty; null passes this test and then fails on param.Length.
            // Example: Left("abcdef", 3) gives "abc", Left("ab", 5) is clamped to "ab". A negative
            // length is not clamped and lets Substring throw.
            if (param != "")
            {
                // Only the upper bound is clamped, because Substring throws when the requested
                // span runs past the end.
                if (length > param.Length)
                {
                    //当你的长度大于字符串长度会报错
                    length = param.Length;
                }
                //substring为面向对象中的内置方法，通过这个方法得到制定的部分
                result = param.Substring(0, length);
            }
            return result;
        }
        /// <summary>
        /// js中的right
        /// </summary>
        /// <param name="param"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string Right(string param, int length)
        {
            string result = "";   //创建返回用的字符串
            if (param != "")
            {
                // Example: Right("abcdef", 2) starts at 6 - 2 = 4 and returns "ef"; Right("ab", 5)
                // is clamped to the whole string.
                if (length > param.Length)
                {
                    //调整要显示的长度，如果超出则使用原字符串长度
                    length = param.Length;
                }
                //通过Substring方法，调用从第几位开始的右边的某几位
                result = param.Substring(param.Length - length, length);
            }
            return result;     // 返回调用的字符
        }
        /// <summary>
        /// 路径格式化
        /// </summary>
        /// <param name="tmpPath"></param>
        /// <returns></returns>
        public static string formatPath(string tmpPath)
        {
            if (tmpPath != "")
            {
                // Every doubled backslash becomes one, so exePath ending in a backslash plus the
                // "\action_log.txt" suffix still yields a single separator, e.g.
                // "C:\App\\action_log.txt" becomes "C:\App\action_log.txt".
                if (tmpPath.IndexOf(@"\\") > -1)
                {
                    tmpPath = tmpPath.Replace(@"\\", @"\");
                }
            }
            return tmpPath;
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="actionMsg"></param>
        public static void saveActionLog(string actionMsg)
        {
            // Any failure (locked file, no write access) is swallowed, so logging never interrupts
            // the caller, and a lost entry leaves no trace.
            try
            {
                // Append mode creates the file on first use and adds to it afterwards.
                StreamWriter sw = new StreamWriter(formatPath(string.Format(@"{0}\action_log.txt", exePath)), true);
                // Each entry is a blank line, then the local timestamp, then the message on its
                // own line.
                sw.WriteLine(Environment.NewLine + DateTime.Now.ToString() + Environment.NewLine + actionMsg);
                sw.Close();
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// IP发生变更发送邮件通知
        /// </summary>
        /// <param name="tmpDomain"></param>
        /// <param name="tmpIP"></param>
        /// <returns></returns>
        public static string sendEmailAlert(string tmpDomain, string tmpIP, string tmpAttchMsg, int testFlag)
        {
            // Every path returns a human-readable status string, which is also written to the
            // action log, so callers can show the text without catching exceptions.
            string tmpMsg = "";
            string prefix = "";
            // Only testFlag 1 adds the test prefix to the subject, body and status; any other
            // value sends a normal alert.
            if (testFlag == 1)
            {
                prefix = "【测试】";
            }

            // Rejects an account with no "@" or one still holding the config template's
            // placeholder text, before any network work.
            if (!emailAccount.Contains("@") || emailAccount.StartsWith("你的"))
            {
                tmpMsg = string.Format("发件邮箱{0}未正确配置，请填入你的真实QQ邮箱地址", emailAccount);
                saveActionLog(tmpMsg);
                return tmpMsg;
            }
            // A blank password or one still holding the template's placeholder is rejected the
            // same way; the returned text tells the user how to get an SMTP authorization code.
            if (string.IsNullOrWhiteSpace(emailPassword) || emailPassword.StartsWith("QQ邮箱生成的"))
            {
                tmpMsg = "授权码未配置：登录QQ邮箱 → 设置 → 账户 → 开启SMTP服务并生成授权码";
                saveActionLog(tmpMsg);
                return tmpMsg;
            }

            // Everything from building the message to sending sits in one try, so a non-numeric
            // smtpPort, an empty or malformed recieveEmail, or a rejected login all end in the
            // failure message with ex.Message appended.
            try
            {
                MailMessage msg = new MailMessage();
                msg.From = new MailAddress(emailAccount, "DomainIP");
                msg.To.Add(recieveEmail);
                msg.Subject = string.Format("{0}域名({1})绑定IP地址变更通知", prefix, tmpDomain);
                string attchMsg = "";
                // The extra detail is appended after a separator only when one is given; an empty
                // tmpAttchMsg leaves the body ending at the IP.
                if (tmpAttchMsg != "")
                {
                    attchMsg = string.Format("，更多信息：{0}", tmpAttchMsg);
                }
                msg.Body = string.Format("{0}域名({1})绑定的IP地址{2}变更为：{3}{4}", prefix, tmpDomain, DateTime.Now.ToString(), tmpIP, attchMsg);
                msg.IsBodyHtml = false;

                // This assignment changes the protocol for the whole process, not just this
                // client, and is made before the SMTP connection so the TLS handshake uses TLS
                // 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                SmtpClient mailClient = new SmtpClient(smtpServer, Convert.ToInt32(smtpPort));
                mailClient.Credentials = new NetworkCredential(emailAccount, emailPassword);
                // EnableSsl makes SmtpClient upgrade the plain connection with STARTTLS, which is
                // what the default port 587 expects.
                mailClient.EnableSsl = true;
                Console.WriteLine("正在发送邮件...");
                mailClient.Send(msg);
                tmpMsg = string.Format("✅ {0}邮件发送成功！域名({1})绑定的IP地址变更为：{2}", prefix, tmpDomain, tmpIP);
                saveActionLog(tmpMsg);
                System.Console.WriteLine(tmpMsg);
                // The message and client are disposed only after a successful send; the catch path
                // leaves them to the garbage collector.
                msg.Dispose();
                mailClient.Dispose();
            }
            catch (Exception ex)
            {
                tmpMsg = string.Format("❌ {0}邮件发送失败！域名({1})绑定的IP地址变更为：{2}，错误：{3}", prefix, tmpDomain, tmpIP, ex.Message);
                saveActionLog(tmpMsg);
                System.Console.WriteLine(tmpMsg);
            }
            return tmpMsg;
        }

        /// <summary>
        /// 打开指定网址
        /// </summary>
        /// <param name="tmpUrl"></param>
        public static void winOpen(string tmpUrl)
        {
            try
            {
                // The string is handed to the shell, which opens URLs in the default browser; a
                // failure shows an error dialog instead of throwing to the caller.
                System.Diagnostics.Process.Start(tmpUrl);
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"无法打开浏览器窗口(" + tmpUrl + @")，错误：" + ex.Message, @"错误提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// 字符串加密
        /// </summary>
        /// <param name="pToEncrypt">原始文本</param>
        /// <param name="sKey">加密Key</param>
        /// <returns></returns>
        public static string string_Encrypt(string pToEncrypt, string sKey)
        {
            // Null or empty plain text returns "" without touching the key, so a null sKey is only
            // a problem for non-empty input.
            if (pToEncrypt == "" || pToEncrypt == null)
            {
                return "";
            }

            // Normalizes the key to exactly 8 characters: shorter keys get a fixed suffix and then
            // every key is cut to its first 8 characters, e.g. "abc" becomes "abc" plus the
            // suffix's first five characters.
            if (sKey.Length < 8) { sKey += "xuE29xWp"; }
            if (sKey.Length > 8) { sKey = sKey.Substring(0, 8); }

            // DESCryptoServiceProvider defaults to CBC mode with PKCS7 padding, so the ciphertext
            // is the input rounded up to the next multiple of 8 bytes: 5 input bytes give 8 bytes,
            // 8 give 16.
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            //把字符串放到byte数组中
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
            //建立加密对象的密钥和偏移量       

            des.Key = Encoding.Default.GetBytes(sKey).Take(8).ToArray();
            // DES needs a 64-bit key; Take(8) keeps exactly 8 bytes even when a character encodes
            // to several bytes. Key and IV come from the same bytes, so string_Decrypt must derive
            // both the same way.
            des.IV = Encoding.Default.GetBytes(sKey).Take(8).ToArray();
            //Write  the  byte  array  into  the  crypto  stream 
            //(It  will  end  up  in  the  memory  stream） 
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock pads and writes the last block; without it the trailing partial
            // block would never reach the memory stream.
            cs.FlushFinalBlock();
            //Get  the  data  back  from  the  memory  stream,  and  into  a  string 
            StringBuilder ret = new StringBuilder();
            // Each byte becomes two uppercase hex digits, so the result holds only 0-9 and A-F and
            // is twice the ciphertext length, e.g. 16 hex characters for one block.
            foreach (byte b in ms.ToArray())
            {
                //Format  as  hex 
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }
        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="pToDecrypt">密文</param>
        /// <param name="sKey">加密Key</param>
        /// <returns></returns>
        public static string string_Decrypt(string pToDecrypt, string sKey)
        {
            // Empty or null cipher text returns "", mirroring string_Encrypt.
            if (pToDecrypt == "" || pToDecrypt == null)
            {
                return "";
            }

            //标记调整
            if (sKey.Length < 8) { sKey += "xuE29xWp"; }
            // Same key normalization as string_Encrypt; any difference here makes decryption fail
            // or produce other bytes.
            if (sKey.Length > 8) { sKey = sKey.Substring(0, 8); }
            // Bad hex digits, a wrong key that breaks the padding check, or a length that is not a
            // whole number of blocks all land in the catch and give "".
            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Two hex characters per byte; an odd-length string silently drops its last
                // character because of the integer division.
                byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
                for (int x = 0; x < pToDecrypt.Length / 2; x++)
                {
                    inputByteArray[x] = (byte)Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16);
                }
                des.Key = Encoding.Default.GetBytes(sKey).Take(8).ToArray();
                des.IV = Encoding.Default.GetBytes(sKey).Take(8).ToArray();
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                // Encoding.Default must match the encoding used when the text was encrypted, or
                // non-ASCII characters come back garbled.
                return System.Text.Encoding.Default.GetString(ms.ToArray());
            }
            catch
            {
                return "";
            }
        }
        #endregion
        /// <summary>
        /// INI文件写入
        /// </summary>
        /// <param name="section">节点名</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="filePath">路径</param>
        public static void WriteIniKeys(string section, string key, string value, string filePath)
        {
            // The result of the native call is discarded, so a failed write is not reported.
            WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 读ini文件
        /// </summary>
        /// <param name="section">节点名称</param>
        /// <param name="key">键</param>
        /// <param name="def"></param>
        /// <param name="filePath">路径</param>
        /// <returns></returns>
        public static string ReadIniKeys(string section, string key, string def, string filePath)
        {
            // Values longer than 1023 characters are cut to fit the buffer; a missing key yields
            // def.
            StringBuilder temp = new StringBuilder(1024);
            GetPrivateProfileString(section, key, def, temp, 1024, filePath);
            return temp.ToString();
        }
        #endregion

        # region 检验是否是数字
        public static bool IsNumeric(string value)
        {
            bool sReturn = false;
            // Appending "CS" makes both null and "" compare equal to "CS", so both return false
            // before Regex.IsMatch can see a null.
            if (value + "CS" != "CS")
            {
                // Accepts an optional sign and digits with an optional decimal point, or a leading
                // point: "12", "-3.5", "7." and ".5" match; "1e5", "1,000" and "." do not.
                sReturn = Regex.IsMatch(value, @"^[+-]?(\d+[.]?\d*|[.]\d+)$");
            }
            return sReturn;
        }

        /// <summary>
        /// 检验是否为有效IP
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool IsValidIP(string ip)
        {
            int IP_ValidFlag = 0;

            Regex ip_regex = new Regex(@"^((?:(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d))))$");

            if (ip_regex.IsMatch(ip))//首先判断整个正则表达式
            {
                string[] ip_Array = ip.Split('.');

                // After a regex match the split always yields four parts, and each parses below
                // 256, so these checks repeat what the pattern already guarantees.
                if (ip_Array.Length == 4)//然后判断.分割出来的数组是否包括4个单元,再次限制输入的字符串
                {
                    try
                    {
                        if (int.Parse(ip_Array[0]) < 256 && int.Parse(ip_Array[1]) < 256 & int.Parse(ip_Array[2]) < 256 & int.Parse(ip_Array[3]) < 256)
                        {
                            IP_ValidFlag = 1;
                        }
                    }
                    catch
                    {
                        IP_ValidFlag = 0;
                    }
                }
            }

            if (IP_ValidFlag == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 对listview显示进行处理
        /// </summary>
        /// <param name="tmpValue"></param>
        /// <returns></returns>
        public static string getLvwText(string tmpValue)
        {
            // Keeps only the text before the first NUL character, e.g. "abc\0def" becomes "abc";
            // strings without a NUL are returned unchanged.
            if (tmpValue.IndexOf("\0") > -1)
            {
                string[] arrTmp = tmpValue.Split('\0');
                tmpValue = arrTmp[0];
            }
            return tmpValue;
        }
        #endregion
        #region 密码安全---防止SQL注入及黑客攻击
        /// <summary>
        /// 将敏感字符串转化为字符串
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static string HtmToTxt(string info)
        {
            string tmpInfo = info;
            // Null or empty input is returned as is. Replacement order matters: "\r\n" is turned
            // into a token before the lone "\n", so a CRLF becomes one token, which TextToHtm
            // turns back into "\n" only.
            if (tmpInfo + "CS" != "CS")
            {
                tmpInfo = tmpInfo.Replace("=", "$01@");
                tmpInfo = tmpInfo.Replace("&", "$02@");
                tmpInfo = tmpInfo.Replace("%", "$03@");
                tmpInfo = tmpInfo.Replace("(", "$04@");
                tmpInfo = tmpInfo.Replace(")", "$05@");
                tmpInfo = tmpInfo.Replace(">", "$06@");
                tmpInfo = tmpInfo.Replace("<", "$07@");
                tmpInfo = tmpInfo.Replace("{", "$08@");
                tmpInfo = tmpInfo.Replace("}", "$09@");
                tmpInfo = tmpInfo.Replace(",", "$10@");
                tmpInfo = tmpInfo.Replace("+", "$11@");
                tmpInfo = tmpInfo.Replace("\"", "$12@");
                tmpInfo = tmpInfo.Replace("!", "$13@");
                tmpInfo = tmpInfo.Replace("'", "$14@");
                tmpInfo = tmpInfo.Replace(";", "$15@");
                tmpInfo = tmpInfo.Replace("/", "$16@");
                tmpInfo = tmpInfo.Replace("-", "$17@");
                tmpInfo = tmpInfo.Replace("#", "$18@");
                tmpInfo = tmpInfo.Replace(" ", "$26@");
                tmpInfo = tmpInfo.Replace("\r\n", "$25@");
                tmpInfo = tmpInfo.Replace("\n", "$25@");
                // The word replacements are case-sensitive, so "SELECT" or "Script" pass through
                // unchanged.
                tmpInfo = tmpInfo.Replace("script", "$27@");
                tmpInfo = tmpInfo.Replace("select", "$28@");
                tmpInfo = tmpInfo.Replace("update", "$29@");
                tmpInfo = tmpInfo.Replace("delete", "$30@");
                tmpInfo = tmpInfo.Replace("from", "$31@");
                tmpInfo = tmpInfo.Replace("where", "$32@");
                tmpInfo = tmpInfo.Replace("create", "$33@");
                tmpInfo = tmpInfo.Replace("alter", "$34@");
                tmpInfo = tmpInfo.Replace("drop", "$35@");
                tmpInfo = tmpInfo.Replace("truncate", "$36@");
                tmpInfo = tmpInfo.Replace("insert", "$37@");
                tmpInfo = tmpInfo.Replace("union", "$38@");
                tmpInfo = tmpInfo.Replace("exec", "$39@");
                tmpInfo = tmpInfo.Replace("?", "$40@");
                tmpInfo = tmpInfo.Replace("[", "$41@");
                tmpInfo = tmpInfo.Replace("]", "$42@");
            }
            return tmpInfo;
        }
        /// <summary>
        /// 将字符串转化为敏感字符串
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static string TextToHtm(string info)
        {
            string tmpInfo = info;
            // Null or empty input is returned unchanged; otherwise every token from HtmToTxt is
            // mapped back, then script and iframe tags are HTML-escaped, which HtmToTxt does not
            // reverse.
            if (tmpInfo + "CS" != "CS")
            {
                info = info.Replace("$01@", "=");
                info = info.Replace("$02@", "&");
                info = info.Replace("$03@", "%");
                info = info.Replace("$04@", "(");
                info = info.Replace("$05@", ")");
                info = info.Replace("$06@", ">");
                info = info.Replace("$07@", "<");
                info = info.Replace("$08@", "{");
                info = info.Replace("$09@", "}");
                info = info.Replace("$10@", ",");
                info = info.Replace("$11@", "+");
                info = info.Replace("$12@", "\"");
                info = info.Replace("$13@", "!");
                info = info.Replace("$14@", "'");
                info = info.Replace("$15@", ";");
                info = info.Replace("$16@", "/");
                info = info.Replace("$17@", "-");
                info = info.Replace("$18@", "#");
                info = info.Replace("$25@", "\n");
                info = info.Replace("$26@", " ");
                info = info.Replace("$27@", "script");
                info = info.Replace("$28@", "select");
                info = info.Replace("$29@", "update");
                info = info.Replace("$30@", "delete");
                info = info.Replace("$31@", "from");
                info = info.Replace("$32@", "where");
                info = info.Replace("$33@", "create");
                info = info.Replace("$34@", "alter");
                info = info.Replace("$35@", "drop");
                info = info.Replace("$36@", "truncate");
                info = info.Replace("$37@", "insert");
                info = info.Replace("$38@", "union");
                info = info.Replace("$39@", "exec");
                info = info.Replace("$40@", "?");
                info = info.Replace("$41@", "[");
                info = info.Replace("$42@", "]");
                // These escapes run after the tokens are restored, so a "<script" that HtmToTxt
                // had turned into tokens comes back escaped here.
                info = info.Replace("<script", "&lt;script");
                info = info.Replace("</script>", "&lt;/script&gt;");
                info = info.Replace("<iframe", "&lt;iframe");
                info = info.Replace("</iframe>", "&lt;/iframe&gt;");
                tmpInfo = info;
            }
            return tmpInfo;
        }
        /// <summary>
        /// 对文本内容进行解密
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static string decodeInfo(string info, string loginPW)
        {
            // The key is loginPW plus a fixed suffix, always at least 8 characters, so only its
            // first 8 characters count: passwords that share their first 8 characters decrypt the
            // same text.
            return Data.string_Decrypt(Data.TextToHtm(info), loginPW + "JalneVik");
        }
        /// <summary>
        /// 对文本内容进行加密
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static string encodeInfo(string info, string loginPW)
        {
            // string_Encrypt returns only uppercase hex digits, none of which HtmToTxt replaces,
            // so the stored value is the hex ciphertext unchanged and TextToHtm likewise leaves it
            // unchanged in decodeInfo.
            return Data.HtmToTxt(Data.string_Encrypt(info, loginPW + "JalneVik"));
        }

        #endregion
    }
}
