// Stand-in for the SMS gateway behind the SMS centre (frmSendmsg): there is no gateway here.
// Each message is appended, with its numbers, to the outbox file sms_outbox.txt beside CRM.exe.
using System;
using System.IO;
using System.Text;

namespace CRM.SMS
{
    public static class SmsGateway
    {
        /// <summary>
        /// The outbox file that stands for the gateway.
        /// </summary>
        public static string OutboxPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sms_outbox.txt"); }
        }

        /// <summary>
        /// Sends one message to the numbers; returns how many numbers it went to.
        /// </summary>
        public static int Send(string[] mobiles, string content)
        {
            File.AppendAllText(OutboxPath, string.Format("[{0:yyyy-MM-dd HH:mm:ss}] {1}: {2}{3}",
                DateTime.Now, string.Join(",", mobiles), content.Replace("\r", "").Replace("\n", " "), Environment.NewLine), Encoding.UTF8);
            return mobiles.Length;
        }
    }
}
