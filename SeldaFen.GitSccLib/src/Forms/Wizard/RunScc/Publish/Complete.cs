/*
 * Final page of the Publish wizard. The constructor takes the shared WizParams, whose Success
 * flag, set earlier in the wizard, picks both the result sentence and the task list shown by the
 * template. Next calls Finish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates;

namespace SeldaFen.GitSccLib.Forms.Wizard.RunScc.Publish
{
	/// <summary>
	/// Completing wizard
	/// </summary>
	public class Complete : SeldaFen.GitSccLib.Forms.Wizard.RunScc.Templates.Complete
	{
		private readonly WizParams data;

		/// <summary>
		/// Creates the page
		/// </summary>
		public Complete(WizardManager wizard, WizardPage prevPage)
			: base(wizard, prevPage)
		{
			InitializeComponent();

			// Captured once here, so the cast assumes the wizard was started with this namespace's
			// WizParams as its UserData.
			data = (WizParams) Wizard.UserData;
		}

		protected override string GetResult()
		{
			if (data.Success)
				return "You have successfully completed the Publish Wizard.";

			return "The Publish Wizard completed with errors.";
		}

		protected override string[] GetTasks()
		{
			// On failure this returns null rather than an empty array; on success it lists a
			// single task.
			return data.Success ? new List<string> { "Publish the repository" }.ToArray() : null;
		}

		#region Event handlers


		private void btnNext_Click(object sender, EventArgs e)
		{
			// The template's Finish ends the wizard.
			Finish();
		}

		#endregion

		#region Local

		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this.pictureArt)).BeginInit();
			this.panBody.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(312, 48);
			this.lblTitle.Text = "Completing the Publish Wizard";
			// 
			// btnNext
			// 
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// Complete
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "Complete";
			((System.ComponentModel.ISupportInitialize)(this.pictureArt)).EndInit();
			this.panBody.ResumeLayout(false);
			this.panBody.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
