/*
 * On load, fills a list with the WARNING and ERROR lines from all .log files in mxlLog's folder,
 * newest first. This relies on mxlLog writing one line per entry with a bracketed level and naming
 * its files yyyy-MM-dd.log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class Warning : Form
    {
        private ListBox lb_Warning;
        private System.ComponentModel.IContainer components = null;
        public Warning()
        {
            InitializeComponent();
        }

        private void Warning_Load(object sender, EventArgs e)
        {
            try
            {
                lb_Warning.Items.Clear();
                string path = mxlLog.Instance.LogPath;
                // With no log folder yet, the list simply stays empty.
                if (!Directory.Exists(path))
                    return;
                // 最新的在前：文件按名称倒序，文件内按行倒序
                string[] files = Directory.GetFiles(path, "*.log");
                // Ordinal order of yyyy-MM-dd names is date order; the reverse then puts the
                // latest day first.
                Array.Sort(files, StringComparer.Ordinal);
                Array.Reverse(files);
                foreach (string file in files)
                {
                    List<string> lines = new List<string>();
                    // FileShare.ReadWrite lets the file open while the logger may still have it
                    // open for appending.
                    using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (StreamReader reader = new StreamReader(fs, Encoding.UTF8))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // This also matches when the bracketed text appears inside a message
                            // of another level.
                            if (line.Contains("[WARNING]") || line.Contains("[ERROR]"))
                                lines.Add(line);
                        }
                    }
                    // Lines are appended in time order, so reversing them puts each file's latest
                    // entry first.
                    lines.Reverse();
                    lb_Warning.Items.AddRange(lines.ToArray());
                }
            }
            catch (Exception a)
            {
                // Lines added before a failing file stay in the list.
                MessageBox.Show(a.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb_Warning = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lb_Warning
            // 
            this.lb_Warning.FormattingEnabled = true;
            this.lb_Warning.HorizontalScrollbar = true;
            this.lb_Warning.ItemHeight = 12;
            this.lb_Warning.Location = new System.Drawing.Point(12, 12);
            this.lb_Warning.Name = "lb_Warning";
            this.lb_Warning.Size = new System.Drawing.Size(760, 424);
            this.lb_Warning.TabIndex = 0;
            // 
            // Warning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 448);
            this.Controls.Add(this.lb_Warning);
            this.Name = "Warning";
            this.Text = "报警记录";
            this.Load += new System.EventHandler(this.Warning_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
