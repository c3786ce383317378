/*
 * Reuses one form for two prompts: the text overload hides the combo box and the list overload
 * hides the text box, and both controls sit at the same spot. Each Show builds a fresh form, runs
 * it modally, turns any result but OK into "" and disposes the form. cmdOK and cmdCancel carry
 * preset DialogResults, so no click handler is needed.
 */
namespace DocuPagePro
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Asks for one value: typed text, or one of a list of values.
	/// </summary>
	public class InputBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblPrompt;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.ComboBox cmbValues;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		public InputBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edits text that starts as value. OK returns the text, Cancel returns "".
		/// </summary>
		public static void Show(string prompt, string title, ref string value)
		{
			InputBox frm=new InputBox();
			frm.Text=title;
			frm.lblPrompt.Text=prompt;
			frm.txtValue.Text=value;
			frm.cmbValues.Visible=false;
			value=frm.ShowDialog()==DialogResult.OK ? frm.txtValue.Text : "";
			frm.Dispose();
		}

		/// <summary>
		/// Offers the non-empty values, with value selected where it is among them. OK returns the
		/// chosen value, Cancel returns "".
		/// </summary>
		public static void Show(string[] values, string prompt, ref string value)
		{
			InputBox frm=new InputBox();
			frm.Text=Application.ProductName;
			frm.lblPrompt.Text=prompt;
			frm.txtValue.Visible=false;
			foreach (string v in values)
			{
				if (!v.Equals(""))
				{
					frm.cmbValues.Items.Add(v);
				}
			}
			// Setting SelectedItem to a value that is not among the items leaves nothing selected.
			// OK then still yields "" through the null check below.
			frm.cmbValues.SelectedItem=value;
			value=frm.ShowDialog()==DialogResult.OK && frm.cmbValues.SelectedItem!=null ? frm.cmbValues.SelectedItem.ToString() : "";
			frm.Dispose();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblPrompt = new System.Windows.Forms.Label();
			this.txtValue = new System.Windows.Forms.TextBox();
			this.cmbValues = new System.Windows.Forms.ComboBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lblPrompt
			//
			this.lblPrompt.Location = new System.Drawing.Point(12, 9);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(360, 32);
			//
			// txtValue
			//
			this.txtValue.Location = new System.Drawing.Point(12, 44);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(360, 20);
			//
			// cmbValues
			//
			this.cmbValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbValues.Location = new System.Drawing.Point(12, 44);
			this.cmbValues.Name = "cmbValues";
			this.cmbValues.Size = new System.Drawing.Size(360, 21);
			//
			// cmdOK
			//
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(216, 76);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.Text = "OK";
			//
			// cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(297, 76);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			//
			// InputBox
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(384, 111);
			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.cmbValues);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
