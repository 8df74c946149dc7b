/*
 * Page shown once a conflict resolution has run, which decides what cancelling the wizard may do
 * to the repository. Cancel asks the two virtual checks, HasConflicts and NeedsMerge, which both
 * return false here, and picks a warning from their results. The user can then leave the
 * repository as it is, hard-reset the work tree through Reset, or stay on the page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Conflict
{
  public class ResolvePage : BasePage
  {
      #region Fields

      /// <summary>
      /// Holds designer components; Dispose releases them only when disposing is true and the
      /// container was assigned.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      #endregion

      #region Methods

      protected override void Dispose(bool disposing)
      {
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }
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
          this.lblHeaderSubtitle.Text = "Please check conflict resolution result.";
          // 
          // lblHeaderTitle
          // 
          this.lblHeaderTitle.Size = new System.Drawing.Size(144, 13);
          this.lblHeaderTitle.Text = "Conflict resolution result";
          // 
          // ResolvePage
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.Name = "ResolvePage";
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
          this.ResumeLayout(false);

      }

      #endregion

      #region Constructor

      public ResolvePage()
      {
          InitializeComponent();
      }

      public ResolvePage(WizardManager wizard, WizardPage prevPage)
          : base(wizard, prevPage)
      {
          InitializeComponent();
      }

      #endregion

      #region Methods

      /// <summary>
      /// Both checks return false in this class, so Cancel here skips every warning and calls
      /// base.Cancel directly unless a subclass overrides them.
      /// </summary>
      protected virtual bool HasConflicts()
      {
          return false;
      }
      protected virtual bool NeedsMerge()
      {
          return false;
      }

      /// <summary>
      /// Do <code>reset</code> to revert merge back.
      /// </summary>
      private void Reset()
      {
          WaitCursor.Wait();
          try
          {
              // The checkout list is cleared only if the reset call returns without throwing; on
              // an exception the error is shown and the list stays as it was.
              GitCommand.Reset(true, Data.Repo.WorkTree);
              Data.Repo.GetCheckOutList().Clear();
          }
          catch (Exception ex)
          {
              GitSCC.ShowError(this, ex);
          }
      }

      protected override void Cancel()
      {
          // Both flags are read once; conflicts plus pending merge, conflicts only, and pending
          // merge only each get their own warning, while neither goes straight to base.Cancel.
          bool hasConflicts = HasConflicts();
          bool needsMerge = NeedsMerge();

          string alert = null;
          if (hasConflicts && needsMerge)
          {
              alert = "You still have conflicts! You can close this wizard and " +
                      "return back later. But note that your working copy most " +
                      "likely appears to be unusable until you complete.";
          }
          else if (hasConflicts)
          {
              alert = "You still have conflicts! You can close this wizard and " +
                      "return back later. But note that you must resolve all " +
                      "conflicts before you can continue.";
          }
          else if (needsMerge)
          {
              alert = "Your changes are still not commited! You can close this wizard " +
                      "and return back later. But note that your working copy most " +
                      "likely appears to be unusable until you complete.";
          }
          else
          {
              // safe to close, no conflicts, none to commit
              base.Cancel();
              return;
          }

          // Yes calls base.Cancel with the repository untouched, No asks a second confirmation
          // before resetting, and any other result leaves the wizard open.
          DialogResult result = Forms.Question.Show(this, alert, "Warning");
          if (result == DialogResult.Yes)
          {
              // just close the wizard, but leave repo in conflict state
              base.Cancel();
          }
          else if (result == DialogResult.No)
          {
              if (MessageBox.Show(this, "Are you sure? Reset will remove all your uncommitted changes!", 
                                      "Reset", 
                                      MessageBoxButtons.YesNo, 
                                      MessageBoxIcon.Question) == DialogResult.Yes)
              {
                  // Reset catches its own exceptions, so base.Cancel still runs even when the
                  // reset failed.
                  Reset();
                  base.Cancel();
              }
          }
          // cancel
      }

      #endregion
  }
}
