using System.Windows.Forms;
using System.ComponentModel;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc {
    public partial class GuiForm : Form {
        private IContainer components;
        private Label lblRunning;
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/>
        /// to release only unmanaged resources when called from the runtime finalizer.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Initializes the component. Do not modify the contents of this method with the
        /// code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblRunning = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // lblRunning
            // 
            this.lblRunning.Location = new System.Drawing.Point(12, 42);
            this.lblRunning.Name = "lblRunning";
            this.lblRunning.Size = new System.Drawing.Size(217, 13);
            this.lblRunning.TabIndex = 0;
            this.lblRunning.Text = "Running Git GUI…";
            this.lblRunning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // GuiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(241, 96);
            this.ControlBox = false;
            this.Controls.Add(this.lblRunning);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GuiForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seldafen Git SCC Plug-In";
            this.Load += new System.EventHandler(this.GuiForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GuiForm_FormClosing);
            this.ResumeLayout(false);
            
        }
    

        #endregion
    }
}
