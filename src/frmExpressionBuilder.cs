/*
 * Holds an expression editor whose property list is also the set of names the validator accepts.
 * The constructor loads the non-empty names into lstProperties, and ExpressionError checks each
 * <name> against those items. A double-click replaces the text box's selection with <name>. OK
 * copies the text into expression only when ExpressionError returns "", otherwise it shows the
 * reason and the dialog stays open.
 */
namespace DocuPagePro
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Builds an Expression row's value: literal text with template properties written as
	/// &lt;name&gt;, as hierarchy property nodes are.
	/// </summary>
	public class frmExpressionBuilder : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProperty;
		private System.Windows.Forms.TextBox txtExpression;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstProperties;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		private string expression;

		public frmExpressionBuilder(string propertyName, string expression, string[] properties)
		{
			InitializeComponent();
			this.expression=expression;
			foreach (string p in properties)
			{
				if (!p.Equals(""))
				{
					lstProperties.Items.Add(p);
				}
			}
			lblProperty.Text="Expression for property: "+propertyName;
			txtExpression.Text=expression;
		}

		/// <summary>
		/// The expression accepted with OK, else the one given.
		/// </summary>
		public string getExpression()
		{
			return expression;
		}

		/// <summary>
		/// True when the expression is not blank, every "&lt;" is closed by a "&gt;" before the
		/// next "&lt;", no "&gt;" stands alone, and each &lt;name&gt; is a property exactly.
		/// </summary>
		public bool ValidateExpression(string expression)
		{
			return ExpressionError(expression).Equals("");
		}

		/// <summary>
		/// Says why the expression is invalid, or "" when it is valid.
		/// </summary>
		private string ExpressionError(string expression)
		{
			if (expression.Trim().Equals(""))
			{
				return "The expression must not be blank";
			}
			for (int i=0;i<expression.Length;i++)
			{
				// A '>' reached here was not skipped as the end of a tag, so it has no '<'. In "a
				// > b" the '>' at index 2 gives "A > at position 3 has no <".
				if (expression[i]=='>')
				{
					return "A > at position "+(i+1)+" has no <";
				}
				if (expression[i]=='<')
				{
					int close=expression.IndexOf('>', i+1);
					int next=expression.IndexOf('<', i+1);
					// Another '<' before the closing '>' is refused. In "<title <author>" the next
					// '<' at 7 comes before the '>' at 14, so position 1 is reported.
					if (close<0 || (next>=0 && next<close))
					{
						return "A < at position "+(i+1)+" has no >";
					}
					// The name between the brackets is matched case-sensitively, so "<Title>"
					// fails. "<>" gives an empty name, which is never an item because empty
					// properties are skipped.
					string name=expression.Substring(i+1, close-i-1);
					if (!lstProperties.Items.Contains(name))
					{
						return "<"+name+"> is not a template property";
					}
					i=close;
				}
			}
			return "";
		}

		private void lstProperties_DoubleClick(object sender, System.EventArgs e)
		{
			if (lstProperties.SelectedItem!=null)
			{
				txtExpression.SelectedText="<"+lstProperties.SelectedItem+">";
				txtExpression.Focus();
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			lblError.Text=ExpressionError(txtExpression.Text);
			if (lblError.Text.Equals(""))
			{
				expression=txtExpression.Text;
				DialogResult=DialogResult.OK;
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProperty = new System.Windows.Forms.Label();
			this.txtExpression = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lstProperties = new System.Windows.Forms.ListBox();
			this.lblError = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lblProperty
			//
			this.lblProperty.Location = new System.Drawing.Point(12, 9);
			this.lblProperty.Name = "lblProperty";
			this.lblProperty.Size = new System.Drawing.Size(400, 16);
			//
			// txtExpression
			//
			this.txtExpression.Location = new System.Drawing.Point(12, 28);
			this.txtExpression.Name = "txtExpression";
			this.txtExpression.Size = new System.Drawing.Size(400, 20);
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(12, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 16);
			this.label1.Text = "Double-click a property to insert it at the caret:";
			//
			// lstProperties
			//
			this.lstProperties.Location = new System.Drawing.Point(12, 75);
			this.lstProperties.Name = "lstProperties";
			this.lstProperties.Size = new System.Drawing.Size(400, 147);
			this.lstProperties.DoubleClick += new System.EventHandler(this.lstProperties_DoubleClick);
			//
			// lblError
			//
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Location = new System.Drawing.Point(12, 230);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(400, 16);
			//
			// cmdOK
			//
			this.cmdOK.Location = new System.Drawing.Point(256, 254);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			//
			// cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(337, 254);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			//
			// frmExpressionBuilder
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(424, 289);
			this.Controls.Add(this.lblProperty);
			this.Controls.Add(this.txtExpression);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lstProperties);
			this.Controls.Add(this.lblError);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExpressionBuilder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Expression Builder";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
