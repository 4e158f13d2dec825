// STAND-IN: replaces the commercial Chilkat mail library (MailMan, Email, Task), which is not
// served. Only the members that EltaRia.Conexion.EMail calls; the SMTP work is handed to
// System.Net.Mail. StatusInt: 1 loaded, 3 running, 7 completed.
using System;
using System.Net;
using System.Net.Mail;

namespace Chilkat
{
    /// <summary>
    /// Each setter and Add method here builds System.Net.Mail addresses and attachments. A
    /// malformed address or a missing file therefore throws, whereas Chilkat reports failures
    /// through return values and LastErrorText rather than exceptions.
    /// </summary>
    public class Email
    {
        internal MailMessage xMSG = new MailMessage();

        public string From
        {
            get { return xMSG.From == null ? "" : xMSG.From.Address; }
            set { xMSG.From = new MailAddress(value); }
        }

        public string Subject
        {
            get { return xMSG.Subject; }
            set { xMSG.Subject = value; }
        }

        public string Body
        {
            get { return xMSG.Body; }
            set { xMSG.Body = value; }
        }

        public void AddTo(string sNombre, string sDireccion)
        {
            xMSG.To.Add(new MailAddress(sDireccion, sNombre));
        }

        public void AddCC(string sNombre, string sDireccion)
        {
            xMSG.CC.Add(new MailAddress(sDireccion, sNombre));
        }

        public void AddBcc(string sNombre, string sDireccion)
        {
            xMSG.Bcc.Add(new MailAddress(sDireccion, sNombre));
        }

        public bool AddFileAttachment(string sFichero)
        {
            xMSG.Attachments.Add(new Attachment(sFichero));
            return true;
        }
    }

    public class MailMan
    {
        public string SmtpHost = "";
        public int SmtpPort = 25;
        public string SmtpUsername = "";
        public string SmtpPassword = "";
        public bool StartTLS = false;
        public bool LastMethodSuccess = false;
        public string LastErrorText = "";

        public bool SendEmail(Email xMail)
        {
            try
            {
                SmtpClient xSmtp = new SmtpClient(SmtpHost, SmtpPort);
                xSmtp.EnableSsl = StartTLS;
                if (SmtpUsername != "")
                {
                    xSmtp.Credentials = new NetworkCredential(SmtpUsername, SmtpPassword);
                }
                xSmtp.Send(xMail.xMSG);
                xSmtp.Dispose();
                LastErrorText = "";
                LastMethodSuccess = true;
            }
            catch (Exception ex)
            {
                LastErrorText = ex.Message;
                LastMethodSuccess = false;
            }
            return LastMethodSuccess;
        }

        public Task SendEmailAsync(Email xMail)
        {
            LastMethodSuccess = SmtpHost != "";
            LastErrorText = LastMethodSuccess ? "" : "No SMTP host";
            return new Task(this, xMail);
        }
    }

    public class Task
    {
        private MailMan xSmtp;
        private Email xMail;
        private System.Threading.Tasks.Task<bool> xRun = null;
        public string LastErrorText = "";
        public string ResultErrorText = "";

        internal Task(MailMan xSmtp, Email xMail)
        {
            this.xSmtp = xSmtp;
            this.xMail = xMail;
        }

        public bool Run()
        {
            if (xRun != null)
            {
                LastErrorText = "Task already started";
                return false;
            }
            xRun = System.Threading.Tasks.Task.Run(() =>
            {
                bool bOK = xSmtp.SendEmail(xMail);
                ResultErrorText = xSmtp.LastErrorText;
                return bOK;
            });
            return true;
        }

        public bool Finished
        {
            get { return xRun != null && xRun.IsCompleted; }
        }

        public int StatusInt
        {
            get { return xRun == null ? 1 : (xRun.IsCompleted ? 7 : 3); }
        }

        public string Status
        {
            get { return xRun == null ? "loaded" : (xRun.IsCompleted ? "completed" : "running"); }
        }

        public void SleepMs(int iMs)
        {
            System.Threading.Thread.Sleep(iMs);
        }

        public bool GetResultBool()
        {
            return xRun != null && xRun.Result;
        }
    }
}
