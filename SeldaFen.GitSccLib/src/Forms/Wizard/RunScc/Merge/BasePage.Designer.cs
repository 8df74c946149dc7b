using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Merge {
    public partial class BasePage : InteriorPage {
        protected readonly WizParams Data;

        #region Windows Forms Designer generated code

        private IContainer components;

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/>
        /// to release only unmanaged resources when called from the runtime finalizer.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component. Do not modify the contents of this method with the
        /// code editor.
        /// </summary>
        private void InitializeComponent() {
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new Size(95, 13);
            this.lblHeaderTitle.Text = "Merging branch";
            // 
            // panBody
            // 
            this.panBody.Size = new Size(497, 300);
            // 
            // BasePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "BasePage";
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
