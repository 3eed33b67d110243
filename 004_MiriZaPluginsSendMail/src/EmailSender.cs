/*
 * Sends one plain-text, UTF-8 email over SMTP. The constructor reads host, port, ssl flag,
 * username and password from the application settings. The caller must then set recipients, sender
 * and subject before calling SendMessage, which builds the message and the SMTP client from these
 * fields.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace MiriZa.Plugins.SendMail
{
	public class EmailSender
	{
		public string host;
		public string port;
		public string username;
		public string password;
		public string sender;
		public string recipients;
		public string subject;
		public string ssl;
		
		public EmailSender()
		{
			this.host = GetSetting("host");
			this.port = GetSetting("port");
			this.ssl = GetSetting("ssl");
			this.username = GetSetting("username");
			this.password = GetSetting("password");
		}
		
		private string GetSetting(string key)
		{
			if (System.Configuration.ConfigurationSettings.AppSettings != null) {
				return System.Configuration.ConfigurationSettings.AppSettings.Get(key);
			}
			else {
				return "";
			}
		}
		
		public void SendMessage(string body)
		{
			using (MailMessage mail = new MailMessage())
			{
				mail.To.Add(this.recipients);
				mail.From = new MailAddress(this.sender);
				mail.Subject = this.subject;
				mail.Body = body;
				mail.BodyEncoding = Encoding.UTF8;
				mail.IsBodyHtml = false;
				using (SmtpClient client = new SmtpClient())
				{
					client.Host = this.host;
					// SSL is enabled only when the setting is exactly "1", so values such as
					// "true" leave it off.
					client.EnableSsl = (this.ssl == "1");
					// A non-numeric port setting throws FormatException here, before any
					// connection is made.
					client.Port = Convert.ToInt32(this.port);
					client.Credentials = new NetworkCredential(this.username, this.password);
					client.Send(mail);
				}
			}
		}
	}
}
