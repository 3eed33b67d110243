using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

using MiriZa.Interface;

namespace MiriZa.Plugins.SendMail
{
    /// <summary>
    /// The builder's action for the SendMail program, which lies beside this plugin in the Plugins
    /// folder: recipients, sender, subject and body, handed over in that order.
    /// </summary>
    public class SendMailAction : UserControl, IActionPanel
    {
        private readonly TextBox txtRecipients = new TextBox();
        private readonly TextBox txtSender = new TextBox();
        private readonly TextBox txtSubject = new TextBox();
        private readonly TextBox txtBody = new TextBox();

        public SendMailAction()
        {
            txtBody.Multiline = true;
            txtBody.ScrollBars = ScrollBars.Vertical;
            AddField("Recipients", txtRecipients, 10, 20);
            AddField("Sender", txtSender, 40, 20);
            AddField("Subject", txtSubject, 70, 20);
            AddField("Body", txtBody, 100, 100);
            // 420 = box left 90 + width 320 + 10; 210 = body top 100 + height 100 + 10.
            Size = new Size(420, 210);
        }

        private void AddField(string caption, TextBox textBox, int top, int height)
        {
            Label label = new Label();
            label.Text = caption;
            // The label is 3 pixels below the box's top to line up with its text.
            label.SetBounds(10, top + 3, 80, 20);
            // The caption becomes the box's name, by which the tests find the Subject box.
            textBox.Name = caption;
            textBox.SetBounds(90, top, 320, height);
            Controls.Add(label);
            Controls.Add(textBox);
        }

        public string ActionName
        {
            get { return "Send Mail"; }
        }

        public string Description
        {
            // With no recipients and subject Nightly this gives: Send "Nightly" to
            get { return string.Format("Send \"{0}\" to {1}", txtSubject.Text, txtRecipients.Text); }
        }

        public string CommandLine
        {
            get
            {
                // The program is looked for beside this plugin's own DLL, so both must be in the
                // same folder.
                string program = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "MiriZa.Plugins.SendMail.exe");
                // Values go into quotes as they are; subject Nightly with the other fields empty
                // ends in "" "" "Nightly" "".
                return string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\" \"{4}\"", program, txtRecipients.Text, txtSender.Text, txtSubject.Text, txtBody.Text);
            }
        }

        public string Category
        {
            get { return "Mail"; }
        }

        public string ImageKey
        {
            get { return "SendMail"; }
        }

        /// <summary>
        /// A blank placeholder image.
        /// </summary>
        public Image Image
        {
            // A new bitmap on each call, owned by the caller.
            get { return new Bitmap(16, 16); }
        }

        public string Serialize()
        {
            return new XElement("mail",
                new XElement("recipients", txtRecipients.Text),
                new XElement("sender", txtSender.Text),
                new XElement("subject", txtSubject.Text),
                new XElement("body", txtBody.Text)).ToString();
        }

        public void Deserialize(string data)
        {
            // Throws on text that is not XML.
            XElement mail = XElement.Parse(data);
            // A missing element casts to null, which leaves that box empty.
            txtRecipients.Text = (string)mail.Element("recipients");
            txtSender.Text = (string)mail.Element("sender");
            txtSubject.Text = (string)mail.Element("subject");
            txtBody.Text = (string)mail.Element("body");
        }
    }
}
