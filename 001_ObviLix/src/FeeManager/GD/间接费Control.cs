/*
 * Fee page with no grid and no data load of its own. It only adds a blue explanatory label and
 * sets the page title, and all other behaviour is inherited from FeeBaseControl.
 */
namespace ObviLix.FeeManager.GD
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal sealed class 间接费Control : FeeBaseControl
    {
        private IContainer components;
        private Label label5;

        public 间接费Control()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label5 = new Label();
            this.SuspendLayout();
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Blue;
            this.label5.Location = new Point(25, 50);
            this.label5.Name = "label5";
            this.label5.Size = new Size(185, 12);
            this.label5.TabIndex = 20;
            this.label5.Text = "间接费由规费和企业管理费构成。";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.Controls.Add(this.label5);
            this.Name = "间接费Control";
            this.Size = new Size(566, 344);
            this.Title = "间接费";
            this.Controls.SetChildIndex(this.label5, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
