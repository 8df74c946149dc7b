/*
 * A wizard page that commits the repository's outstanding changes on the progress template's
 * worker method, then hands control back when Next is pressed. The constructor takes the shared
 * WizParams from Wizard.UserData. DoWork reads the commit message and work tree from it and sets
 * Success only when the commit returns without throwing. The Next handler then either finishes the
 * wizard or, when a follow-up page was supplied, copies the outcome to the caller's parameters and
 * restores them before switching pages.
 */
using System;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict
{
    public class Progress : Templates.ProgressPage
    {
        #region Form

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHeaderSubtitle
            // 
            this.lblHeaderSubtitle.Text = "Please wait while GIT is commiting outstanding changes.";
            // 
            // lblHeaderTitle
            // 
            this.lblHeaderTitle.Size = new System.Drawing.Size(116, 13);
            this.lblHeaderTitle.Text = "Commiting changes";
            // 
            // btnNext
            // 
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // Progress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "Progress";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

        private readonly WizParams data;

        public Progress( WizardManager wizard, WizardPage prevPage )
            : base( wizard, prevPage )
        {
            InitializeComponent();
            // The cast throws InvalidCastException unless UserData already holds this namespace's
            // WizParams, so the previous page must set it before this page is constructed.
            data = (WizParams)Wizard.UserData;
        }

        #region ProgressPage impelementation

        /// <summary>
        /// The working thread method.
        /// </summary>
        protected override void DoWork()
        {
            ReportDetails("Committing changes …");
            ReportProgress(0, "Commit operation started…" );

            // A failed commit is caught here and written to the details log, which leaves
            // data.Success unchanged, so it does not reach Completed as an exception.
            try
            {
                // Passes an empty path array along with the message, run against the work tree
                // directory.
                GitCommand.Commit(new string[0], data.Message, data.Repo.WorkTree);
                ReportProgress(100, "Commit operation completed successfully." );
                ReportDetails(" OK" + Environment.NewLine);

                data.Success = true;
            }
            catch( Exception ex )
            {
                ReportProgress(100, "Commit operation failed.");
                ReportDetails(" failed." + Environment.NewLine);
                ReportDetails(ex.Message + Environment.NewLine);
            }
        }

        /// <summary>
        /// The callback to be called when job is done (or failed).
        /// </summary>
        /// <param name="e"></param>
        protected override void Completed( Exception e )
        {
            base.Completed( e );

            if( e != null )
            {
                GitSCC.ShowError( this, e );
            }
        }

        #endregion

        /// <summary>
        /// A null NextPage means this wizard runs on its own and ends at Complete.
        /// </summary>
        private void btnNext_Click( object sender, EventArgs e )
        {
            if( data.NextPage == null )
            {
                Wizard.SetPage( new Complete( Wizard, null ) );
            }
            else
            {
                // Success is copied into the parent's parameters before UserData is swapped back,
                // because data would no longer be reachable through Wizard.UserData afterwards.
                if( data.ParentData is IResult )
                {
                    IResult parent = (IResult)data.ParentData;
                    parent.Success = data.Success;
                }
                // Restores the caller's parameter object so that NextPage finds its own data in
                // UserData rather than this page's.
                Wizard.UserData = data.ParentData;
                Wizard.SetPage( data.NextPage );
            }
        }
    }
}
