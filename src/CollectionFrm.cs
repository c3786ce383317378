/*
 * Collects a collection name and handle in a modal dialog. Show seeds both text boxes, runs the
 * dialog and writes the ref parameters from its result. cmdOK_Click sets DialogResult only after
 * both checks pass, so a bad entry leaves the dialog open with the reason in red. Cancel closes it
 * through its preset DialogResult.
 */
namespace DocuPagePro
{
	using System;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>
	/// Asks for a DocuShare collection's name and handle, for the Root and Default nodes.
	/// </summary>
	public class CollectionFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCollName;
		private System.Windows.Forms.TextBox txtCollHandle;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		public CollectionFrm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edits the name and handle. OK returns both trimmed, Cancel returns both "".
		/// </summary>
		public static void Show(ref string collname, ref string collhandle)
		{
			CollectionFrm frm=new CollectionFrm();
			frm.txtCollName.Text=collname;
			frm.txtCollHandle.Text=collhandle;
			bool ok=frm.ShowDialog()==DialogResult.OK;
			// Trimming happens here, after validation, so " Unmapped " comes back as "Unmapped".
			collname=ok ? frm.txtCollName.Text.Trim() : "";
			collhandle=ok ? frm.txtCollHandle.Text.Trim() : "";
			frm.Dispose();
		}

		/// <summary>
		/// frmTemplate builds "name (handle) &lt;Root&gt;" and reads the handle back after " (c", so
		/// the name must be given and the handle must be "c" followed by digits.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			if (txtCollName.Text.Trim().Equals(""))
			{
				lblError.Text="Enter the Collection Name";
				return;
			}
			// The handle is trimmed before matching, so "c99 " passes. "868" and "C868" fail
			// because the pattern is case-sensitive and needs a lower-case c.
			if (!Regex.IsMatch(txtCollHandle.Text.Trim(), "^c[0-9]+$"))
			{
				lblError.Text="The Collection Handle must be c followed by digits, as in c868";
				return;
			}
			DialogResult=DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCollName = new System.Windows.Forms.TextBox();
			this.txtCollHandle = new System.Windows.Forms.TextBox();
			this.lblError = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.Text = "Collection Name:";
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point(12, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.Text = "Collection Handle:";
			//
			// txtCollName
			//
			this.txtCollName.Location = new System.Drawing.Point(116, 12);
			this.txtCollName.Name = "txtCollName";
			this.txtCollName.Size = new System.Drawing.Size(256, 20);
			//
			// txtCollHandle
			//
			this.txtCollHandle.Location = new System.Drawing.Point(116, 38);
			this.txtCollHandle.Name = "txtCollHandle";
			this.txtCollHandle.Size = new System.Drawing.Size(100, 20);
			//
			// lblError
			//
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Location = new System.Drawing.Point(12, 66);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(360, 16);
			//
			// cmdOK
			//
			this.cmdOK.Location = new System.Drawing.Point(216, 90);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			//
			// cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(297, 90);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			//
			// CollectionFrm
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(384, 125);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtCollName);
			this.Controls.Add(this.txtCollHandle);
			this.Controls.Add(this.lblError);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CollectionFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Collection";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
