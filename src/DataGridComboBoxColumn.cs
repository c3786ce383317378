namespace DocuPagePro
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A DataGrid column whose cells are edited with a combo box and painted as text.
	/// </summary>
	public class DataGridComboBoxColumn : DataGridTextBoxColumn
	{
		/// <summary>
		/// The editor; its DataSource, DisplayMember and ValueMember give the values offered.
		/// </summary>
		public ComboBox cbValues;
		private bool isEditing=false;

		public DataGridComboBoxColumn(ComboBoxStyle style)
		{
			cbValues=new ComboBox();
			cbValues.DropDownStyle=style;
			cbValues.Visible=false;
		}

		/// <summary>
		/// Shows the combo box over the cell, holding the cell's value.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			if (readOnly || !cellIsVisible)
			{
				return;
			}
			if (cbValues.Parent!=DataGridTableStyle.DataGrid)
			{
				DataGridTableStyle.DataGrid.Controls.Add(cbValues);
				// Under Mono the combo box fills from its DataSource only once it is given a
				// BindingContext of its own.
				cbValues.BindingContext=DataGridTableStyle.DataGrid.BindingContext;
			}
			cbValues.Bounds=bounds;
			cbValues.Text=GetColumnValueAtRow(source, rowNum).ToString();
			cbValues.Visible=true;
			cbValues.BringToFront();
			cbValues.Focus();
			isEditing=true;
		}

		/// <summary>
		/// Writes the value picked to the row and hides the combo box.
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if (isEditing)
			{
				isEditing=false;
				cbValues.Visible=false;
				SetColumnValueAtRow(dataSource, rowNum, cbValues.Text);
			}
			return true;
		}

		/// <summary>
		/// Hides the combo box and keeps the row's value.
		/// </summary>
		protected override void Abort(int rowNum)
		{
			isEditing=false;
			cbValues.Visible=false;
		}
	}
}
