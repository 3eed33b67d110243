/*
 * Sends one email from command-line arguments, taken in the order recipients, sender, subject,
 * body.
 */
using System;
using System.Net.Mail;

namespace MiriZa.Plugins.SendMail
{
	class Program
	{
		static int Main(string[] args)
		{
			try
			{
				EmailSender emailSender = new EmailSender();
				emailSender.recipients = args[0];
				emailSender.sender = args[1];
				emailSender.subject = args[2];
				emailSender.SendMessage(args[3]);
				Console.WriteLine("Sent");
				return 0;
			}
			catch (Exception e)
			{
				// Any failure, including fewer than four arguments, prints the exception and
				// returns exit code 1.
				Console.WriteLine(e.ToString());
				return 1;
			}
		}
	}
}
