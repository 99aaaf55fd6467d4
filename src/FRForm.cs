/*
 * Collects a base URL in a small fixed dialog and passes it to whatever subscribed to Print. The
 * form does nothing else with the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace PPHelper
{
    public class FRForm : Form
    {
        private IContainer components;
        private Label label1;
        private Button printBtn;
        private TextBox urlInput;

        /// <summary>
        /// Raised with this form as sender and the entered text as the URL. CmdForm's handler
        /// closes the form and prints.
        /// </summary>
        public event PrintHandler Print;

        public FRForm()
        {
            this.InitializeComponent();
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            // Any non-empty text passes, including spaces. Empty input shows a message and leaves
            // the button enabled for another try.
            if (urlInput.Text.Length > 0)
            {
                // Disabled first so repeated clicks cannot raise Print twice; nothing re-enables it.
                printBtn.Enabled = false;
                this.Print(this, urlInput.Text);
            }
            else
            {
                MessageBox.Show("URL、QUEUE、PRINTER不能空！");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FRForm));
            this.label1 = new Label();
            this.printBtn = new Button();
            this.urlInput = new TextBox();
            base.SuspendLayout();

            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(13, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(75, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "BASEURL：";
            this.label1.TextAlign = ContentAlignment.MiddleRight;

            // printBtn
            this.printBtn.Location = new Point(16, 53);
            this.printBtn.Name = "printBtn";
            this.printBtn.Size = new Size(256, 23);
            this.printBtn.TabIndex = 3;
            this.printBtn.Text = "打印";
            this.printBtn.UseVisualStyleBackColor = true;
            this.printBtn.Click += new EventHandler(this.printBtn_Click);

            // urlInput
            this.urlInput.Location = new Point(85, 13);
            this.urlInput.Name = "urlInput";
            this.urlInput.Size = new Size(187, 20);
            this.urlInput.TabIndex = 4;

            // FRForm
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(287, 91);
            base.Controls.Add(this.urlInput);
            base.Controls.Add(this.printBtn);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FRForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FR打印参数";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
