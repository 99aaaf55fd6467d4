/*
 * Shows a small fixed tool window with four buttons: list printers, list print jobs, cancel all
 * jobs, and print through FastReport. Each list button walks the dictionaries returned by
 * Functions, counts them and shows them in one message box under a count header. The FastReport
 * button opens FRForm modally and subscribes to its Print event, whose handler closes that dialog
 * and then calls Functions.FRPrint with the entered URL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace PPHelper
{
    public class CmdForm : Form
    {
        private IContainer components;
        private Button cmdPL;
        private Button cmdPJS;
        private Button FRPrintBtn;
        private Button cmdPJR;

        public CmdForm()
        {
            this.InitializeComponent();
        }

        private void cmdPL_Click(object sender, EventArgs e)
        {
            List<string> list = new List<string>();
            int count = 0;
            foreach (Dictionary<string, string> printer in Functions.GetPrinters())
            {
                list.Add(printer["Name"]);
                count++;
            }
            // The header is inserted at index 0 after counting, so it comes first. With two
            // printers the box shows "总共2个打印机：", a blank line from the embedded newline, then the
            // two names.
            list.Insert(0, "总共" + count.ToString() + "个打印机：\n");
            MessageBox.Show(string.Join("\n", list.ToArray()));
        }

        private void cmdPJS_Click(object sender, EventArgs e)
        {
            List<string> list = new List<string>();
            int count = 0;
            foreach (Dictionary<string, string> job in Functions.GetAllJobs())
            {
                list.Add(job["Document"]);
                count++;
            }
            list.Insert(0, "总共" + count.ToString() + "个任务：\n");
            MessageBox.Show(string.Join("\n", list.ToArray()));
        }

        private void cmdPJR_Click(object sender, EventArgs e)
        {
            // CancelAllJobs returns how many jobs it cancelled, and that number is shown as is.
            int count = Functions.CancelAllJobs();
            MessageBox.Show("总共取消" + count.ToString() + "个任务！");
        }

        // FastReport打印按钮
        private void FRPrintBtn_Click(object sender, EventArgs e)
        {
            var form = new FRForm();
            form.Print += print;
            form.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            form.Dispose();
        }

        /// <summary>
        /// FR打印响应函数
        /// </summary>
        private void print(object sender, string url)
        {
            (sender as Form).Close();
            Functions.FRPrint(url);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CmdForm));
            this.cmdPL = new Button();
            this.cmdPJS = new Button();
            this.FRPrintBtn = new Button();
            this.cmdPJR = new Button();
            base.SuspendLayout();
            this.cmdPL.Location = new Point(12, 12);
            this.cmdPL.Name = "cmdPL";
            this.cmdPL.Size = new Size(260, 23);
            this.cmdPL.TabIndex = 0;
            this.cmdPL.Text = "打印机列表";
            this.cmdPL.UseVisualStyleBackColor = true;
            this.cmdPL.Click += new EventHandler(this.cmdPL_Click);
            this.cmdPJS.Location = new Point(12, 41);
            this.cmdPJS.Name = "cmdPJS";
            this.cmdPJS.Size = new Size(260, 23);
            this.cmdPJS.TabIndex = 1;
            this.cmdPJS.Text = "打印机任务";
            this.cmdPJS.UseVisualStyleBackColor = true;
            this.cmdPJS.Click += new EventHandler(this.cmdPJS_Click);
            this.FRPrintBtn.Location = new Point(12, 99);
            this.FRPrintBtn.Name = "FRPrintBtn";
            this.FRPrintBtn.Size = new Size(260, 23);
            this.FRPrintBtn.TabIndex = 5;
            this.FRPrintBtn.Text = "FastReport打印";
            this.FRPrintBtn.UseVisualStyleBackColor = true;
            this.FRPrintBtn.Click += new EventHandler(this.FRPrintBtn_Click);
            this.cmdPJR.Location = new Point(12, 70);
            this.cmdPJR.Name = "cmdPJR";
            this.cmdPJR.Size = new Size(260, 23);
            this.cmdPJR.TabIndex = 2;
            this.cmdPJR.Text = "取消所有任务";
            this.cmdPJR.UseVisualStyleBackColor = true;
            this.cmdPJR.Click += new EventHandler(this.cmdPJR_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(284, 299);
            base.Controls.Add(this.FRPrintBtn);
            base.Controls.Add(this.cmdPJR);
            base.Controls.Add(this.cmdPJS);
            base.Controls.Add(this.cmdPL);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Command";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Commands";
            base.ResumeLayout(false);
        }
    }
}
