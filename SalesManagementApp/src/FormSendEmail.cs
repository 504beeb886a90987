/*
 * Shows an email prefilled from properties that the caller sets, lets the user edit the recipient,
 * subject and body, and sends the message through the given SMTP server with the file at
 * AttachmentFilePath attached. The load handler copies the properties into the text boxes, so they
 * must be set before the form is shown, and later changes to them never reach the screen. Send
 * reads the recipient, subject and body back from the boxes, but takes the attachment from the
 * property. The attachment box is read-only. A successful send closes the form, and any failure
 * leaves it open with the error shown.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace SalesManagement.App
{
    public partial class FormSendEmail : Form
    {
        public string SmtpServer { get; set; } = "";
        public int Port { get; set; }
        public string FromEmail { get; set; } = "";
        /// <summary>
        /// The decrypted SMTP password; when empty, the mail is sent without credentials.
        /// </summary>
        public string Password { get; set; } = "";
        public string EmailTo { get; set; } = "";
        public string EmailSubject { get; set; } = "";
        public string EmailBody { get; set; } = "";
        public string AttachmentFilePath { get; set; } = "";

        public FormSendEmail()
        {
            InitializeComponent();
        }

        private void FormSendEmail_Load(object sender, EventArgs e)
        {
            this.textBoxTo.Text = EmailTo;
            this.textBoxSubject.Text = EmailSubject;
            this.textBoxBody.Text = EmailBody;
            this.textBoxAttachment.Text = AttachmentFilePath;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Only a blank recipient is caught here. A malformed address, or an attachment file
            // that does not exist, throws inside the try below and is reported there.
            if (string.IsNullOrWhiteSpace(this.textBoxTo.Text))
            {
                MessageBox.Show("Please enter the email address to send to.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxTo.Select();
                return;
            }

            try
            {
                // The attachment is disposed by itself, so its file is closed after the send: under
                // Mono, disposing the MailMessage does not dispose its attachments.
                using (var message = new MailMessage(FromEmail, this.textBoxTo.Text.Trim(), this.textBoxSubject.Text, this.textBoxBody.Text))
                using (var client = new SmtpClient(SmtpServer, Port))
                using (var attachment = new Attachment(AttachmentFilePath))
                {
                    if (!string.IsNullOrEmpty(Password))
                        client.Credentials = new NetworkCredential(FromEmail, Password);
                    message.Attachments.Add(attachment);
                    client.Send(message);
                }
                // This runs only after the using block has disposed the attachment, so the file is
                // already closed when the success box appears. The trimmed recipient is the same
                // one the message was addressed to.
                MessageBox.Show("Email sent to " + this.textBoxTo.Text.Trim() + ".", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                // The form stays open, so the user can correct the recipient or the settings and
                // press Send again.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
