/*
 * Round-trips a ";"-joined string through a multiline text box. setValues splits the string into
 * lines and remembers it, and OK rebuilds the string from the edited lines into listValues. Cancel
 * leaves listValues as given, so pGetListValues is read the same way after either button.
 */
namespace DocuPagePro
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	/// <summary>
	/// Edits a List row's values, kept in the Expression Value cell joined by ";", one a line.
	/// </summary>
	public class frmListValues : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtValues;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		private string listValues="";

		public frmListValues()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the values of data, and keeps data as the answer until OK.
		/// </summary>
		public void setValues(string data)
		{
			listValues=data;
			txtValues.Lines=data.Split(new char[]{';'});
		}

		/// <summary>
		/// After OK, the non-empty trimmed lines joined by ";"; else the string given to setValues.
		/// </summary>
		public string pGetListValues
		{
			get
			{
				return listValues;
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			List<string> values=new List<string>();
			foreach (string line in txtValues.Lines)
			{
				if (!line.Trim().Equals(""))
				{
					values.Add(line.Trim());
				}
			}
			// Lines "red", "  green ", "" and "blue" give "red;green;blue".
			listValues=String.Join(";", values.ToArray());
			DialogResult=DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtValues = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(260, 16);
			this.label1.Text = "List values, one a line:";
			//
			// txtValues
			//
			this.txtValues.AcceptsReturn = true;
			this.txtValues.Location = new System.Drawing.Point(12, 28);
			this.txtValues.Multiline = true;
			this.txtValues.Name = "txtValues";
			this.txtValues.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtValues.Size = new System.Drawing.Size(260, 200);
			//
			// cmdOK
			//
			this.cmdOK.Location = new System.Drawing.Point(116, 238);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			//
			// cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(197, 238);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			//
			// frmListValues
			//
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(284, 273);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtValues);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmListValues";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "List Values";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
