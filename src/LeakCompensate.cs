/*
 * A blank form captioned for advanced function settings: its designer code only sets font scaling,
 * a 400×300 client size and the caption, and adds no controls or handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WELNOVIA
{
    public class LeakCompensate : Form
    {
        private System.ComponentModel.IContainer components = null;
        public LeakCompensate()
        {
            InitializeComponent();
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
            this.SuspendLayout();
            // 
            // LeakCompensate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Name = "LeakCompensate";
            this.Text = "高级功能设置";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
