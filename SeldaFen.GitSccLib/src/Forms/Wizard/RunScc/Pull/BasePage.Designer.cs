using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;



namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Pull {
    public partial class BasePage : InteriorPage {
        private IContainer components;
        protected readonly WizParams Data;

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/>
        /// to release only unmanaged resources when called from the runtime finalizer.
        /// </param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Initializes the component. Do not modify the contents of this method with the
        /// code editor.
        /// </summary>
        private void InitializeComponent() {
            ((ISupportInitialize)(pictureBox)).BeginInit();
            SuspendLayout();
            // 
            // lblHeaderTitle
            // 
            lblHeaderTitle.Size = new Size(123, 13);
            lblHeaderTitle.Text = "Pull changes Wizard";
            // 
            // panBody
            // 
            panBody.Size = new Size(497, 300);
            // 
            // BasePage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Name = "BasePage";
            ((ISupportInitialize)(pictureBox)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
