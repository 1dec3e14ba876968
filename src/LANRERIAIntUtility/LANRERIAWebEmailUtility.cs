using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using SyreZa;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Mail and SMS the services send (alerts of a save, approval requests, OTPs). Mail goes through
    /// the server that the company-division communication-server settings name (ServerMail: host,
    /// port, SSL, time-out, sender and password), with System.Net.Mail.SmtpClient; SMS through the
    /// SMS server URL of the same settings.
    /// </summary>
    public static class LANRERIAWebEmailUtility
    {
        /// <summary>
        /// Sends one message: by mail to every recipient with an e-mail ID, by SMS to every one with
        /// a mobile number. The detail is the caller's EmailSMSMessageDetails (MessageSubject,
        /// MessageBody, MessageRecipients with EmailID / MobileNo, AttachmentFilePaths).
        /// </summary>
        internal static bool SendEmailSMS(APIExtendedData apiData, dynamic EmailSMSDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            if (EmailSMSDetail == null)
            {
                strErrorInfo = "No message to send";
                return false;
            }

            List<string> lstEmail = new List<string>();
            List<string> lstMobile = new List<string>();
            if (EmailSMSDetail.MessageRecipients != null)
            {
                foreach (dynamic recipient in EmailSMSDetail.MessageRecipients)
                {
                    string email = LANRERIAConvert.ToString(GetMember(recipient, "EmailID"));
                    string mobile = LANRERIAConvert.ToString(GetMember(recipient, "MobileNo"));
                    if (!string.IsNullOrWhiteSpace(email)) lstEmail.Add(email.Trim());
                    if (!string.IsNullOrWhiteSpace(mobile)) lstMobile.Add(mobile.Trim());
                }
            }

            List<string> lstAttachment = new List<string>();
            object attachments = GetMember(EmailSMSDetail, "AttachmentFilePaths");
            if (attachments is IEnumerable<string>)
                lstAttachment.AddRange((IEnumerable<string>)attachments);

            string subject = LANRERIAConvert.ToString(GetMember(EmailSMSDetail, "MessageSubject"));
            string body = LANRERIAConvert.ToString(GetMember(EmailSMSDetail, "MessageBody"));

            bool bSent = true;
            if (lstEmail.Count > 0)
                bSent = SendEmail(apiData, lstEmail, subject, body, lstAttachment, out strErrorInfo);
            if (bSent && lstMobile.Count > 0)
            {
                foreach (string mobile in lstMobile)
                {
                    if (!SendSMS(apiData, mobile, body, out strErrorInfo))
                    {
                        bSent = false;
                        break;
                    }
                }
            }
            return bSent;
        }

        /// <summary>
        /// Sends a mail through the communication server of the company-division setup.
        /// </summary>
        internal static bool SendEmail(APIExtendedData apiData, List<string> lstTo, string subject, string body, List<string> lstAttachment, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServerMail server = GetServerMail(apiData, out strErrorInfo);
            if (server == null) return false;
            if (string.IsNullOrWhiteSpace(server.MailHost))
            {
                strErrorInfo = "Mail server is not configured";
                return false;
            }

            try
            {
                using (MailMessage message = new MailMessage())
                {
                    message.From = new MailAddress(string.IsNullOrWhiteSpace(server.SenderID) ? "noreply@localhost" : server.SenderID);
                    foreach (string to in lstTo)
                        message.To.Add(to);
                    message.Subject = subject ?? string.Empty;
                    message.Body = body ?? string.Empty;
                    message.IsBodyHtml = (body ?? string.Empty).TrimStart().StartsWith("<");
                    if (lstAttachment != null)
                    {
                        foreach (string path in lstAttachment)
                        {
                            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
                                message.Attachments.Add(new Attachment(path));
                        }
                    }

                    using (SmtpClient client = new SmtpClient(server.MailHost))
                    {
                        int port = LANRERIAConvert.ToInt32(server.MailPort);
                        if (port > 0) client.Port = port;
                        client.EnableSsl = LANRERIAConvert.ToString(server.MailSSLRequired).Equals("true", StringComparison.OrdinalIgnoreCase) || LANRERIAConvert.ToString(server.MailSSLRequired) == "1";
                        int timeOut = LANRERIAConvert.ToInt32(server.MailTimeOut);
                        if (timeOut > 0) client.Timeout = timeOut * 1000;
                        if (!string.IsNullOrWhiteSpace(server.MailPassword))
                            client.Credentials = new NetworkCredential(server.SenderID, server.MailPassword);
                        client.Send(message);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrorInfo = "Mail not sent: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Sends an SMS through the SMS server URL of the communication-server settings. The URL may
        /// hold {0} for the mobile number, {1} for the text and {2} for the sender; otherwise the three
        /// are added as query parameters mobile, message and sender.
        /// </summary>
        internal static bool SendSMS(APIExtendedData apiData, string mobileNo, string text, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServerMail server = GetServerMail(apiData, out strErrorInfo);
            if (server == null) return false;
            if (string.IsNullOrWhiteSpace(server.SMSUrl))
            {
                strErrorInfo = "SMS server is not configured";
                return false;
            }

            string url = server.SMSUrl;
            string mobile = Uri.EscapeDataString(mobileNo ?? string.Empty);
            string message = Uri.EscapeDataString(text ?? string.Empty);
            string sender = Uri.EscapeDataString(server.SenderID ?? string.Empty);
            if (url.Contains("{0}"))
                url = string.Format(url, mobile, message, sender);
            else
                url += (url.Contains("?") ? "&" : "?") + "mobile=" + mobile + "&message=" + message + "&sender=" + sender;

            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.DownloadString(url);
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrorInfo = "SMS not sent: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Makes a six-digit one-time password, sends it by SMS to the mobile number and by mail to the
        /// e-mail ID (whichever are given) and returns it; the caller keeps it for the check.
        /// </summary>
        internal static string SendOTP(string MobileNo, APIExtendedData apiData, string EmailID, string UserName, FCAOTPType OTPType, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            byte[] bytes = new byte[4];
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            string otp = ((BitConverter.ToUInt32(bytes, 0) % 900000) + 100000).ToString();

            string purpose;
            switch (OTPType)
            {
                case FCAOTPType.ChangePasswordOTP:
                    purpose = "to change your password";
                    break;
                case FCAOTPType.InfluencerResgistration:
                    purpose = "to complete your registration";
                    break;
                default:
                    purpose = "to sign in";
                    break;
            }
            string text = "Dear " + (string.IsNullOrWhiteSpace(UserName) ? "User" : UserName) + ", " + otp + " is your OTP " + purpose + ".";

            if (!string.IsNullOrWhiteSpace(MobileNo))
            {
                if (!SendSMS(apiData, MobileNo, text, out strErrorInfo)) return otp;
            }
            if (!string.IsNullOrWhiteSpace(EmailID))
            {
                SendEmail(apiData, new List<string>() { EmailID }, "OTP", text, null, out strErrorInfo);
            }
            if (string.IsNullOrWhiteSpace(MobileNo) && string.IsNullOrWhiteSpace(EmailID))
                strErrorInfo = "No mobile number or e-mail ID to send the OTP to";
            return otp;
        }

        /// <summary>
        /// Sends a push message to a mobile device token through the push service that the
        /// appSetting "MobilePushURL" names (a JSON POST of token and message).
        /// </summary>
        internal static bool SendMobilePushMessage(string MobileToken, string Message)
        {
            string url = ConfigurationManager.AppSettings["MobilePushURL"];
            if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(MobileToken)) return false;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.UploadString(url, "POST", Newtonsoft.Json.JsonConvert.SerializeObject(new { to = MobileToken, message = Message }));
                }
                return true;
            }
            catch (Exception ex)
            {
                LANRERIAMessageLogger.LogMessageException("SendMobilePushMessage", ex);
                return false;
            }
        }

        private static LANRERIAServerMail GetServerMail(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            if (apiData == null)
            {
                // Before login (an OTP for a password reset) there is no company: the servers are the ones
                // configured in the company database, a mail (SMTP) row and an SMS row.
                DataSet dsServer = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMiscQuery, LANRERIAWebServerConfiguration.GetCompanyDBName(),
                    new object[] { " Select ServerName_URL, PortNo, SSLRequired, TimeOut, ServerType From ConCommServerConfig " }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;
                LANRERIAServerMail serverMail = new LANRERIAServerMail();
                if (LANRERIAValidateData.IsNotValidDataSet(dsServer)) return serverMail;
                foreach (DataRow dr in dsServer.Tables[0].Rows)
                {
                    if (LANRERIAConvert.ToInt32(dr["ServerType"]) == (int)ServerType.SMS)
                    {
                        serverMail.SMSUrl = LANRERIAConvert.ToString(dr["ServerName_URL"]);
                        continue;
                    }
                    serverMail.MailHost = LANRERIAConvert.ToString(dr["ServerName_URL"]);
                    serverMail.MailPort = LANRERIAConvert.ToInt32(dr["PortNo"]);
                    serverMail.MailSSLRequired = LANRERIAConvert.ToInt32(dr["SSLRequired"]) == 1;
                    serverMail.MailTimeOut = LANRERIAConvert.ToInt32(dr["TimeOut"]);
                }
                return serverMail;
            }
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (setup == null)
            {
                if (string.IsNullOrWhiteSpace(strErrorInfo)) strErrorInfo = "Company division setup not found";
                return null;
            }
            return setup.ServerMail ?? new LANRERIAServerMail();
        }

        private static object GetMember(object obj, string name)
        {
            if (obj == null) return null;
            System.Reflection.FieldInfo field = obj.GetType().GetField(name);
            if (field != null) return field.GetValue(obj);
            System.Reflection.PropertyInfo prop = obj.GetType().GetProperty(name);
            return prop != null ? prop.GetValue(obj, null) : null;
        }

        /// <summary>
        /// The mails and SMS of a document: its message templates (the one asked for, else the ones the
        /// document sends on its own), each to the fixed contacts the template names. An e-mail template
        /// goes to the contacts' e-mail IDs, an SMS template to their mobile numbers, an e-mail/SMS one to both.
        /// </summary>
        internal static List<EmailSMSMessageDetails> CreateEmailSMSListForDocument(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid VID,
            LANRERIAEmailSMSFireFrom FireFrom, Guid TemplateID, LANRERIAFileTypes FileType, Guid ReportID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            List<EmailSMSMessageDetails> lstMessages = new List<EmailSMSMessageDetails>();
            string filter = " And ObjectID = " + VType.GetHashCode() + (TemplateID != Guid.Empty ? " And ID = '" + TemplateID + "'" : " And IsAuto = 1");
            DataSet dsTemplate = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMessageTemplate, apiData.db_name, new object[] { filter }, false, out strErrorInfo);
            if (LANRERIAValidateData.IsNotValidDataSet(dsTemplate)) return lstMessages;

            foreach (DataRow drTemplate in dsTemplate.Tables[0].Rows)
            {
                // Type 0 is e-mail, 1 SMS, any other both.
                int type = LANRERIAConvert.ToInt32(drTemplate["Type"]);
                EmailSMSMessageDetails message = new EmailSMSMessageDetails();
                message.EmailSMS = type == 1 ? LANRERIAWebMessageType.SMS : LANRERIAWebMessageType.Email;
                message.MessageSubject = LANRERIAConvert.ToString(drTemplate["Subject"]);
                message.MessageBody = LANRERIAConvert.ToString(drTemplate["Message"]);
                message.SMSBody = type == 0 ? string.Empty : message.MessageBody;
                if (message.AttachmentFilePaths == null) message.AttachmentFilePaths = new List<string>();
                if (message.MessageRecipients == null) message.MessageRecipients = new List<EmailSMSRecipientDetails>();

                foreach (string contactID in LANRERIAConvert.ToString(drTemplate["SendToFixIDs"]).Split(','))
                {
                    string id = contactID.Trim().Trim('\'');
                    if (!LANRERIAValidateData.IsValidGUID(id)) continue;
                    string msg;
                    DataSet dsContact = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectConEmailIDs, LANRERIAWebServerConfiguration.GetCompanyDBName(),
                        new object[] { " and id = '" + LANRERIAConvert.ToGuid(id) + "'" }, false, out msg);
                    if (LANRERIAValidateData.IsNotValidDataSet(dsContact)) continue;
                    DataRow drContact = dsContact.Tables[0].Rows[0];
                    EmailSMSRecipientDetails recipient = new EmailSMSRecipientDetails();
                    recipient.EmailID = type == 1 ? string.Empty : LANRERIAConvert.ToString(drContact["EmailID"]);
                    recipient.MobileNo = type == 0 ? string.Empty : LANRERIAConvert.ToString(drContact["MobileNo"]);
                    message.MessageRecipients.Add(recipient);
                }
                if (message.MessageRecipients.Count > 0) lstMessages.Add(message);
            }
            return lstMessages;
        }

        /// <summary>
        /// Sends the mails and SMS of a document (CreateEmailSMSListForDocument). By default they go out on a
        /// pool thread, so the save that fires them does not wait; with InBackground false they are sent
        /// before the call returns and a failure comes back in strErrorInfo.
        /// </summary>
        internal static bool SendEmailSMSForVoucher(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid VID, LANRERIAEmailSMSFireFrom FireFrom,
            LANRERIAFileTypes FileType, out string strErrorInfo, bool InBackground = true)
        {
            List<EmailSMSMessageDetails> lstMessages = CreateEmailSMSListForDocument(apiData, VType, VID, FireFrom, Guid.Empty, FileType, Guid.Empty, out strErrorInfo);
            if (lstMessages.Count == 0) return true;
            if (InBackground)
            {
                ThreadPool.QueueUserWorkItem(delegate
                {
                    string err;
                    foreach (EmailSMSMessageDetails message in lstMessages) SendEmailSMS(apiData, message, out err);
                });
                return true;
            }
            foreach (EmailSMSMessageDetails message in lstMessages)
            {
                if (!SendEmailSMS(apiData, message, out strErrorInfo)) return false;
            }
            return true;
        }
    }
}
