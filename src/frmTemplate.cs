/*
 * Edits a loader template made of three parts: connection and load options in the group box
 * controls, a table of template properties in gridFields bound to the single table in dataResult,
 * and a hierarchy mapping tree in treeView. LoadTemplate clears everything through
 * InitializeDataSet, then treeWalkXML walks the XML file, filling controls, adding grid rows and
 * rebuilding tree nodes. SaveTemplate writes the same element names back inside CDATA sections,
 * with the password passed through StringEncrypter. ValidateTemplate checks the required settings,
 * the Root and Default node rules, the hierarchy property names and the per-row flags, and reports
 * the first failure in the status bar. The shared bDirty flag is set by the change handlers and
 * cleared after loading or saving, and it drives the save prompts on Open, New, Save As and close.
 */
namespace DocuPagePro
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Xml;
	using System.Diagnostics;
	using System.IO;

	/// <summary>
	/// Summary description for frmTemplate.
	/// </summary>
	public class frmTemplate : System.Windows.Forms.Form
	{
		#region Class global variables
		// hardcoded grid names
		const int GRID_PROPERTY_COLUMN=0;
		/// <summary>
		/// The indexes 0 to 9 of these constants follow the order in which SetUpDataGrid adds both
		/// the table columns and the grid column styles. They also name the slots of the row array
		/// built in treeWalkXML, so reordering one of these without the others puts values under
		/// the wrong headers.
		/// </summary>
		const int GRID_LABEL_COLUMN=1;
		const int GRID_DATATYPE_COLUMN=2;
		const int GRID_LENGTH_COLUMN=3;
		const int GRID_REQUIRED_COLUMN=4;
		const int GRID_INCLUDE_COLUMN=5;
		const int GRID_DISPLAY_COLUMN=6;
		const int GRID_ORDER_COLUMN=7;
		const int GRID_EXPRESSION_COLUMN=8;
		const int GRID_EXPRESSION_VALUE_COLUMN=9;

		/// <summary>
		/// Name of the one table in dataResult and the MappingName of the grid's table style; the
		/// grid uses the style for a source table only when their names match.
		/// </summary>
		string TableName="Template";
		private System.Windows.Forms.DataGrid gridFields;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.TextBox txtPassword;
		/// <summary>
		/// Default view of the bound table; its AllowNew decides whether the grid shows an append
		/// row. LoadInitialDataSet turns it off and LoadDefaultDataSet and LoadTemplate turn it on,
		/// so after the parameterless constructor no row can be added until a template is created
		/// or opened.
		/// </summary>
		private System.Data.DataView myDV;
		/// <summary>
		/// Holds the single table behind gridFields. SetUpDataGrid drops and recreates that table,
		/// so myDV has to be fetched again afterwards, which LoadInitialDataSet does.
		/// </summary>
		private System.Data.DataSet dataResult=new DataSet();
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtLoaderPath;
		private System.Windows.Forms.Button cmdLoaderPath;
		private System.Windows.Forms.Button cmdResizeCols;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown cmbTimeout;
		private System.Windows.Forms.Button cmdCheckLogin;
		private System.Windows.Forms.TextBox txtProxy;
		private System.Windows.Forms.Label label15;
        /// <summary>
        /// Unsaved-change flag. Setting control values fires the change handlers below, which set
        /// it, so each load path clears it again as its last step. Open, New, Save As and closing
        /// the form ask to save while it is true.
        /// </summary>
        private bool bDirty = false;
        private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.NumericUpDown cmbExpiration;
		private System.Windows.Forms.GroupBox grpDocushare;
		private System.Windows.Forms.GroupBox grpHierarchy;
		private System.Windows.Forms.TreeView treeView;

		/// <summary>
		/// The 'name (handle)' title format described here is the one cmdTreeRoot_Click and
		/// cmdTreeDefault_Click build. cmdTreeEditNode_Click and SetDefaultCollectionHandle take it
		/// apart by searching for ' (c', so handles are expected to begin with c.
		/// </summary>
		string sTreeRootNodeComment="Identify root node.  Format is 'text (cXXX')' where text = Collection Name and XXX = collection handle. Ex: Customers (c868)";
		string sTreeDefaultNodeComment="Provide the name for the Default Node to store files which cannot be mapped to a hierarchy"; 
		/// <summary>
		/// Prompt for plain collection nodes, used when adding a sub level and when editing a node
		/// with no marker.
		/// </summary>
		string sTreeCollectionComment="Type the name the new node";
		/// <summary>
		/// Prompt for &lt;SubCol&gt; nodes, shown together with the property list when adding or
		/// editing them.
		/// </summary>
		string sTreeSubCollectionComment="Add template property to be used to create a subcollection";
		/// <summary>
		/// Prompt for '&lt;property&gt;' nodes, shown together with the property list when adding
		/// or editing them.
		/// </summary>
		string sTreePropertyNodeComment="Add a template property to be used as node name";

		private System.Windows.Forms.Button cmdTreeRoot;
		private System.Windows.Forms.Button cmdTreeDefault;
		private System.Windows.Forms.Button cmdTreeAddSubLevel;
		private System.Windows.Forms.Button cmdTreeSubCol;
		private System.Windows.Forms.Button cmdTreePropertyLevel;
		private System.Windows.Forms.Button cmdTreeDeleteNode;
		private System.Windows.Forms.Button cmdTreeMapFile;
		private System.Windows.Forms.Button cmdTreeEditNode;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblTemplateName;

		/// <summary>
		/// Scratch values for one &lt;property&gt; element during treeWalkXML. The &lt;property&gt;
		/// case blanks them and each child element fills one. The &lt;expressionvalue&gt; case then
		/// copies them into a new grid row, so that element has to be the last child of its
		/// property, which is how SaveTemplate writes it.
		/// </summary>
		private string strName, strLabel,strDataType,strLength,
						strRequired,strInclude,strDisplay,
						strExpression,strExpressionValue;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDefaultPath;
		private System.Windows.Forms.Button cmdDefaultPath;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Button cmdTreeClear;
		private System.Windows.Forms.CheckBox chkVersions;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown cmbMaxVersions;
		private System.Windows.Forms.CheckBox chkCreateHierarchy;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cmbFileExt;
		private System.Windows.Forms.CheckBox chkLoadType;
		private System.Windows.Forms.Button cmdDownNode;
		private System.Windows.Forms.Button cmdUpNode;
		private System.Windows.Forms.CheckBox chkShowReport;
		private System.Windows.Forms.CheckBox chkRenameFiles;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtDomain;
		/// <summary>
		/// Binding manager for the grid's current data source and member, fetched again each time
		/// SetUpDataGrid rebinds the grid.
		/// </summary>
		private System.Windows.Forms.CurrencyManager _currencyManager;
		private System.Windows.Forms.NumericUpDown cmbLoadDelay;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.CheckBox chkDeleteFiles;
        private CheckBox chkSelectContent;
        /// <summary>
        /// Result flag for the hierarchy check: ValidateTemplate sets it true, and
        /// ValidateTreeHierarchyNode clears it when a name is missing from the property list. The
        /// flag carries the result because the return values of the recursive calls are not used.
        /// </summary>
        private bool bHierarchyValidated;

        /// <summary>
        /// Collection handle parsed from the &lt;Default&gt; node title by
        /// SetDefaultCollectionHandle, for example c868 from 'Customers (c868) &lt;Default&gt;'. It
        /// is exposed as pDefaultCol and blanked by InitializeDataSet.
        /// </summary>
        string sDefaultCol = "";	// c9999 default col

		/// <summary>
		/// Order value for the row being read in treeWalkXML. It is kept apart from the other
		/// scratch fields and is not blanked by the &lt;property&gt; case.
		/// </summary>
		string strOrder="";
		#endregion

		[STAThread]
		static void Main()
		{
			// Standalone entry point that opens an empty editor as a modal dialog with no template
			// file. Save therefore has no file name until New or Save As sets one.
			frmTemplate frm=new frmTemplate();
			frm.ShowDialog();
		}

		#region Constructor, Destructor
		public frmTemplate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent because it writes to the controls. The
			// dataResult.Clear inside it clears a data set that is still empty at this point.
			InitializeDataSet();
			// Builds the table and its grid style first, because LoadInitialDataSet looks the
			// table up by TableName and reads its DefaultView.
			SetUpDataGrid();
			LoadInitialDataSet();
			ResizeGridColumns(gridFields);
			// Clears the flag that the control writes in InitializeDataSet have set through their
			// change handlers.
			bDirty=false;
		}

		public frmTemplate(string templateFile)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeDataSet();
			SetUpDataGrid();
			LoadInitialDataSet();
			ResizeGridColumns(gridFields);
			// LoadTemplate runs InitializeDataSet again and reports its own errors in a message
			// box, so a bad file still leaves the form open with whatever was read before the
			// error.
			LoadTemplate(templateFile);
			bDirty=false;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplate));
			this.gridFields = new System.Windows.Forms.DataGrid();
			this.label3 = new System.Windows.Forms.Label();
			this.grpDocushare = new System.Windows.Forms.GroupBox();
            this.chkSelectContent = new System.Windows.Forms.CheckBox();
			this.chkDeleteFiles = new System.Windows.Forms.CheckBox();
			this.cmbLoadDelay = new System.Windows.Forms.NumericUpDown();
			this.label20 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.chkRenameFiles = new System.Windows.Forms.CheckBox();
			this.chkShowReport = new System.Windows.Forms.CheckBox();
			this.chkLoadType = new System.Windows.Forms.CheckBox();
			this.cmbFileExt = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.chkCreateHierarchy = new System.Windows.Forms.CheckBox();
			this.cmbMaxVersions = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.chkVersions = new System.Windows.Forms.CheckBox();
			this.cmdDefaultPath = new System.Windows.Forms.Button();
			this.txtDefaultPath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbExpiration = new System.Windows.Forms.NumericUpDown();
			this.label15 = new System.Windows.Forms.Label();
			this.txtProxy = new System.Windows.Forms.TextBox();
			this.cmdCheckLogin = new System.Windows.Forms.Button();
			this.cmbTimeout = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.cmdLoaderPath = new System.Windows.Forms.Button();
			this.txtLoaderPath = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmdResizeCols = new System.Windows.Forms.Button();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.grpHierarchy = new System.Windows.Forms.GroupBox();
			this.cmdDownNode = new System.Windows.Forms.Button();
			this.cmdUpNode = new System.Windows.Forms.Button();
			this.cmdTreeClear = new System.Windows.Forms.Button();
			this.cmdTreeEditNode = new System.Windows.Forms.Button();
			this.cmdTreeDeleteNode = new System.Windows.Forms.Button();
			this.cmdTreeMapFile = new System.Windows.Forms.Button();
			this.cmdTreePropertyLevel = new System.Windows.Forms.Button();
			this.cmdTreeSubCol = new System.Windows.Forms.Button();
			this.cmdTreeAddSubLevel = new System.Windows.Forms.Button();
			this.cmdTreeDefault = new System.Windows.Forms.Button();
			this.cmdTreeRoot = new System.Windows.Forms.Button();
			this.treeView = new System.Windows.Forms.TreeView();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblTemplateName = new System.Windows.Forms.Label();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.gridFields)).BeginInit();
			this.grpDocushare.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbLoadDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbMaxVersions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbExpiration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTimeout)).BeginInit();
			this.grpHierarchy.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridFields
			// 
			this.gridFields.AllowSorting = false;
			this.gridFields.DataMember = "";
			this.gridFields.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridFields.Location = new System.Drawing.Point(8, 453);
			this.gridFields.Name = "gridFields";
			this.gridFields.RowHeaderWidth = 30;
			this.gridFields.Size = new System.Drawing.Size(870, 174);
			this.gridFields.TabIndex = 29;
			this.gridFields.Navigate += new System.Windows.Forms.NavigateEventHandler(this.gridFields_Navigate);
			this.gridFields.Enter += new System.EventHandler(this.gridFields_Enter);
			this.gridFields.Leave += new System.EventHandler(this.gridFields_Leave);
			this.gridFields.Click += new System.EventHandler(this.gridFields_Click);
			this.gridFields.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridFields_MouseDown);
			this.gridFields.CurrentCellChanged += new System.EventHandler(this.gridFields_CurrentCellChanged);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Red;
			this.label3.Location = new System.Drawing.Point(5, 434);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "Template Properties";
			// 
			// grpDocushare
			// 
			this.grpDocushare.Controls.Add(this.chkSelectContent);
			this.grpDocushare.Controls.Add(this.chkDeleteFiles);
			this.grpDocushare.Controls.Add(this.cmbLoadDelay);
			this.grpDocushare.Controls.Add(this.label20);
			this.grpDocushare.Controls.Add(this.label7);
			this.grpDocushare.Controls.Add(this.txtDomain);
			this.grpDocushare.Controls.Add(this.chkRenameFiles);
			this.grpDocushare.Controls.Add(this.chkShowReport);
			this.grpDocushare.Controls.Add(this.chkLoadType);
			this.grpDocushare.Controls.Add(this.cmbFileExt);
			this.grpDocushare.Controls.Add(this.label5);
			this.grpDocushare.Controls.Add(this.chkCreateHierarchy);
			this.grpDocushare.Controls.Add(this.cmbMaxVersions);
			this.grpDocushare.Controls.Add(this.label2);
			this.grpDocushare.Controls.Add(this.chkVersions);
			this.grpDocushare.Controls.Add(this.cmdDefaultPath);
			this.grpDocushare.Controls.Add(this.txtDefaultPath);
			this.grpDocushare.Controls.Add(this.label1);
			this.grpDocushare.Controls.Add(this.cmbExpiration);
			this.grpDocushare.Controls.Add(this.label15);
			this.grpDocushare.Controls.Add(this.txtProxy);
			this.grpDocushare.Controls.Add(this.cmdCheckLogin);
			this.grpDocushare.Controls.Add(this.cmbTimeout);
			this.grpDocushare.Controls.Add(this.label13);
			this.grpDocushare.Controls.Add(this.cmdLoaderPath);
			this.grpDocushare.Controls.Add(this.txtLoaderPath);
			this.grpDocushare.Controls.Add(this.label11);
			this.grpDocushare.Controls.Add(this.label6);
			this.grpDocushare.Controls.Add(this.txtPassword);
			this.grpDocushare.Controls.Add(this.txtLogin);
			this.grpDocushare.Controls.Add(this.label12);
			this.grpDocushare.Controls.Add(this.label10);
			this.grpDocushare.Controls.Add(this.label8);
			this.grpDocushare.Controls.Add(this.txtServer);
			this.grpDocushare.Controls.Add(this.label4);
			this.grpDocushare.Location = new System.Drawing.Point(8, 76);
			this.grpDocushare.Name = "grpDocushare";
			this.grpDocushare.Size = new System.Drawing.Size(540, 346);
			this.grpDocushare.TabIndex = 9;
			this.grpDocushare.TabStop = false;
			this.grpDocushare.Text = "Docushare Server Configuration";
			this.grpDocushare.Enter += new System.EventHandler(this.grpDocushare_Enter);
			// 
			// chkSelectContent
			// 
			this.chkSelectContent.Location = new System.Drawing.Point(12, 271);
			this.chkSelectContent.Name = "chkSelectContent";
			this.chkSelectContent.Size = new System.Drawing.Size(140, 16);
			this.chkSelectContent.TabIndex = 59;
			this.chkSelectContent.Text = "Select Content?";
			// 
			// chkDeleteFiles
			// 
			this.chkDeleteFiles.Location = new System.Drawing.Point(347, 271);
			this.chkDeleteFiles.Name = "chkDeleteFiles";
			this.chkDeleteFiles.Size = new System.Drawing.Size(140, 16);
			this.chkDeleteFiles.TabIndex = 58;
			this.chkDeleteFiles.Text = "Delete Files after Load? Files on Load?";
			this.toolTip1.SetToolTip(this.chkDeleteFiles, "Delete source files if successful load?");
			// 
			// cmbLoadDelay
			// 
			this.cmbLoadDelay.Increment = new decimal(new int[] {
																	1000,
																	0,
																	0,
																	0});
			this.cmbLoadDelay.Location = new System.Drawing.Point(454, 71);
			this.cmbLoadDelay.Maximum = new decimal(new int[] {
																  60000,
																  0,
																  0,
																  0});
			this.cmbLoadDelay.Name = "cmbLoadDelay";
			this.cmbLoadDelay.Size = new System.Drawing.Size(80, 20);
			this.cmbLoadDelay.TabIndex = 57;
			this.cmbLoadDelay.ValueChanged += new System.EventHandler(this.cmbLoadDelay_ValueChanged);
			// 
			// label20
			// 
			this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label20.Location = new System.Drawing.Point(362, 75);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(96, 16);
			this.label20.TabIndex = 56;
			this.label20.Text = "Load Delay (ms):";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(9, 71);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(52, 16);
			this.label7.TabIndex = 55;
			this.label7.Text = "Domain:";
			// 
			// txtDomain
			// 
			this.txtDomain.Location = new System.Drawing.Point(92, 69);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(255, 20);
			this.txtDomain.TabIndex = 3;
			this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
			// 
			// chkRenameFiles
			// 
			this.chkRenameFiles.Checked = true;
			this.chkRenameFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRenameFiles.Location = new System.Drawing.Point(172, 269);
			this.chkRenameFiles.Name = "chkRenameFiles";
			this.chkRenameFiles.Size = new System.Drawing.Size(140, 16);
			this.chkRenameFiles.TabIndex = 19;
			this.chkRenameFiles.Text = "Rename Files on Load?";
			// 
			// chkShowReport
			// 
			this.chkShowReport.Checked = true;
			this.chkShowReport.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkShowReport.Location = new System.Drawing.Point(347, 249);
			this.chkShowReport.Name = "chkShowReport";
			this.chkShowReport.Size = new System.Drawing.Size(100, 16);
			this.chkShowReport.TabIndex = 18;
			this.chkShowReport.Text = "Show Report";
			this.toolTip1.SetToolTip(this.chkShowReport, "Show Report after Loading");
			// 
			// chkLoadType
			// 
			this.chkLoadType.Enabled = false;
			this.chkLoadType.Location = new System.Drawing.Point(169, 290);
			this.chkLoadType.Name = "chkLoadType";
			this.chkLoadType.Size = new System.Drawing.Size(104, 16);
			this.chkLoadType.TabIndex = 17;
			this.chkLoadType.Text = "One Load File";
			this.chkLoadType.Visible = false;
			this.chkLoadType.CheckedChanged += new System.EventHandler(this.chkLoadType_CheckedChanged);
			// 
			// cmbFileExt
			// 
			this.cmbFileExt.DisplayMember = "TIF";
			this.cmbFileExt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFileExt.Items.AddRange(new object[] {
															"BMP",
															"GIF",
															"JPG",
															"PNG",
															"TIF",
															"PDF"});
			this.cmbFileExt.Location = new System.Drawing.Point(320, 208);
			this.cmbFileExt.Name = "cmbFileExt";
			this.cmbFileExt.Size = new System.Drawing.Size(84, 21);
			this.cmbFileExt.TabIndex = 13;
			this.cmbFileExt.ValueMember = "TIF";
			this.cmbFileExt.SelectedIndexChanged += new System.EventHandler(this.cmbFileExt_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(320, 190);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 16);
			this.label5.TabIndex = 51;
			this.label5.Text = "Default File Ext";
			// 
			// chkCreateHierarchy
			// 
			this.chkCreateHierarchy.Checked = true;
			this.chkCreateHierarchy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkCreateHierarchy.Location = new System.Drawing.Point(12, 249);
			this.chkCreateHierarchy.Name = "chkCreateHierarchy";
			this.chkCreateHierarchy.Size = new System.Drawing.Size(116, 16);
			this.chkCreateHierarchy.TabIndex = 14;
			this.chkCreateHierarchy.Text = "Create Hierarchy?";
			this.chkCreateHierarchy.CheckedChanged += new System.EventHandler(this.chkCreateHierarchy_CheckedChanged);
			// 
			// cmbMaxVersions
			// 
			this.cmbMaxVersions.Location = new System.Drawing.Point(434, 209);
			this.cmbMaxVersions.Maximum = new decimal(new int[] {
																	10,
																	0,
																	0,
																	0});
			this.cmbMaxVersions.Minimum = new decimal(new int[] {
																	1,
																	0,
																	0,
																	0});
			this.cmbMaxVersions.Name = "cmbMaxVersions";
			this.cmbMaxVersions.Size = new System.Drawing.Size(40, 20);
			this.cmbMaxVersions.TabIndex = 16;
			this.cmbMaxVersions.Value = new decimal(new int[] {
																  4,
																  0,
																  0,
																  0});
			this.cmbMaxVersions.ValueChanged += new System.EventHandler(this.cmbMaxVersions_ValueChanged);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(431, 190);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.TabIndex = 15;
			this.label2.Text = "Max Versions:";
			// 
			// chkVersions
			// 
			this.chkVersions.Location = new System.Drawing.Point(172, 249);
			this.chkVersions.Name = "chkVersions";
			this.chkVersions.Size = new System.Drawing.Size(104, 16);
			this.chkVersions.TabIndex = 15;
			this.chkVersions.Text = "Allow Versions?";
			this.chkVersions.CheckedChanged += new System.EventHandler(this.chkVersions_CheckedChanged);
			// 
			// cmdDefaultPath
			// 
			this.cmdDefaultPath.Image = ((System.Drawing.Image)(resources.GetObject("cmdDefaultPath.Image")));
			this.cmdDefaultPath.Location = new System.Drawing.Point(510, 123);
			this.cmdDefaultPath.Name = "cmdDefaultPath";
			this.cmdDefaultPath.Size = new System.Drawing.Size(24, 20);
			this.cmdDefaultPath.TabIndex = 7;
			this.cmdDefaultPath.Click += new System.EventHandler(this.cmdDefaultPath_Click);
			// 
			// txtDefaultPath
			// 
			this.txtDefaultPath.Enabled = false;
			this.txtDefaultPath.Location = new System.Drawing.Point(114, 121);
			this.txtDefaultPath.Name = "txtDefaultPath";
			this.txtDefaultPath.Size = new System.Drawing.Size(390, 20);
			this.txtDefaultPath.TabIndex = 6;
			this.txtDefaultPath.TextChanged += new System.EventHandler(this.txtDefaultPath_TextChanged);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(8, 127);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(108, 16);
			this.label1.TabIndex = 44;
			this.label1.Text = "Default Image Path:";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// cmbExpiration
			// 
			this.cmbExpiration.Location = new System.Drawing.Point(12, 203);
			this.cmbExpiration.Name = "cmbExpiration";
			this.cmbExpiration.Size = new System.Drawing.Size(52, 20);
			this.cmbExpiration.TabIndex = 10;
			this.cmbExpiration.Value = new decimal(new int[] {
																 100,
																 0,
																 0,
																 0});
			this.cmbExpiration.ValueChanged += new System.EventHandler(this.cmbExpiration_ValueChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 43);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(80, 16);
			this.label15.TabIndex = 42;
			this.label15.Text = "Proxy Server:";
			// 
			// txtProxy
			// 
			this.txtProxy.Location = new System.Drawing.Point(92, 43);
			this.txtProxy.Name = "txtProxy";
			this.txtProxy.Size = new System.Drawing.Size(442, 20);
			this.txtProxy.TabIndex = 2;
			this.txtProxy.TextChanged += new System.EventHandler(this.txtProxy_TextChanged);
			// 
			// cmdCheckLogin
			// 
			this.cmdCheckLogin.Image = ((System.Drawing.Image)(resources.GetObject("cmdCheckLogin.Image")));
			this.cmdCheckLogin.Location = new System.Drawing.Point(434, 149);
			this.cmdCheckLogin.Name = "cmdCheckLogin";
			this.cmdCheckLogin.Size = new System.Drawing.Size(100, 24);
			this.cmdCheckLogin.TabIndex = 12;
			this.cmdCheckLogin.Click += new System.EventHandler(this.cmdCheckLogin_Click);
			// 
			// cmbTimeout
			// 
			this.cmbTimeout.Increment = new decimal(new int[] {
																  500,
																  0,
																  0,
																  0});
			this.cmbTimeout.Location = new System.Drawing.Point(172, 211);
			this.cmbTimeout.Maximum = new decimal(new int[] {
																10000,
																0,
																0,
																0});
			this.cmbTimeout.Minimum = new decimal(new int[] {
																3000,
																0,
																0,
																0});
			this.cmbTimeout.Name = "cmbTimeout";
			this.cmbTimeout.Size = new System.Drawing.Size(68, 20);
			this.cmbTimeout.TabIndex = 11;
			this.cmbTimeout.Value = new decimal(new int[] {
															  3000,
															  0,
															  0,
															  0});
			this.cmbTimeout.ValueChanged += new System.EventHandler(this.cmbTimeout_ValueChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(169, 190);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(104, 16);
			this.label13.TabIndex = 37;
			this.label13.Text = "Login Timeout (ms)";
			// 
			// cmdLoaderPath
			// 
			this.cmdLoaderPath.Image = ((System.Drawing.Image)(resources.GetObject("cmdLoaderPath.Image")));
			this.cmdLoaderPath.Location = new System.Drawing.Point(510, 97);
			this.cmdLoaderPath.Name = "cmdLoaderPath";
			this.cmdLoaderPath.Size = new System.Drawing.Size(24, 20);
			this.cmdLoaderPath.TabIndex = 5;
			this.cmdLoaderPath.Click += new System.EventHandler(this.cmdLoaderPath_Click);
			// 
			// txtLoaderPath
			// 
			this.txtLoaderPath.Enabled = false;
			this.txtLoaderPath.Location = new System.Drawing.Point(92, 95);
			this.txtLoaderPath.Name = "txtLoaderPath";
			this.txtLoaderPath.Size = new System.Drawing.Size(412, 20);
			this.txtLoaderPath.TabIndex = 4;
			this.txtLoaderPath.TextChanged += new System.EventHandler(this.txtLoaderPath_TextChanged);
			// 
			// label11
			// 
			this.label11.ForeColor = System.Drawing.Color.Red;
			this.label11.Location = new System.Drawing.Point(8, 101);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(84, 16);
			this.label11.TabIndex = 33;
			this.label11.Text = "DsAxess Path:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(68, 203);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 28);
			this.label6.TabIndex = 29;
			this.label6.Text = "0 = no expiration";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(320, 149);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(100, 20);
			this.txtPassword.TabIndex = 9;
			this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(88, 150);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(132, 20);
			this.txtLogin.TabIndex = 8;
			this.txtLogin.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
			// 
			// label12
			// 
			this.label12.ForeColor = System.Drawing.Color.Red;
			this.label12.Location = new System.Drawing.Point(250, 152);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 16);
			this.label12.TabIndex = 11;
			this.label12.Text = "Password:";
			// 
			// label10
			// 
			this.label10.ForeColor = System.Drawing.Color.Red;
			this.label10.Location = new System.Drawing.Point(9, 153);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 16);
			this.label10.TabIndex = 9;
			this.label10.Text = "User Name:";
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label8.Location = new System.Drawing.Point(12, 187);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.TabIndex = 7;
			this.label8.Text = "Expiration (years):";
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(92, 19);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(442, 20);
			this.txtServer.TabIndex = 1;
			this.txtServer.TextChanged += new System.EventHandler(this.txtServer_TextChanged);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(8, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Target Server:";
			// 
			// cmdResizeCols
			// 
			this.cmdResizeCols.Image = ((System.Drawing.Image)(resources.GetObject("cmdResizeCols.Image")));
			this.cmdResizeCols.Location = new System.Drawing.Point(774, 430);
			this.cmdResizeCols.Name = "cmdResizeCols";
			this.cmdResizeCols.Size = new System.Drawing.Size(104, 20);
			this.cmdResizeCols.TabIndex = 30;
			this.cmdResizeCols.Click += new System.EventHandler(this.cmdResizeCols_Click);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 633);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(890, 22);
			this.statusBar1.TabIndex = 18;
			// 
			// grpHierarchy
			// 
			this.grpHierarchy.Controls.Add(this.cmdDownNode);
			this.grpHierarchy.Controls.Add(this.cmdUpNode);
			this.grpHierarchy.Controls.Add(this.cmdTreeClear);
			this.grpHierarchy.Controls.Add(this.cmdTreeEditNode);
			this.grpHierarchy.Controls.Add(this.cmdTreeDeleteNode);
			this.grpHierarchy.Controls.Add(this.cmdTreeMapFile);
			this.grpHierarchy.Controls.Add(this.cmdTreePropertyLevel);
			this.grpHierarchy.Controls.Add(this.cmdTreeSubCol);
			this.grpHierarchy.Controls.Add(this.cmdTreeAddSubLevel);
			this.grpHierarchy.Controls.Add(this.cmdTreeDefault);
			this.grpHierarchy.Controls.Add(this.cmdTreeRoot);
			this.grpHierarchy.Controls.Add(this.treeView);
			this.grpHierarchy.ForeColor = System.Drawing.Color.Red;
			this.grpHierarchy.Location = new System.Drawing.Point(554, 4);
			this.grpHierarchy.Name = "grpHierarchy";
			this.grpHierarchy.Size = new System.Drawing.Size(324, 418);
			this.grpHierarchy.TabIndex = 19;
			this.grpHierarchy.TabStop = false;
			this.grpHierarchy.Text = "Hierarchy Mapping";
			// 
			// cmdDownNode
			// 
			this.cmdDownNode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdDownNode.Image = ((System.Drawing.Image)(resources.GetObject("cmdDownNode.Image")));
			this.cmdDownNode.Location = new System.Drawing.Point(284, 100);
			this.cmdDownNode.Name = "cmdDownNode";
			this.cmdDownNode.Size = new System.Drawing.Size(32, 38);
			this.cmdDownNode.TabIndex = 27;
			this.cmdDownNode.Click += new System.EventHandler(this.cmdDownNode_Click);
			// 
			// cmdUpNode
			// 
			this.cmdUpNode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdUpNode.Image = ((System.Drawing.Image)(resources.GetObject("cmdUpNode.Image")));
			this.cmdUpNode.Location = new System.Drawing.Point(284, 48);
			this.cmdUpNode.Name = "cmdUpNode";
			this.cmdUpNode.Size = new System.Drawing.Size(32, 38);
			this.cmdUpNode.TabIndex = 26;
			this.cmdUpNode.Click += new System.EventHandler(this.cmdUpNode_Click);
			// 
			// cmdTreeClear
			// 
			this.cmdTreeClear.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreeClear.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreeClear.Image")));
			this.cmdTreeClear.Location = new System.Drawing.Point(189, 356);
			this.cmdTreeClear.Name = "cmdTreeClear";
			this.cmdTreeClear.Size = new System.Drawing.Size(72, 44);
			this.cmdTreeClear.TabIndex = 28;
			this.cmdTreeClear.Click += new System.EventHandler(this.cmdTreeClear_Click);
			// 
			// cmdTreeEditNode
			// 
			this.cmdTreeEditNode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreeEditNode.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreeEditNode.Image")));
			this.cmdTreeEditNode.Location = new System.Drawing.Point(189, 260);
			this.cmdTreeEditNode.Name = "cmdTreeEditNode";
			this.cmdTreeEditNode.Size = new System.Drawing.Size(72, 44);
			this.cmdTreeEditNode.TabIndex = 26;
			this.cmdTreeEditNode.Click += new System.EventHandler(this.cmdTreeEditNode_Click);
			// 
			// cmdTreeDeleteNode
			// 
			this.cmdTreeDeleteNode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreeDeleteNode.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreeDeleteNode.Image")));
			this.cmdTreeDeleteNode.Location = new System.Drawing.Point(189, 308);
			this.cmdTreeDeleteNode.Name = "cmdTreeDeleteNode";
			this.cmdTreeDeleteNode.Size = new System.Drawing.Size(72, 44);
			this.cmdTreeDeleteNode.TabIndex = 27;
			this.cmdTreeDeleteNode.Click += new System.EventHandler(this.cmdTreeDeleteNode_Click);
			// 
			// cmdTreeMapFile
			// 
			this.cmdTreeMapFile.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreeMapFile.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreeMapFile.Image")));
			this.cmdTreeMapFile.Location = new System.Drawing.Point(29, 380);
			this.cmdTreeMapFile.Name = "cmdTreeMapFile";
			this.cmdTreeMapFile.Size = new System.Drawing.Size(146, 22);
			this.cmdTreeMapFile.TabIndex = 25;
			this.cmdTreeMapFile.Click += new System.EventHandler(this.cmdTreeMapFile_Click);
			// 
			// cmdTreePropertyLevel
			// 
			this.cmdTreePropertyLevel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreePropertyLevel.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreePropertyLevel.Image")));
			this.cmdTreePropertyLevel.Location = new System.Drawing.Point(29, 356);
			this.cmdTreePropertyLevel.Name = "cmdTreePropertyLevel";
			this.cmdTreePropertyLevel.Size = new System.Drawing.Size(146, 22);
			this.cmdTreePropertyLevel.TabIndex = 24;
			this.cmdTreePropertyLevel.Click += new System.EventHandler(this.cmdTreePropertyLevel_Click);
			// 
			// cmdTreeSubCol
			// 
			this.cmdTreeSubCol.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreeSubCol.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreeSubCol.Image")));
			this.cmdTreeSubCol.Location = new System.Drawing.Point(29, 332);
			this.cmdTreeSubCol.Name = "cmdTreeSubCol";
			this.cmdTreeSubCol.Size = new System.Drawing.Size(146, 22);
			this.cmdTreeSubCol.TabIndex = 23;
			this.cmdTreeSubCol.Click += new System.EventHandler(this.cmdTreeSubCol_Click);
			// 
			// cmdTreeAddSubLevel
			// 
			this.cmdTreeAddSubLevel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreeAddSubLevel.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreeAddSubLevel.Image")));
			this.cmdTreeAddSubLevel.Location = new System.Drawing.Point(29, 308);
			this.cmdTreeAddSubLevel.Name = "cmdTreeAddSubLevel";
			this.cmdTreeAddSubLevel.Size = new System.Drawing.Size(146, 22);
			this.cmdTreeAddSubLevel.TabIndex = 22;
			this.cmdTreeAddSubLevel.Click += new System.EventHandler(this.cmdTreeAddSubLevel_Click);
			// 
			// cmdTreeDefault
			// 
			this.cmdTreeDefault.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreeDefault.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreeDefault.Image")));
			this.cmdTreeDefault.Location = new System.Drawing.Point(29, 284);
			this.cmdTreeDefault.Name = "cmdTreeDefault";
			this.cmdTreeDefault.Size = new System.Drawing.Size(146, 22);
			this.cmdTreeDefault.TabIndex = 21;
			this.cmdTreeDefault.Click += new System.EventHandler(this.cmdTreeDefault_Click);
			// 
			// cmdTreeRoot
			// 
			this.cmdTreeRoot.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdTreeRoot.Image = ((System.Drawing.Image)(resources.GetObject("cmdTreeRoot.Image")));
			this.cmdTreeRoot.Location = new System.Drawing.Point(29, 260);
			this.cmdTreeRoot.Name = "cmdTreeRoot";
			this.cmdTreeRoot.Size = new System.Drawing.Size(146, 22);
			this.cmdTreeRoot.TabIndex = 20;
			this.cmdTreeRoot.Click += new System.EventHandler(this.cmdTreeRoot_Click);
			// 
			// treeView
			// 
			this.treeView.FullRowSelect = true;
			this.treeView.HideSelection = false;
			this.treeView.Location = new System.Drawing.Point(8, 20);
			this.treeView.Name = "treeView";
			this.treeView.ShowPlusMinus = false;
			this.treeView.ShowRootLines = false;
			this.treeView.Size = new System.Drawing.Size(272, 234);
			this.treeView.TabIndex = 16;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.ParentChanged += new System.EventHandler(this.treeView_ParentChanged);
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem3,
																					  this.menuItem4,
																					  this.menuItem5,
																					  this.menuItem6,
																					  this.menuItem7,
																					  this.menuItem8});
			this.menuItem1.Text = "&Template";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "&New...";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			this.menuItem2.Select += new System.EventHandler(this.menuItem2_Select);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "&Open...";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "&Save";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "Save As...";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 5;
			this.menuItem7.Text = "-";
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 6;
			this.menuItem8.Text = "&Close";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblTemplateName);
			this.groupBox1.Location = new System.Drawing.Point(8, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(540, 55);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Template Name:";
			// 
			// lblTemplateName
			// 
			this.lblTemplateName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTemplateName.Location = new System.Drawing.Point(12, 20);
			this.lblTemplateName.Name = "lblTemplateName";
			this.lblTemplateName.Size = new System.Drawing.Size(492, 20);
			this.lblTemplateName.TabIndex = 0;
			// 
			// frmTemplate
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(890, 655);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grpHierarchy);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.cmdResizeCols);
			this.Controls.Add(this.grpDocushare);
			this.Controls.Add(this.gridFields);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Menu = this.mainMenu1;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTemplate";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Template Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmTemplate_Closing);
			this.Load += new System.EventHandler(this.frmTemplate_Load);
			this.Activated += new System.EventHandler(this.frmTemplate_Activated);
			((System.ComponentModel.ISupportInitialize)(this.gridFields)).EndInit();
			this.grpDocushare.ResumeLayout(false);
			this.grpDocushare.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbLoadDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbMaxVersions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbExpiration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTimeout)).EndInit();
			this.grpHierarchy.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		private void frmTemplate_Load(object sender, System.EventArgs e)
		{
			statusBar1.ShowPanels=true;
			// Panels[0] is the message line that ValidateTemplate and
			// gridFields_CurrentCellChanged write to. It is created here, when the form loads, and
			// sized to the whole bar.
			StatusBarPanel panel=new StatusBarPanel();
			statusBar1.Panels.Add(panel);
			statusBar1.Panels[0].Width=statusBar1.Width;
			bDirty=false;
		}

		#region Init



		/// <summary>
		/// 
		/// </summary>
		private void InitializeDataSet()
		{
			//
			// load template
			//
			lblTemplateName.Text="";
			// Puts the connection fields, options and hierarchy back to the values a fresh
			// template starts with. LoadTemplate and CreateNewTemplate call this before filling
			// the form.
			txtServer.Text="";
			txtProxy.Text="";
			txtDomain.Text="";
			txtLoaderPath.Text="";
			txtDefaultPath.Text="";
			txtLogin.Text="";
			txtPassword.Text="";
			// Starts at 0, which the form labels as no expiration, rather than the 100 set in
			// InitializeComponent.
			cmbExpiration.Value=0;
			// 3000 is this control's minimum; a NumericUpDown value outside Minimum to Maximum
			// throws.
			cmbTimeout.Value=3000;
			chkLoadType.Checked=false;
			chkVersions.Checked=false;
			chkCreateHierarchy.Checked=true;
			// Index into the item list added in InitializeComponent (BMP, GIF, JPG, PNG, TIF,
			// PDF), so reordering those items changes which extension a fresh template gets.
			cmbFileExt.SelectedIndex=5;	// pdf 
			chkRenameFiles.Checked=true;
			chkDeleteFiles.Checked=false;
			chkShowReport.Checked=true;
			chkSelectContent.Checked=false;
			cmbLoadDelay.Value=0;
			cmbMaxVersions.Value=4;
			sDefaultCol="";
			// With the tree emptied and Create Hierarchy checked, EnableTreeButtons leaves only
			// the Root and Map File buttons enabled.
			treeView.Nodes.Clear();
			EnableTreeButtons();
			// Removes the rows but keeps the table and its columns, so the grid stays bound.
			dataResult.Clear();
            // Comes last because the control writes above have already set the flag through their
            // change handlers.
            bDirty = false;
		}

		/// <summary>
		/// / Add the property defs back into tree view templates
		/// </summary>
		/// <param name="val"></param>
		private void AddItemToFieldSelectors(string val)
		{
		}

		/// <summary>
		/// create rows for viewing fields. 
		/// </summary>
		/// <returns></returns>
		private void SetUpDataGrid()
		{

			//
			// User drop downs
			//
			DataTable dtType= new DataTable("Data Type");
			// Lookup list behind the Data Type drop-down. 'List' is the value that
			// gridFields_CurrentCellChanged and ValidateTemplate test for, and 'String' is the
			// column default set below.
			dtType.Columns.Add("Data Type", typeof(String));
			DataRow newRow=dtType.NewRow();
			newRow["Data Type"]="String";
			dtType.Rows.Add(newRow);
			newRow=dtType.NewRow();
			newRow["Data Type"]="Integer";
			dtType.Rows.Add(newRow);
			newRow=dtType.NewRow();
			newRow["Data Type"]="Float";
			dtType.Rows.Add(newRow);
			newRow=dtType.NewRow();
			newRow["Data Type"]="Date";
			dtType.Rows.Add(newRow);
			newRow=dtType.NewRow();
			newRow["Data Type"]="Time";
			dtType.Rows.Add(newRow);
			newRow=dtType.NewRow();
			newRow["Data Type"]="DateTime";
			dtType.Rows.Add(newRow);
			newRow=dtType.NewRow();
			newRow["Data Type"]="List";
			dtType.Rows.Add(newRow);

			DataView dv1= new DataView(dtType);

			//
			// create the grid table style and columns
			// The table style must have the name of the DataMember
			//
			DataGridTableStyle ts1 = new DataGridTableStyle();

			// 1st
			DataGridTextBoxColumn dgcs0=new DataGridTextBoxColumn();
			// Each MappingName must equal the name of a DataColumn added below, because that name
			// is how the style finds its column.
			dgcs0.HeaderText="Docushare Property"; 
			dgcs0.MappingName="Docushare Property";
			dgcs0.Width=200;
			ts1.GridColumnStyles.Add(dgcs0);

			// 2nd
			DataGridTextBoxColumn dgcs1=new DataGridTextBoxColumn();
			dgcs1.HeaderText="Property Label"; 
			dgcs1.MappingName="Property Label";
			dgcs1.Width=200;
			ts1.GridColumnStyles.Add(dgcs1);
			
			// 3rd
			DataGridComboBoxColumn  comboBoxColumn1 = new DataGridComboBoxColumn(ComboBoxStyle.DropDownList); 
			comboBoxColumn1.HeaderText="Data Type";
			comboBoxColumn1.MappingName = "Data Type";
			comboBoxColumn1.Width=200;
			// The drop-down shows and stores the same Data Type text, so the cell holds the type
			// name itself.
			comboBoxColumn1.cbValues.DataSource=dv1;
			comboBoxColumn1.cbValues.DisplayMember="Data Type";
			comboBoxColumn1.cbValues.ValueMember="Data Type";
			// Rows are made as tall as the drop-down so that it fits inside a cell.
			ts1.PreferredRowHeight= comboBoxColumn1.cbValues.Height;
			ts1.GridColumnStyles.Add(comboBoxColumn1);

			// 4th
			DataGridTextBoxColumn dgcs3=new DataGridTextBoxColumn();
			dgcs3.HeaderText="Length";
			dgcs3.MappingName="Length";
			dgcs3.Width=200;
			dgcs3.ReadOnly=false;
			ts1.GridColumnStyles.Add(dgcs3);

			// 5th
			DataGridBoolColumn dgcs4=new DataGridBoolColumn();
			dgcs4.HeaderText="Required"; 
			dgcs4.MappingName="Required";
			dgcs4.Width=200;
			ts1.GridColumnStyles.Add(dgcs4);
			
			// 6th
			DataGridBoolColumn dgcs5=new DataGridBoolColumn();
			dgcs5.HeaderText="Include"; 
			dgcs5.MappingName="Include";
			dgcs5.Width=200;
			ts1.GridColumnStyles.Add(dgcs5);

			// 7th
			DataGridBoolColumn dgcs6=new DataGridBoolColumn();
			dgcs6.HeaderText="Display"; 
			dgcs6.MappingName="Display";
			dgcs6.Width=200;
			ts1.GridColumnStyles.Add(dgcs6);

			// 8th
			DataGridTextBoxColumn dgcs7=new DataGridTextBoxColumn();
			dgcs7.HeaderText="Order"; 
			dgcs7.MappingName="Order";
			dgcs7.Width=200;
			dgcs7.ReadOnly=false;
			ts1.GridColumnStyles.Add(dgcs7);

			// 9th
			DataGridBoolColumn dgcs8=new DataGridBoolColumn();
			dgcs8.HeaderText="Expression"; 
			dgcs8.MappingName="Expression";
			dgcs8.Width=200;
			ts1.GridColumnStyles.Add(dgcs8);

			// 10th
			DataGridTextBoxColumn dgcs9=new DataGridTextBoxColumn();
			dgcs9.HeaderText="Expression Value";
			dgcs9.MappingName="Expression Value";
			dgcs9.Width=200;
			// Read-only here and on the DataColumn below. The cell changes only through the list
			// and expression dialogs in gridFields_CurrentCellChanged, which lift ReadOnly around
			// their write.
			dgcs9.ReadOnly=true;
			ts1.GridColumnStyles.Add(dgcs9);

			// Map the TableStyle to the table
			ts1.MappingName=TableName;

			//
			// create the actual table
			//
			dataResult.Tables.Clear();
			// The table is dropped and rebuilt each time, because CreateNewTemplate calls this
			// again for a fresh template.
			dataResult.Tables.Add(TableName);
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Docushare Property", typeof(System.String)));
				// These defaults give a new row empty text, data type String and false flags.
				dataResult.Tables[TableName].Columns[GRID_PROPERTY_COLUMN].DefaultValue="";
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Property Label", typeof(System.String)));
				dataResult.Tables[TableName].Columns[GRID_LABEL_COLUMN].DefaultValue="";
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Data Type", typeof(System.String)));
				dataResult.Tables[TableName].Columns[GRID_DATATYPE_COLUMN].DefaultValue="String";
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Length", typeof(System.String)));
				dataResult.Tables[TableName].Columns[GRID_LENGTH_COLUMN].DefaultValue="";
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Required", typeof(System.Boolean)));
				dataResult.Tables[TableName].Columns[GRID_REQUIRED_COLUMN].DefaultValue=false;
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Include", typeof(System.Boolean)));
				dataResult.Tables[TableName].Columns[GRID_INCLUDE_COLUMN].DefaultValue=false;
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Display", typeof(System.Boolean)));
				dataResult.Tables[TableName].Columns[GRID_DISPLAY_COLUMN].DefaultValue=false;
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Order", typeof(System.String)));
				dataResult.Tables[TableName].Columns[GRID_ORDER_COLUMN].DefaultValue="";
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Expression", typeof(System.Boolean)));
				dataResult.Tables[TableName].Columns[GRID_EXPRESSION_COLUMN].DefaultValue=false;
			dataResult.Tables[TableName].Columns.Add(new DataColumn("Expression Value", typeof(System.String)));
				dataResult.Tables[TableName].Columns[GRID_EXPRESSION_VALUE_COLUMN].DefaultValue="";
				// Read-only at the data level too, so any write to this column throws unless
				// ReadOnly is lifted first.
				dataResult.Tables[TableName].Columns[GRID_EXPRESSION_VALUE_COLUMN].ReadOnly=true;


			//
			// Add the TableStyle to the DataGrid TableStyles
			// Refer to the MappingName. Only need to do once for each time the grid is reloaded.
			//
			gridFields.TableStyles.Clear();
			gridFields.TableStyles.Add(ts1);

			//
			// Bind the table itself: bound to the DataSet, Mono's DataGrid drops the style's columns
			//
			gridFields.DataSource=dataResult.Tables[TableName];

			//
			// Setup event for new rows
			//
			dataResult.Tables[TableName].ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.frmTemplate_ColumnChanged);
			// Cell edits mark the form dirty through ColumnChanged. Both deletion events go to one
			// handler, which tells them apart by the row's state.
			dataResult.Tables[TableName].RowDeleting += new System.Data.DataRowChangeEventHandler(this.frmTemplate_RowDeleting);
			dataResult.Tables[TableName].RowDeleted += new System.Data.DataRowChangeEventHandler(this.frmTemplate_RowDeleting);

			// Fetched after DataSource is set, so it belongs to the table just bound.
			_currencyManager = (System.Windows.Forms.CurrencyManager)this.BindingContext[gridFields.DataSource, gridFields.DataMember];

		}

		/// <summary>
		/// 
		/// </summary>
		private void LoadInitialDataSet()
		{
			//
			// reset the original binding to the dataset
			//
			gridFields.DataSource=dataResult.Tables[TableName];

			//
			// See if we are allowed to add a New Row in the grid
			//
			myDV=((System.Data.DataTable)gridFields.DataSource).DefaultView;
			// No append row until a template is created or opened.
			myDV.AllowNew=false;

			//
			// Auto size the columns
			//
			ResizeGridColumns(gridFields);
		}

		/// <summary>
		/// 
		/// </summary>
		private void LoadDefaultDataSet()
		{
			/*
			 *	here is the data structure
			 *	row0	obj_type		|	entry
				row1	obj_name		|	name1
				row2	obj_label		|	desc1
				row3	obj_length		|	5
				row4	obj_required	|	false
				row5	obj_include		|	true
				row6	obj_display		|	true
				row7	obj_order		|	0	
			*/
			string[] data0={"filename","Load File Name","String","","true","true","false",""};
			string[] data1={"title","Title","String","","true","true","true",""};
			string[] data2={"summary","Summary","String","","false","false","true",""};
			string[] data3={"description","Description","String","","false","false","true",""};
			string[] data4={"keywords","Keywords","String","","false","false","true",""};
			string[] data5={"author","Author","String","","false","false","true",""};

			// set the source to this table.
			//
			gridFields.DataSource=dataResult.Tables[TableName];

			// The grid's source was reset just above, so this is the view of the newly built
			// table.
			myDV=((System.Data.DataTable)gridFields.DataSource).DefaultView;
			// AllowNew goes on before the rows: Mono's DataGrid, given a first row while AllowNew
			// is off, never moves its current cell again.
			myDV.AllowNew=true;

			// Rows are appended to whatever is already in the table; CreateNewTemplate runs
			// SetUpDataGrid first, so the table starts empty. Their empty Order values make
			// SaveTemplate write them in grid order.
			dataResult.Tables[TableName].Rows.Add(data0);
			dataResult.Tables[TableName].Rows.Add(data1);
			dataResult.Tables[TableName].Rows.Add(data2);
			dataResult.Tables[TableName].Rows.Add(data3);
			dataResult.Tables[TableName].Rows.Add(data4);
			dataResult.Tables[TableName].Rows.Add(data5);
			ResizeGridColumns(gridFields);	
		}

		#endregion

		#region grid stuff
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public System.Data.DataTable getDataTable()
		{
			// Returns the table the grid is bound to, which is the same object as dataResult's
			// Template table.
			return (System.Data.DataTable)gridFields.DataSource;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public System.Data.DataRow getRow(string id)
		{
			// Linear search on the displayed property cell that returns the first exact,
			// case-sensitive match, or null if none matches. Grid row i is taken to be table row
			// i, which relies on sorting being turned off on the grid.
			for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
			{
				if (gridFields[i,GRID_PROPERTY_COLUMN].ToString().Equals(id))
				{
					return ((System.Data.DataTable)gridFields.DataSource).Rows[i];
				}
			}
			return null;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private void ResizeGridColumns(System.Windows.Forms.DataGrid dg)
		{
			try
			{
				Type  dgType = dg.GetType();
				// ColAutoResize is a non-public DataGrid method reached by reflection. Where it is
				// missing, as in Mono, each column is fitted to its header and cell texts; other
				// exceptions are only traced.
				System.Reflection.MethodInfo BestFitColMethod = dgType.GetMethod("ColAutoResize",System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				if (BestFitColMethod==null)
				{
					// Fallback path: the single table style from SetUpDataGrid supplies the
					// columns and their headers.
					GridColumnStylesCollection styles=dg.TableStyles[0].GridColumnStyles;
					for (int col=0;col<styles.Count;col++)
					{
						int width=TextRenderer.MeasureText(styles[col].HeaderText,dg.HeaderFont).Width;
						for (int i=0;i<((System.Data.DataTable)dg.DataSource).Rows.Count;i++)
						{
							width=Math.Max(width,TextRenderer.MeasureText(dg[i,col].ToString(),dg.Font).Width);
						}
						// Adds 8 pixels of padding to the widest text. For example, a header 60
						// wide and cells up to 90 wide give a column 98 wide.
						styles[col].Width=width+8;
					}
					return;
				}
				// The reflection path resizes only the columns currently scrolled into view.
				for(int col=dg.FirstVisibleColumn;col<dg.FirstVisibleColumn+dg.VisibleColumnCount;col++)
				{
					BestFitColMethod.Invoke(dg,new object[]{col});
				}
			}
			catch(Exception ex)
			{
				Trace.Write("Failed Resizing Columns: "+ex.ToString());
			}
		}

		#endregion

		#region Button OnEvent Code
		private void cmdResizeCols_Click(object sender, System.EventArgs e)
		{
			ResizeGridColumns(gridFields);
		}

		private void cmdCheckLogin_Click(object sender, System.EventArgs e)
		{
			// The checks run in order, and the first empty field stops with a message. The proxy
			// and domain may be left empty.
			if (txtServer.Text.ToString().Equals(""))
			{
				MessageBox.Show(this,"Server string must not be null",Application.ProductName+" Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (txtLogin.Text.ToString().Equals(""))
			{
				MessageBox.Show(this,"User name string must not be null",Application.ProductName+" Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (txtPassword.Text.ToString().Equals(""))
			{
				MessageBox.Show(this,"Password string must not be null",Application.ProductName+" Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (txtLoaderPath.Text.ToString().Equals(""))
			{
				MessageBox.Show(this,"Loader Path must not be null",Application.ProductName+" Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The loader executable must exist before a login attempt, since its path is passed to
			// ValidateLogin.
			if (!File.Exists(txtLoaderPath.Text.ToString()))
			{
				MessageBox.Show(this,"Loader Path "+txtLoaderPath.Text.ToString()+" does not exist",Application.ProductName+" Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			Cursor.Current=Cursors.WaitCursor;

			// The result is read from dsp_bLoginValidated right after construction. The timeout is
			// the spin box value in milliseconds, between 3000 and 10000.
			DocuShareLib.ValidateLogin ddl=new DocuShareLib.ValidateLogin(txtServer.Text.ToString(),
												txtProxy.Text.ToString(),
												txtDomain.Text.ToString(),
												txtLogin.Text.ToString(),
												txtPassword.Text.ToString(),
												txtLoaderPath.Text.ToString(),
												Convert.ToInt32(cmbTimeout.Value));
			if (ddl.dsp_bLoginValidated)
			{
				MessageBox.Show(this,"Login successful",Application.ProductName+" Login Validation ",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show(this,"Login failed. Check server, username, password, domain, loader path",
					Application.ProductName+" Login Validation Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			ddl=null;	
			Cursor.Current=Cursors.Default;
		}
		#endregion

		#region GridField OnEvents
		private void grpDocushare_Enter(object sender, System.EventArgs e)
		{
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
		}

		private void gridFields_Enter(object sender, System.EventArgs e)
		{
		}

		private void gridFields_Click(object sender, System.EventArgs e)
		{

		}

		private void gridFields_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private bool isRootNode(System.Windows.Forms.TreeNode n)
		{
			if (n==null) return false;

			// The marker has to follow some text: IndexOf > 0 rejects a title that starts with
			// '<Root>', which the Root button never produces.
			if (n.Text.IndexOf("<Root>")>0)
			{
				return true;
			}
			return false;
		}

		private bool hasRootNode()
		{
			// The first top-level node and its subtree are searched with FindNodeByTitle's loose
			// matching, so any title there containing '<root>' in any case counts.
			if (treeView.Nodes.Count==0)
			{
				return false;
			}
			// search as a substring, not exact
			if (FindNodeByTitle(treeView.Nodes[0]," <Root>",true)==null)
			{
				return false;
			}
			return true;
		}

		private bool hasDefaultNode()
		{
			// Same search as hasRootNode, but for '<default>'. It keeps the Default node single
			// and lets ValidateTemplate match it against the Create Hierarchy setting.
			if (treeView.Nodes.Count==0)
			{
				return false;
			}
			// search as a substring, not exact
			if (FindNodeByTitle(treeView.Nodes[0]," <Default>",true)==null)
			{
				return false;
			}
			return true;
		}

		private bool hasFileNameNode()
		{
			if (treeView.Nodes.Count==0)
			{
				return false;
			}
			// The target '<FileName>' becomes '<filename>' when lowercased. A property node made
			// from a property named filename, shown as '<filename>', therefore also counts as the
			// mapped-file node.
			if (FindNodeByTitle(treeView.Nodes[0],"<FileName>",true)==null)
			{
				return false;
			}
			return true;
		}
		#endregion
		
		#region Click events

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private void cmdTreeRoot_Click(object sender, System.EventArgs e)
		{

			// The tree has at most one Root node, so the button does nothing once one exists.
			if (hasRootNode())
			{
				return;
			}
			string treeText="";
			string collname="";
			string collhandle="";
			// CollectionFrm.Show fills the name and handle through its ref arguments; an empty
			// value in either cancels.
			CollectionFrm.Show(ref collname, ref collhandle);
			if (collname.Equals(""))
			{
				return;
			}
			if (collhandle.Equals(""))
			{
				return;
			}
			// For name 'Customers' and handle 'c868' the node text is 'Customers (c868) <Root>'.
			// The marker at the end is what isRootNode and hasRootNode look for.
			treeText=collname.Trim()+" ("+collhandle.Trim()+") <Root>";
			treeView.Nodes.Add(new TreeNode(treeText));
			// EnableTreeButtons keeps this button off for as long as hasRootNode finds the node.
			cmdTreeRoot.Enabled=false;
			bDirty=true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private void cmdTreeDeleteNode_Click(object sender, System.EventArgs e)
		{
			if (treeView.SelectedNode==null)
			{
				return;
			}
			// Mono's TreeNodeCollection.Remove finds only its own nodes, so the selected node
			// removes itself, at any level.
			treeView.SelectedNode.Remove();
			// Deleting the Root, Default or FileName node re-enables the button that adds that
			// node.
			EnableTreeButtons();
			bDirty=true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdTreeDefault_Click(object sender, System.EventArgs e)
		{

			// A selected node is required, even though the Default node is always added under the
			// first top-level node and not under the selection.
			if (treeView.SelectedNode==null)
			{
				return;
			}
			// Only one Default node is allowed.
			if (hasDefaultNode())
			{
				return;
			}
			string treeText="";
			string collname="";
			string collhandle="";
			CollectionFrm.Show(ref collname, ref collhandle);
			if (collname.Equals(""))
			{
				return;
			}
			if (collhandle.Equals(""))
			{
				return;
			}

			treeText=collname.Trim()+" ("+collhandle.Trim()+") <Default>";
			AddSubNode(treeText, treeView.Nodes[0]);	// child node from root
			cmdTreeDefault.Enabled=false;
			bDirty=true;

			// Reads the handle back out of the same text, so pDefaultCol reflects the new node
			// straight away.
			SetDefaultCollectionHandle(treeText);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdTreeAddSubLevel_Click(object sender, System.EventArgs e)
		{
			string sInputBoxValue="";
			if (treeView.SelectedNode==null)
			{
				return;
			}

			// The name is free text and is stored without markers, so ValidateTreeHierarchyNode
			// does not check it against the property list.
			InputBox.Show("Create a new node", sTreeCollectionComment ,ref sInputBoxValue);

			if (sInputBoxValue.Equals(""))
			{
				return ;
			}

			// AddSubNode selects the parent afterwards, so repeated clicks add siblings under the
			// same node.
			AddSubNode(sInputBoxValue, treeView.SelectedNode);
			bDirty=true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdTreeSubCol_Click(object sender, System.EventArgs e)
		{
			if (treeView.SelectedNode==null)
			{
				return;
			}
			string sInputBoxValue="";
			if (treeView.SelectedNode==null)
			{
				return;
			}
			// The prompt is given the current property names from pDocushareProperties to choose
			// from.
			InputBox.Show(pDocushareProperties, sTreeSubCollectionComment ,ref sInputBoxValue);
			if (sInputBoxValue.Equals(""))
			{
				return ;
			}
			// append <SubCol> to distinguish between mapped subcollection
			sInputBoxValue=sInputBoxValue.Trim()+" <SubCol>";
			// For the property 'title' the node reads 'title <SubCol>'. ValidateTreeHierarchyNode
			// strips the suffix and looks 'title' up in the property list.
			AddSubNode(sInputBoxValue, treeView.SelectedNode);
			bDirty=true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdTreePropertyLevel_Click(object sender, System.EventArgs e)
		{

			if (treeView.SelectedNode==null)
			{
				return;
			}
			string sInputBoxValue="";
			if (treeView.SelectedNode==null)
			{
				return;
			}
			// Uses the same property list as sub collections do.
			InputBox.Show(pDocushareProperties, sTreePropertyNodeComment ,ref sInputBoxValue);
			if (sInputBoxValue.Equals(""))
			{
				return ;
			}
			// append '< >' to distinguish between sub nodes and properties
			sInputBoxValue="<"+sInputBoxValue.Trim()+">";
			// For the property 'author' the node reads '<author>'. Validation and editing strip
			// the first and last characters to get the name back.
			AddSubNode(sInputBoxValue, treeView.SelectedNode);
			bDirty=true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdTreeMapFile_Click(object sender, System.EventArgs e)
		{
			if (treeView.SelectedNode==null)
			{
				return;
			}
			// check whether has already been added		
			if (!hasFileNameNode())
			{
				// Only one FileName node may exist under the first top-level node. It goes under
				// the selected node, and EnableTreeButtons then turns the button off.
				AddSubNode("<FileName>", treeView.SelectedNode);
				EnableTreeButtons();
				bDirty=true;
			}
			else
			{
				MessageBox.Show(this,"Mapped file node has already been specified");
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="text"></param>
		/// <param name="parentNode"></param>
		private void AddSubNode(string text, TreeNode parentNode )
		{
			// Appends the new node as the last child, expands the parent and everything below it,
			// and selects the parent rather than the child. When the selection changes,
			// treeView_AfterSelect refreshes the buttons.
			TreeNode childNode=new TreeNode(text);
			parentNode.Nodes.Add(childNode);
			parentNode.ExpandAll();
			treeView.SelectedNode = parentNode;

		}


		/// <summary>
		/// recursive search for node that matches title
		/// </summary>
		private TreeNode FindNodeByTitle(TreeNode treeNode, string nodeTitle, bool bIgnoreCase)
		{
			string currentTitle=null;
			string targetTitle=null;
			TreeNode returnNode=null;
			// The starting node is always compared in lower case. Its descendants are compared in
			// lower case only when bIgnoreCase is true, which every caller here passes.
			currentTitle=treeNode.Text.Trim().ToLower();
			targetTitle=nodeTitle.Trim().ToLower();

			// Any one of four tests is a match: the title equals the target; the title equals the
			// target without its last character; the title without its last character equals the
			// target; or the title contains the target. For the target '<filename>', the titles
			// '<filename>', '<filename' and 'x <filename> y' all match.
			if (currentTitle.Equals(targetTitle)
				|| currentTitle.Equals(targetTitle.Substring(0, targetTitle.Length-1))
				|| (currentTitle.Substring(0,currentTitle.Length - 1).Equals(targetTitle))
				|| (currentTitle.IndexOf(targetTitle)>=0)
				)
			{
				return treeNode;
			}
			// Searches depth-first in tree order: each child is tested and then its subtree,
			// before the next child, so the first match in display order wins.
			foreach (TreeNode tNode in treeNode.Nodes)
			{
				if( bIgnoreCase )
				{
					currentTitle=tNode.Text.Trim().ToLower();
					targetTitle=nodeTitle.Trim().ToLower();
				}
				else
				{
					currentTitle=tNode.Text.Trim();
					targetTitle=nodeTitle.Trim();
				}
				if (currentTitle.Equals(targetTitle)
					|| currentTitle.Equals(targetTitle.Substring(0, targetTitle.Length-1))
					|| (currentTitle.Substring(0,currentTitle.Length - 1).Equals(targetTitle))
					|| (currentTitle.IndexOf(targetTitle)>=0)
					)
				{
					return tNode;
				}
				returnNode=FindNodeByTitle(tNode, nodeTitle, bIgnoreCase);
				if( returnNode!=null )
				{
					return returnNode;
				}
			}
			return null;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdTreeEditNode_Click(object sender, System.EventArgs e)
		{			
			string outValue="";
			string comment="";
			string tmp="";
			string ins="";
			string ext="";
			bool hasPropertyList= false;

			if (treeView.SelectedNode==null)
			{
				return;
			}

			// The node's marker picks the branch. Root and Default titles are reopened in the
			// collection dialog, SubCol and '<property>' nodes in the property list, and any other
			// node except FileName in a plain text box.
			if (treeView.SelectedNode.Text.IndexOf("<Root>")>0)
			{
				comment=sTreeRootNodeComment;
				ext=" <Root>";
				tmp=treeView.SelectedNode.Text.Replace(ext,"");
				// Trace for 'Customers (c868) <Root>': removing ' <Root>' leaves 'Customers
				// (c868)', start is 9, the name is 'Customers', and the handle is the 4 characters
				// from index 11, 'c868'.
				int start=tmp.IndexOf(" (c");
				string collname=tmp.Substring(0, start);
				string collhandle=tmp.Substring(start+2,tmp.Length-start-3);
				// The dialog opens pre-filled with the current name and handle; an empty result
				// leaves the node unchanged.
				CollectionFrm.Show(ref collname, ref collhandle);
				if (collname.Equals(""))
				{
					return;
				}
				if (collhandle.Equals(""))
				{
					return;
				}
				ins=collname.Trim()+" ("+collhandle.Trim()+")"+ext;
				treeView.SelectedNode.Text=ins;
				bDirty=true;
				return;
			}
			else if (treeView.SelectedNode.Text.IndexOf("<Default>")>0)
			{
				comment=sTreeRootNodeComment;
				ext=" <Default>";
				tmp=treeView.SelectedNode.Text.Replace(ext,"");
				int start=tmp.IndexOf(" (c");
				string collname=tmp.Substring(0, start);
				string collhandle=tmp.Substring(start+2,tmp.Length-start-3);
				CollectionFrm.Show(ref collname, ref collhandle);
				if (collname.Equals(""))
				{
					return;
				}
				if (collhandle.Equals(""))
				{
					return;
				}
				ins=collname.Trim()+" ("+collhandle.Trim()+")"+ext;
				treeView.SelectedNode.Text=ins;
				bDirty=true;
				return;
			}
			else if (treeView.SelectedNode.Text.IndexOf("<SubCol>")>0)
			{
				hasPropertyList=true;
				comment=sTreeSubCollectionComment;
				ext=" <SubCol>";
				tmp=treeView.SelectedNode.Text.Replace(ext,"");
			}
			else if (treeView.SelectedNode.Text.Trim().Equals("<FileName>"))
			{
				// The FileName node's text is fixed and cannot be edited.
				return;
			}
			else
			{
				// A title starting with '<' is a property node. Its brackets are removed for
				// editing and put back through ins and ext.
				if (treeView.SelectedNode.Text.Substring(0,1).Equals("<"))
				{
					hasPropertyList=true;
					comment=sTreePropertyNodeComment;
					ins="<";
					ext=">";
					tmp=treeView.SelectedNode.Text.Substring(1,treeView.SelectedNode.Text.Length-2);
				}
				else
				{
					comment=sTreeCollectionComment;
					tmp=treeView.SelectedNode.Text;
				}
			}
			outValue=tmp;

			// input the new value
			if (hasPropertyList)
			{
				// Marker nodes are edited by choosing from the template's property names.
				InputBox.Show(pDocushareProperties, comment, ref outValue);
			}
			else
			{
				InputBox.Show("Edit Node Value", comment, ref outValue);
			}

			if (outValue.Equals(""))
			{
				return ;
			}
				

			// ins and ext restore the marker. Editing '<author>' to 'title' gives '<title>', and a
			// SubCol node gets ' <SubCol>' back; for plain nodes both are empty.
			outValue=ins+outValue.Trim()+ext;
			treeView.SelectedNode.Text=outValue;
			bDirty=true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			if (!ValidateTemplate())
			{
				MessageBox.Show(this,"Validation Errors found. Please fix and save.",
					"Validation Errors!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private bool ValidateTemplate()
		{
			bool required=false, display=false, include=false, hasExpression=false;
			// the hierarchy must have root
			if (treeView.Nodes.Count==0)
			{
				// The checks run in a fixed order. The first failure writes its message to the
				// status bar and returns false, and success clears the message.
				statusBar1.Panels[0].Text="A root note for Hierarchy Mapping must be specified. Required";
				return false;
			}
			if (txtServer.Text.Trim().Equals(""))
			{
				statusBar1.Panels[0].Text="Enter the Target Server URL. Required";
				return false;
			}
			if (txtLoaderPath.Text.Trim().Equals(""))
			{
				statusBar1.Panels[0].Text="Enter DsAxess path. Required";
				return false;
			}
			// The loader path, after trimming, must name an existing file.
			if (!File.Exists(txtLoaderPath.Text.Trim().ToString()))
			{
				statusBar1.Panels[0].Text="DsAxess path does not exist. Please change to valid path";
				return false;
			}
			if (txtLogin.Text.Trim().Equals(""))
			{
				statusBar1.Panels[0].Text="User name not specified. Required";
				return false;
			}
			if (txtPassword.Text.Trim().Equals(""))
			{
				statusBar1.Panels[0].Text="Password not specified. Required";
				return false;
			}
			// The two modes exclude each other: with Create Hierarchy off a Default node is
			// required, and with it on a Default node is refused.
			if (!chkCreateHierarchy.Checked)
			{
				if (!hasDefaultNode())
				{
					statusBar1.Panels[0].Text="Create Hierarchy is turned off and no <Default> node defined.";
					return false;
				}
			}
			else
			{
				if (hasDefaultNode())
				{
					statusBar1.Panels[0].Text="Create Hierarchy is turned on and a <Default> node defined. Remove <Default> Node";
					return false;
				}
			}
			string fileVal="";
			string labelVal="";
			string titleVal="";
			string prop="";

#region Validate Hierarchy for valid properties
			// Reset before the walk, since ValidateTreeHierarchyNode can only clear it. The walk
			// checks the descendants of the first top-level node, not that node itself.
			bHierarchyValidated=true;
			ValidateTreeHierarchyNode(treeView.Nodes[0],0);
			if (!bHierarchyValidated)
			{
				statusBar1.Panels[0].Text="Hierarchy Mapping errors found. Verify hierarchy properties match Template Properties";
				return false;
			}
#endregion


#region Validate Template Properties
			// Per-row checks. Flag cells are read as display text, and anything other than
			// 'false', in any case, counts as true.
			for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
			{
				prop=gridFields[i,GRID_PROPERTY_COLUMN].ToString().Trim();
				if (gridFields[i,GRID_REQUIRED_COLUMN].ToString().Trim().ToLower().Equals("false")) 
				{
					required=false;
				}
				else
				{
					required=true;
				}

				if (gridFields[i,GRID_INCLUDE_COLUMN].ToString().Trim().ToLower().Equals("false")) 
				{
					include=false;
				}
				else
				{
					include=true;
				}

				if (gridFields[i,GRID_DISPLAY_COLUMN].ToString().Trim().ToLower().Equals("false")) 
				{
					display=false;
				}
				else
				{
					display=true;
				}

				if (gridFields[i,GRID_EXPRESSION_COLUMN].ToString().Trim().ToLower().Equals("false"))
				{
					hasExpression=false;
				}
				else
				{
					hasExpression=true;
				}
				// An exception in a row is swallowed, so that row's remaining checks are skipped
				// and the loop moves on to the next row.
				try
				{
					// 'filename' and 'title' are matched exactly, case-sensitive after trimming.
					// Finding them records fileVal and titleVal for the missing-property checks
					// after the loop.
					if (gridFields[i,GRID_PROPERTY_COLUMN].ToString().Trim().Equals("filename"))
					{
						fileVal=gridFields[i,GRID_PROPERTY_COLUMN].ToString();
						if (gridFields[i,GRID_REQUIRED_COLUMN].ToString().ToLower().Equals("false"))
						{
							statusBar1.Panels[0].Text="filename property is Required";
							return false;
						}
						if (hasExpression)
						{
							statusBar1.Panels[0].Text="filename property cannot be renamed and should not be an expression";
							return false;						
						}
					}

					if (gridFields[i,GRID_PROPERTY_COLUMN].ToString().Trim().Equals("title"))
					{
						titleVal=gridFields[i,GRID_PROPERTY_COLUMN].ToString();
						if (gridFields[i,GRID_REQUIRED_COLUMN].ToString().ToLower().Equals("false"))
						{
							statusBar1.Panels[0].Text="title property is Required";
							return false;
						}
					}


					// Any row labelled 'load file name', in any case, satisfies the label check
					// after the loop.
					if (gridFields[i,GRID_LABEL_COLUMN].ToString().Trim().ToLower().Equals("load file name"))
					{
						labelVal=gridFields[i,GRID_LABEL_COLUMN].ToString();
					}

					// A required row needs at least one of Include, Display or Expression set.
					if (required)
					{
						if (!include && !display && !hasExpression)
						{
							statusBar1.Panels[0].Text=prop+" is invalid. Specify Expression or Display";
							return false;
						}
					}

					// Display and Expression together are refused, except on List rows, whose
					// Expression Value cell holds the list.
					if (display)
					{
						if (hasExpression && !(gridFields[i,GRID_DATATYPE_COLUMN].ToString()=="List"))
						{
							statusBar1.Panels[0].Text=prop+" is invalid. Cannot be both Display and Expression";
							return false;
						}
					}

					if (gridFields[i,GRID_EXPRESSION_COLUMN].ToString().ToLower().Equals("true"))
					{
						// The expression builder checks the expression text against the current
						// property names. The builder form is disposed on both the failing and the
						// passing path.
						frmExpressionBuilder frme=new frmExpressionBuilder(
							gridFields[i,GRID_PROPERTY_COLUMN].ToString(),
							gridFields[i,GRID_EXPRESSION_VALUE_COLUMN].ToString(),
							pDocushareProperties);

						if (!frme.ValidateExpression(gridFields[i,GRID_EXPRESSION_VALUE_COLUMN].ToString()))
						{
							statusBar1.Panels[0].Text="Error with ExpressionValue for property: "+gridFields[i,GRID_PROPERTY_COLUMN].ToString();
							frme.Dispose();
							frme=null;
							return false;
						}
						frme.Dispose();
						frme=null;
					}
					
				}
				catch (Exception)
				{}

			}
#endregion

			// These three values stay empty unless a matching row was found in the loop.
			if (fileVal.Equals(""))
			{
				statusBar1.Panels[0].Text="Template Properties missing required 'filename' Docushare property. Required";
				return false;
			}
			if (labelVal.Equals(""))
			{
				statusBar1.Panels[0].Text="Template Properties missing required 'Load File Name' (filename) Docushare property. Required";
				return false;
			}
			if (titleVal.Equals(""))
			{
				statusBar1.Panels[0].Text="Template Properties missing required 'title' Docushare property. Required";
				return false;
			}

			statusBar1.Panels[0].Text="";
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmdLoaderPath_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.InitialDirectory=Application.StartupPath;
			openFileDialog1.Title="Select path to Xerox DsAxess.exe Loader";
			// Blanking the name first makes a cancelled dialog read as empty, which leaves the
			// current path alone.
			openFileDialog1.FileName="";
			openFileDialog1.DefaultExt="exe";
			openFileDialog1.Filter = "Exe (*.exe)|*.exe";
			openFileDialog1.ShowDialog();
			if (!(openFileDialog1.FileName.Equals("")))
			{
				txtLoaderPath.Text=openFileDialog1.FileName;

			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			// Saves to the path shown in lblTemplateName only after validation passes; if no name
			// is set, SaveTemplate refuses.
			if (!ValidateTemplate())
			{
				MessageBox.Show(this,"Validation Errors encountered. Please fix and resave!",
					"Validation Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			SaveTemplate(lblTemplateName.Text.ToString());
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			// Close runs frmTemplate_Closing, which validates and may prompt to save.
			Close();
			return;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// With unsaved changes, Yes validates and saves first, and a validation failure
			// cancels the open. No goes on and drops the changes.
			if (bDirty)
			{
				DialogResult result=MessageBox.Show("Unsaved template changes detected.","Save current template",
					MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (result == DialogResult.Yes)
				{
					if (!ValidateTemplate())
					{
						MessageBox.Show(this,"Validation Errors encountered. Please fix and resave!",
							"Validation Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					SaveTemplate(lblTemplateName.Text.ToString());
				}
			}
			// FileName is blanked so that a cancelled dialog leaves it empty and the method
			// returns before touching the form.
			openFileDialog1.InitialDirectory=Application.StartupPath;
			openFileDialog1.Title="Select template to open";
			openFileDialog1.FileName="";
			openFileDialog1.DefaultExt=".xml";
			openFileDialog1.Filter = "Template (*.xml)|*.xml";
			openFileDialog1.ShowDialog();
			if (!(openFileDialog1.FileName.Equals("")))

			{
				lblTemplateName.Text=openFileDialog1.FileName;
			}
			else
			{
				return;
			}
			this.Refresh();
			LoadTemplate(openFileDialog1.FileName);
		}

		#endregion

		#region load/save template


		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LoadTemplate(string tplFile)
		{

			// The wait cursor is restored after the try, whether the load succeeds or fails.
			this.Cursor=Cursors.WaitCursor;
			try
			{
				// Clear data sets.
				InitializeDataSet();

				// save template name
				lblTemplateName.Text=tplFile;

				// Prepare to read the XML document. 
				XmlDocument doc = new XmlDocument();
				// With no resolver, the loader does not fetch external DTDs or entities that the
				// file may reference.
				doc.XmlResolver=null;
				doc.Load(lblTemplateName.Text.ToString());

				// InitializeDataSet has already cleared the grid and tree, so an exception part
				// way through leaves a partly loaded template, and the catch shows the error.
				// AllowNew goes on before the rows are added, as in LoadDefaultDataSet.
				myDV.AllowNew=true;
				// Walks from the document element with no parent tree node; the hierarchy element
				// creates the first node.
				treeWalkXML(doc.DocumentElement,null);
				treeView.ExpandAll();
				ResizeGridColumns(gridFields);
				EnableTreeButtons();
				// Cleared last because filling the controls fired their change handlers.
				bDirty=false;
			}
			catch (Exception e)
			{
				// Errors such as malformed XML or a value outside a spin box's range end the walk.
				// Controls filled before the error keep their values.
				MessageBox.Show(this,e.Message,"LoadTemplate");
			}
			this.Cursor=Cursors.Default;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		private TreeNode treeWalkXML(System.Xml.XmlNode n, TreeNode parentNode)
		{
			// Recursive pre-order walk: each element is handled by name, then its children are
			// visited with parentNode. The hierarchy and node cases replace parentNode, so nested
			// nodes attach under the new tree node. Text and CDATA nodes skip the switch, and
			// their content is read through the enclosing element's InnerText.
			TreeNode newNode=parentNode;
			TreeNode returnTreeNode=parentNode;
			string[] mydata;

			// transform the XML file into the grid and combo boxes
			if (n.NodeType==XmlNodeType.Element)
			{
				/*
				 * node structure
				 * <dsLoader>
				 * 	<templatename>
				 *  <docushare>
				 *    <server>
				 *    <proxy>
				 *    <domain>
				 *    <dsaxess>
				 *    <rootpath>
				 *    <user>
				 *    <password>
				 *    <expiration>
				 *    <timeout>
				 *    <createhierarchy>
				 *    <useversions>
				 *    <maxversions>
				 *  <hierarchy>
				 *  <fields>
				 *  <loadoptions>
				 *  <savetype>
				 *  </dsLoader>
				 *  
				 */ 

				string nodetype = n.Name;
				
			// Container elements and templatename need no action here. The path shown in the form
			// comes from LoadTemplate's argument, not from templatename.
			switch (nodetype)
			{
				case "dsLoader":
					break;
				case "templatename":
					break;
				case "docushare":
					break;
				case "properties":
					break;
				case "server":
					txtServer.Text=n.InnerText.Trim();
					break;				
				case "proxy":
					txtProxy.Text=n.InnerText.Trim();
					break;				
				case "domain":
					txtDomain.Text=n.InnerText.Trim();
					break;				
				case "dsaxess":
					txtLoaderPath.Text=n.InnerText.Trim();
					break;
				case "rootpath":
					txtDefaultPath.Text=n.InnerText.Trim();	
					break;
				case "user":
					txtLogin.Text=n.InnerText.Trim();
					break;
				case "password":
					try {
						StringEncrypter se=new StringEncrypter();
						// If decryption fails, the password stays blank as InitializeDataSet set
						// it, and the load continues.
						txtPassword.Text=se.Decrypt(n.InnerText.Trim());
						se=null;
					} 
					catch (Exception) {
						MessageBox.Show(this,"Could not decrypt template password.  Please reset password and save template",
							"Template Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					break;				
				case "expiration":
					// Numbers go straight into the spin boxes. A value outside a control's range,
					// such as a timeout below 3000, throws, and LoadTemplate's catch ends the
					// load.
					cmbExpiration.Value=Convert.ToInt32(n.InnerText.Trim());
					break;
				case "timeout":
					cmbTimeout.Value=Convert.ToInt32(n.InnerText.Trim());
					break;				
				case "createhierarchy":
					// Booleans are read with Convert.ToBoolean, which accepts the 'True' and
					// 'False' text that SaveTemplate writes.
					chkCreateHierarchy.Checked=Convert.ToBoolean(n.InnerText.Trim());
					break;
				case "useversions":
					chkVersions.Checked=Convert.ToBoolean(n.InnerText.Trim());
					break;
				case "maxversions":
					cmbMaxVersions.Value=Convert.ToInt32(n.InnerText.Trim());
					break;
					
				case "defaultext":
					// Selected by text; the drop-down list holds BMP, GIF, JPG, PNG, TIF and PDF.
					cmbFileExt.Text=n.InnerText.Trim();
					break;
#region new tags
					
				// The One Load File box is hidden and disabled, so this element is the only way it
				// gets set.
				case "loadtype":
					chkLoadType.Checked=Convert.ToBoolean(n.InnerText.Trim());
					break;
				case "renamefiles":
					chkRenameFiles.Checked=Convert.ToBoolean(n.InnerText.Trim());
					break;
				case "deletefiles":
					chkDeleteFiles.Checked=Convert.ToBoolean(n.InnerText.Trim());
					break;
				case "showreport":
					chkShowReport.Checked=Convert.ToBoolean(n.InnerText.Trim());
					break;
                case "selecttext":
                    chkSelectContent.Checked = Convert.ToBoolean(n.InnerText.Trim());
                    break;
                case "loaddelay":
					cmbLoadDelay.Value=Convert.ToInt32(n.InnerText.Trim());
					break;
#endregion
#region New Tags
				// Creates a top-level node titled 'Docushare Root', which becomes the parent for
				// everything inside the hierarchy element.
				case "hierarchy":
					newNode=new TreeNode();
					newNode.Text="Docushare Root";
					treeView.Nodes.Add(newNode);
					parentNode=newNode;
					break;
				case "nodes":
					newNode=parentNode;
					break;
				case "node":
					// The first node element arrives while that node is the only top-level node,
					// so it reuses the node and its title renames it. Each later node element
					// finds the new title, makes a child of parentNode and becomes the parent for
					// its own children.
					if (treeView.Nodes.Count==1 && treeView.Nodes[0].Text=="Docushare Root")
					{
						newNode=parentNode;						
					}
					else
					{
						newNode=new TreeNode();
						parentNode.Nodes.Add(newNode);
						parentNode=newNode;
					}
					break;
				case "title":
					Console.WriteLine(n.InnerText.Trim());
					newNode.Text=n.InnerText.Trim();
					// The title goes into newNode, which is the tree node of the enclosing node
					// element. Default titles also set sDefaultCol.
					if (newNode.Text.IndexOf("<Default>")>0)
					{
						// older templates have no collection handle on the <Default> node
						if (newNode.Text.IndexOf(") <Default>")>0)
						{
							// save the default collection handle
							SetDefaultCollectionHandle(newNode.Text);
						}
						else
						{
							// A title without a handle, such as 'Unmapped <Default>', becomes
							// 'Unmapped (c9999) <Default>' so that SetDefaultCollectionHandle can
							// parse it. The message box tells the user to change the handle.
							newNode.Text=newNode.Text.Replace(" <Default>", " (c9999) <Default>");
							SetDefaultCollectionHandle(newNode.Text);
							Refresh();
							MessageBox.Show(this,"<Default> collection hierarchy reformatted to new format. \nDefault collection set to c9999. Update this collection to the \nyour required Default collection handle", "Load Template Warning");
						}
					}

					break;
#endregion

#region load template props
				// Starts a new property row by blanking the scratch fields, except strOrder.
				case "property":
					strName="";
					strLabel="";
					strDataType="";
					strLength="";
					strRequired="";
					strInclude="";
					strDisplay="";
					strExpression="";
					strExpressionValue="";
					break;
				case "name":
					strName=n.InnerText.Trim();
					break;
				case "label":
					strLabel=n.InnerText.Trim();
					break;
				case "datatype":
					strDataType=n.InnerText.Trim();
					break;
				case "length":
					strLength=n.InnerText.Trim();
					break;
				case "required":
					strRequired=n.InnerText.Trim();
					break;
				case "include":
					strInclude=n.InnerText.Trim();
					break;
				case "display":
					strDisplay=n.InnerText.Trim();
					break;
				case "order":
					strOrder=n.InnerText.Trim();
					break;
				case "expression":
					strExpression=n.InnerText.Trim();
					break;
				case "expressionvalue":
					strExpressionValue=n.InnerText.Trim();
					// The last child completes the row. The ten slots follow the GRID_ column
					// constants, and the Boolean columns convert the 'True'/'False' text.
					mydata=new string[10];
					mydata[GRID_PROPERTY_COLUMN]=strName;
					mydata[GRID_LABEL_COLUMN]=strLabel;
					mydata[GRID_DATATYPE_COLUMN]=strDataType;
					mydata[GRID_LENGTH_COLUMN]=strLength;
					mydata[GRID_REQUIRED_COLUMN]=strRequired;
					mydata[GRID_INCLUDE_COLUMN]=strInclude;
					mydata[GRID_DISPLAY_COLUMN]=strDisplay;
					mydata[GRID_ORDER_COLUMN]=strOrder;
					mydata[GRID_EXPRESSION_COLUMN]=strExpression;
					mydata[GRID_EXPRESSION_VALUE_COLUMN]=strExpressionValue;
					((System.Data.DataTable)gridFields.DataSource).Rows.Add(mydata);
					break;
#endregion
				// Unrecognised elements are only echoed to the console.
				default: 
					Console.WriteLine(n.Name + "=" + n.InnerText);
					break;
				}

			}
	
			// Children get this call's parentNode, possibly replaced above. Siblings in the caller
			// keep their own, because the parameter is a copy of the reference.
			if  (n.HasChildNodes)
			{
				foreach (XmlNode nC in n)
				{
					returnTreeNode=treeWalkXML(nC,parentNode);
				}
			}
			return returnTreeNode;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveTemplate(string fn)
		{
			ArrayList propOrders=new ArrayList();
			// An empty or blank file name stops the save before any file is created.
			if (fn.Trim().Equals(""))
			{
				MessageBox.Show(this,"Filename must be specified");
				return;
			}
			// FileMode.Create replaces an existing file, and the finally below closes it even when
			// writing fails part way.
			System.IO.FileStream fileStr = new System.IO.FileStream (fn, System.IO.FileMode.Create,System.IO.FileAccess.Write, System.IO.FileShare.Read);
			System.IO.StreamWriter writer=new System.IO.StreamWriter (fileStr);
			try{

			writer.WriteLine("<?xml version='1.0'?>");
			writer.WriteLine("<dsLoader>");
			// Values go into CDATA sections without escaping. The element names match the cases in
			// treeWalkXML, which ignores templatename on load.
			writer.WriteLine("  <templatename><![CDATA["+lblTemplateName.Text.ToString()+"]]></templatename>");

			writer.WriteLine("  <docushare>");
			writer.WriteLine("    <server><![CDATA["+txtServer.Text.ToString()+"]]></server>");
			writer.WriteLine("    <proxy><![CDATA["+txtProxy.Text.ToString()+"]]></proxy>");
			writer.WriteLine("    <domain><![CDATA["+txtDomain.Text.ToString()+"]]></domain>");
			writer.WriteLine("    <dsaxess><![CDATA["+txtLoaderPath.Text.ToString()+"]]></dsaxess>");
			writer.WriteLine("    <rootpath><![CDATA["+txtDefaultPath.Text.ToString()+"]]></rootpath>");
			writer.WriteLine("    <user><![CDATA["+txtLogin.Text.ToString()+"]]></user>");
			StringEncrypter se=new StringEncrypter();
			// The password is stored encrypted, and the password case in treeWalkXML decrypts it
			// on load.
			writer.WriteLine("    <password><![CDATA["+se.Encrypt(txtPassword.Text.ToString())+"]]></password>");
			se=null;
			writer.WriteLine("    <expiration><![CDATA["+cmbExpiration.Value.ToString()+"]]></expiration>");
			writer.WriteLine("    <timeout><![CDATA["+cmbTimeout.Value.ToString()+"]]></timeout>");
			// Checked writes 'True' or 'False', which Convert.ToBoolean reads back.
			writer.WriteLine("    <createhierarchy><![CDATA["+chkCreateHierarchy.Checked+"]]></createhierarchy>");
			writer.WriteLine("    <useversions><![CDATA["+chkVersions.Checked+"]]></useversions>");
			writer.WriteLine("    <maxversions><![CDATA["+cmbMaxVersions.Value+"]]></maxversions>");
			writer.WriteLine("    <defaultext><![CDATA["+cmbFileExt.Text+"]]></defaultext>");
			writer.WriteLine("    <loadtype><![CDATA["+chkLoadType.Checked+"]]></loadtype>");
			writer.WriteLine("    <renamefiles><![CDATA["+chkRenameFiles.Checked+"]]></renamefiles>");
			writer.WriteLine("    <deletefiles><![CDATA["+chkDeleteFiles.Checked+"]]></deletefiles>");
			writer.WriteLine("    <showreport><![CDATA["+chkShowReport.Checked+"]]></showreport>");
            writer.WriteLine("	<selecttext><![CDATA[" + chkSelectContent.Checked + "]]></selecttext>");
            writer.WriteLine("    <loaddelay><![CDATA["+cmbLoadDelay.Value.ToString()+"]]></loaddelay>");
			writer.WriteLine("  </docushare>");

#region Template Properties
			string props="";
			writer.WriteLine("  <properties>");
			// Rows with an empty Order are written first, in grid order. Rows with an order are
			// collected and written after them, sorted by order.
			for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
			{
				try{
				props= "    <property>\n";
				props+="      <name><![CDATA["+gridFields[i,GRID_PROPERTY_COLUMN].ToString()+"]]></name>\n";
				props+="      <label><![CDATA["+gridFields[i,GRID_LABEL_COLUMN].ToString()+"]]></label>\n";
				props+="      <datatype><![CDATA["+gridFields[i,GRID_DATATYPE_COLUMN].ToString()+"]]></datatype>\n";
				props+="      <length><![CDATA["+gridFields[i,GRID_LENGTH_COLUMN].ToString()+"]]></length>\n";
				props+="      <required><![CDATA["+gridFields[i,GRID_REQUIRED_COLUMN].ToString()+"]]></required>\n";
				props+="      <include><![CDATA["+gridFields[i,GRID_INCLUDE_COLUMN].ToString()+"]]></include>\n";
				props+="      <display><![CDATA["+gridFields[i,GRID_DISPLAY_COLUMN].ToString()+"]]></display>\n";
				props+="      <order><![CDATA["+gridFields[i,GRID_ORDER_COLUMN].ToString()+"]]></order>\n";
				props+="      <expression><![CDATA["+gridFields[i,GRID_EXPRESSION_COLUMN].ToString()+"]]></expression>\n";
				props+="      <expressionvalue><![CDATA["+gridFields[i,GRID_EXPRESSION_VALUE_COLUMN].ToString()+"]]></expressionvalue>\n";
				props+="    </property>\n";
					// A row whose read throws is left out of the file.
					if (gridFields[i,GRID_ORDER_COLUMN].ToString().Trim().Equals(""))
					{
						writer.WriteLine(props);
					}
					else
					{
						// The key is the order padded to ten digits, a colon and the row index.
						// Order 2 in row 5 gives '0000000002:5' and order 10 in row 0 gives
						// '0000000010:0', so order 2 is written first. Ties fall to the row index
						// compared as text.
						propOrders.Add(gridFields[i,GRID_ORDER_COLUMN].ToString().Trim().PadLeft(10,'0')+":"+i.ToString());

					}
				}
				catch (Exception)
				{}
			}			

			if (propOrders.Count>0)
			{
				string[] tmp;
				// Orders are padded with zeros to one width, so the string sort puts "2" before
				// "10". Order values must not contain ':', because the second piece of the split
				// is taken as the row index.
				propOrders.Sort();
				for (int b=0;b<propOrders.Count;b++)
				{
					tmp=propOrders[b].ToString().Split(new char[]{':'});
					try{
						props= "    <property>\n";
						// tmp[1] is the row index from the key; the row is written from the grid
						// cells in the same layout as above.
						props+="      <name><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_PROPERTY_COLUMN].ToString()+"]]></name>\n";
						props+="      <label><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_LABEL_COLUMN].ToString()+"]]></label>\n";
						props+="      <datatype><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_DATATYPE_COLUMN].ToString()+"]]></datatype>\n";
						props+="      <length><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_LENGTH_COLUMN].ToString()+"]]></length>\n";
						props+="      <required><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_REQUIRED_COLUMN].ToString()+"]]></required>\n";
						props+="      <include><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_INCLUDE_COLUMN].ToString()+"]]></include>\n";
						props+="      <display><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_DISPLAY_COLUMN].ToString()+"]]></display>\n";
						props+="      <order><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_ORDER_COLUMN].ToString()+"]]></order>\n";
						props+="      <expression><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_EXPRESSION_COLUMN].ToString()+"]]></expression>\n";
						props+="      <expressionvalue><![CDATA["+gridFields[Convert.ToInt32(tmp[1]),GRID_EXPRESSION_VALUE_COLUMN].ToString()+"]]></expressionvalue>\n";
						props+="    </property>\n";
						writer.WriteLine(props);
					}
					catch (Exception)
					{}
				}
			}
			writer.WriteLine("  </properties>");
#endregion

			//
			// Walk Hierarchy Tree
			//
			writer.WriteLine("  <hierarchy>");
			// Only the first top-level node is written, together with its subtree.
			writer.WriteLine("    <nodes>");
			writer.WriteLine("      <node>");
			// Requires a non-empty tree; the finally below closes the file when it is empty. The
			// first top-level node's title is written here, and
			// SaveTreeHierarchyNode writes only its descendants, giving the nesting treeWalkXML
			// expects.
			writer.WriteLine("        <title><![CDATA["+treeView.Nodes[0].Text.ToString()+"]]></title>");
			SaveTreeHierarchyNode(writer, treeView.Nodes[0],0);
			writer.WriteLine("      </node>");
			writer.WriteLine("    </nodes>");
			writer.WriteLine("  </hierarchy>");
			writer.WriteLine("</dsLoader>");
			}
			finally
			{
			writer.Close();
			fileStr.Close();
			}
            // Reached only when writing finished without an exception.
            bDirty = false;
		}


		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SetDefaultCollectionHandle(string title)
		{
			// <Default>
			string tmp="";
			string searchString="";

			// Expects a title of the form 'name (handle) <Default>'. Without ' (c', IndexOf
			// returns -1 and Substring throws.
			searchString= " <Default>";
			tmp=title.Replace(searchString,"");
			int start=tmp.IndexOf(" (c");
			string collname=tmp.Substring(0, start);
			// Trace for 'Scans (c12)': start is 5 and the length is 11, so the handle is
			// Substring(7, 3), 'c12'.
			string collhandle=tmp.Substring(start+2,tmp.Length-start-3);
			sDefaultCol=collhandle;
		}

		public void SaveTreeHierarchyNode(System.IO.StreamWriter mw, TreeNode tn, int level)
		{
			string sTabs="";
			// write the tabs
			for (int j=0;j<level;j++)
			{
				sTabs+="  ";
			}

			// Save nodes
			TreeNodeCollection tnc=tn.Nodes;
			// Writes only the children of tn, each as a node element with its title followed by
			// its own nodes; a leaf writes nothing after its title. sTabs is whitespace only, and
			// treeWalkXML reads the nesting from the elements.
			if (tnc.Count>0)
			{
				mw.WriteLine(sTabs+"<nodes>");
				foreach (TreeNode tn2 in tnc)
				{
					mw.WriteLine(sTabs+"  <node>");
					mw.WriteLine(sTabs+"    <title><![CDATA["+tn2.Text.ToString()+"]]></title>");
					SaveTreeHierarchyNode(mw, tn2, level=level+1);
					mw.WriteLine(sTabs+"  </node>");
				}
				mw.WriteLine(sTabs+"</nodes>");
			}			
		}

		public bool ValidateTreeHierarchyNode(TreeNode tn, int level)
		{
			string sInputValue="";
			bool bFound=false;
			string tag="";

			// Check node
			TreeNodeCollection tnc=tn.Nodes;
			if (tnc.Count>0)
			{
				foreach (TreeNode tn2 in tnc)
				{
					sInputValue="";
					// Root, Default and FileName nodes are skipped. SubCol nodes lose their '
					// <SubCol>' suffix and '<name>' nodes their first and last characters. Plain
					// collection names leave sInputValue empty and are not checked.
					if (tn2.Text.IndexOf("<Root>")<=0 && tn2.Text.IndexOf("<Default>")<=0 
						&& !tn2.Text.Trim().Equals("<FileName>"))
					{
						if (tn2.Text.IndexOf("<SubCol>")>0)
						{
							tag=" <SubCol>";
							sInputValue=tn2.Text.Replace(tag,"");
						}
						else
						{
							if (tn2.Text.Substring(0,1).Equals("<"))
							{
								tag=">";
								sInputValue=tn2.Text.Substring(1,tn2.Text.Length-2);
							}
						}
					}

					if (!sInputValue.Equals(""))
					{
						if (pDocushareProperties.Length==0)
						{
							return false;
						}
						bFound=false;
						for (int i=0;i<pDocushareProperties.Length;i++)
						{
							// Exact, case-sensitive comparison with each grid property name; for
							// example, '<Author>' does not match a property named 'author'.
							if (pDocushareProperties[i].Equals(sInputValue))
							{
								bFound=true;
							}
						}
						if (!bFound)
						{
							// A miss clears the flag and stops this level. The caller's loop still
							// goes on with the siblings, but the flag already holds the failure.
							bHierarchyValidated=false;
							return false;
						}

					}

					// Descends into each child it reaches, including skipped and plain ones, so
					// properties below them are still checked.
					ValidateTreeHierarchyNode(tn2, level=level+1);
				}
			}			
			return true;
		}

		#endregion


		#region Browse Button Code
		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void cmdDefaultPath_Click(object sender, System.EventArgs e)
		{
			folderBrowserDialog1.Description="Select root folder containing data folders";
			folderBrowserDialog1.RootFolder=Environment.SpecialFolder.Desktop;	// must select a folder and not a subfolder
			folderBrowserDialog1.ShowNewFolderButton=false;
			// The path changes only when the dialog returns OK.
			if (folderBrowserDialog1.ShowDialog()==DialogResult.OK)
				txtDefaultPath.Text=folderBrowserDialog1.SelectedPath.ToString();
		}
		#endregion

		#region GridField cell editors
		/// <summary>
		/// override for each cell value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void gridFields_CurrentCellChanged(object sender, System.EventArgs e)
		{
			string data="";
			// Runs on every move of the current cell and marks the form dirty even when nothing
			// was edited.
			bDirty=true;

			// Status hint for the row just entered: List rows and expression rows keep their value
			// in the Expression Value column.
			if (gridFields[gridFields.CurrentRowIndex,GRID_DATATYPE_COLUMN].ToString()=="List")
			{
				statusBar1.Panels[0].Text="Click the Expression cell value to edit the list";
			}
			else if (gridFields[gridFields.CurrentRowIndex,GRID_EXPRESSION_COLUMN].ToString()=="True")
			{
				statusBar1.Panels[0].Text="Click the Expression cell value to edit the Expression value";
			}
			else
			{
				statusBar1.Panels[0].Text="";
			}

			//
			// handle data type list 
			//
			if (gridFields[gridFields.CurrentRowIndex,GRID_DATATYPE_COLUMN].ToString()=="List"
				&
				gridFields.CurrentCell.ColumnNumber==GRID_EXPRESSION_VALUE_COLUMN)
			{
				// Entering the Expression Value cell of a List row opens the list editor with the
				// cell's current text, and its result is written back to the cell.
				data=gridFields[gridFields.CurrentRowIndex,GRID_EXPRESSION_VALUE_COLUMN].ToString();
				frmListValues frm = new frmListValues();
				frm.setValues(data); 
				frm.ShowDialog();

				// ReadOnly is lifted just for this write and restored at once. The write raises
				// ColumnChanged, which sets bDirty.
				dataResult.Tables[TableName].Columns[GRID_EXPRESSION_VALUE_COLUMN].ReadOnly=false;
				gridFields[gridFields.CurrentRowIndex,gridFields.CurrentCell.ColumnNumber]=frm.pGetListValues; 
				dataResult.Tables[TableName].Columns[GRID_EXPRESSION_VALUE_COLUMN].ReadOnly=true;


				frm.Dispose();
				frm=null;
			}

			//
			// handle expression 
			//
			else if (gridFields[gridFields.CurrentRowIndex,GRID_EXPRESSION_COLUMN].ToString()=="True"
				&
				gridFields.CurrentCell.ColumnNumber==GRID_EXPRESSION_VALUE_COLUMN)
			{
				// For a non-List row whose Expression cell shows 'True', the text of a true
				// Boolean, the expression builder opens with the property name, the current
				// expression and the property list.
				frmExpressionBuilder frme = new frmExpressionBuilder(
					gridFields[gridFields.CurrentRowIndex,GRID_PROPERTY_COLUMN].ToString(),
					gridFields[gridFields.CurrentRowIndex,gridFields.CurrentCell.ColumnNumber].ToString(),
					pDocushareProperties); 
				frme.ShowDialog();


				dataResult.Tables[TableName].Columns[GRID_EXPRESSION_VALUE_COLUMN].ReadOnly=false;

				gridFields[gridFields.CurrentRowIndex,gridFields.CurrentCell.ColumnNumber]=frme.getExpression(); 

				dataResult.Tables[TableName].Columns[GRID_EXPRESSION_VALUE_COLUMN].ReadOnly=true;

				frme.Dispose();
				frme=null;

			}

			// Column widths are refit after the edit, so a longer list or expression stays
			// visible.
			ResizeGridColumns(gridFields);

		}

		#endregion

		/// <summary>
		/// These change handlers, here and below, only set bDirty; none of them validates.
		/// </summary>
		private void txtServer_TextChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void txtProxy_TextChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void txtLoaderPath_TextChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void txtDefaultPath_TextChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void txtLogin_TextChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void txtPassword_TextChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void cmbExpiration_ValueChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void cmbTimeout_ValueChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void treeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			bDirty=true;
		}

		private void treeView_ParentChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void gridFields_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
		{
		}

		private void frmTemplate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// save checks
			dataResult.AcceptChanges();

			// AcceptChanges above commits pending row edits and deletions first. An invalid
			// template offers to close without saving (Yes) or to stay open (No), so the save
			// prompt is reached only when validation passes.
			if (!ValidateTemplate())
			{
				DialogResult r=MessageBox.Show(this,"Validation errors detected. Ignore changes and cancel template edit?", 
					"Cancel edit", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (r ==  DialogResult.Yes)
				{
					e.Cancel=false;
					return;
				}
				else
				{
					e.Cancel=true;
					return;
				}
			}
			// No closes the form and discards the changes. Yes writes to the current path; if that
			// path is empty, SaveTemplate refuses and the form still closes.
			if (bDirty)
			{
				DialogResult result=MessageBox.Show(this,"Unsaved changes detected. Save changes?","Save changes",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (result == DialogResult.Yes)
				{
					SaveTemplate(lblTemplateName.Text.ToString());
				}
			}
			
		}

		private void frmTemplate_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
		{
			bDirty=true;
		}

		private void frmTemplate_RowDeleting(object sender, System.Data.DataRowChangeEventArgs e)
		{
			// Before the deletion the row's edits are accepted, so that it is marked Deleted with
			// its values, not detached; after it, Yes removes it for good and No brings it back.
			if (e.Row.RowState!=DataRowState.Deleted)
			{
				if (e.Row.RowState!=DataRowState.Detached)
				{
					e.Row.AcceptChanges();
				}
				return;
			}
			// Reached on RowDeleted, once the row is already marked Deleted.
			DialogResult result=MessageBox.Show(this,"Delete current property row","Delete row",MessageBoxButtons.YesNo,MessageBoxIcon.Information);
			if (result == DialogResult.Yes)
			{
				e.Row.AcceptChanges();
				bDirty=true;
			}
			else
			{
				e.Row.RejectChanges();
			}
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			CreateNewTemplate();
		}

		private void CreateNewTemplate()
		{
			DialogResult result;
			if (bDirty)
			{
				result=MessageBox.Show("Unsaved template changes detected.",
						"Template Editor",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (result == DialogResult.Yes)
				{
					if (!ValidateTemplate())
					{
						MessageBox.Show(this,"Validation Errors encountered. Please fix and resave!",
							"Template Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					SaveTemplate(lblTemplateName.Text.ToString());
				}
			}
			string sInputBoxValue="";
			// The name becomes a file in the startup folder: 'Invoices' gives StartupPath, a
			// backslash and 'Invoices.xml'.
			InputBox.Show("Input new template name (no spaces)","New Template",ref sInputBoxValue);
			if (sInputBoxValue=="")
			{
				return;
			}
			// An existing file of that name stops the command. No file is written until the
			// template is saved.
			if (File.Exists(Application.StartupPath+"\\"+sInputBoxValue.ToString()+".xml"))
			{
				MessageBox.Show(this,"Template "
					+sInputBoxValue.ToString()+".xml already exists. Template not created.", "Template Create Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// The order matters: InitializeDataSet blanks lblTemplateName, so the new path is set
			// after it. SetUpDataGrid then builds a new empty table, LoadInitialDataSet refreshes
			// myDV, and LoadDefaultDataSet adds the six starting rows.
			InitializeDataSet();
			lblTemplateName.Text=Application.StartupPath+"\\"+sInputBoxValue.ToString()+".xml" ;
			SetUpDataGrid();
			LoadInitialDataSet();
			LoadDefaultDataSet();
			ResizeGridColumns(gridFields);
			// Left dirty, so closing or opening before saving brings up a prompt.
			bDirty=true;

		}

		private void cmdTreeClear_Click(object sender, System.EventArgs e)
		{
			if (treeView.Nodes.Count>0)
			{
				treeView.Nodes.Clear();
				bDirty=true;
			}
			// Sets the buttons directly for an empty tree, so only Root stays enabled.
			cmdTreeRoot.Enabled=true;
			cmdTreeDeleteNode.Enabled=false;
			cmdTreeEditNode.Enabled=false;
			cmdTreeMapFile.Enabled=false;
			cmdTreePropertyLevel.Enabled=false;
			cmdTreeSubCol.Enabled=false;
			cmdTreeDefault.Enabled=false;
			cmdTreeAddSubLevel.Enabled=false;
		}

		private void frmTemplate_Activated(object sender, System.EventArgs e)
		{
			// Refits the columns each time the form is activated.
			ResizeGridColumns(gridFields);
		}

		private void chkCreateHierarchy_CheckedChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void chkVersions_CheckedChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void cmbMaxVersions_ValueChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			EnableTreeButtons();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void EnableTreeButtons()
		{
			// root button
			if (!hasRootNode())
			{
				// With no Root node, only the Root button is turned on here; the blocks below may
				// still change the others.
				cmdTreeRoot.Enabled=true;
				cmdTreeDeleteNode.Enabled=false;
				cmdTreeEditNode.Enabled=false;
				cmdTreeMapFile.Enabled=false;
				cmdTreePropertyLevel.Enabled=false;
				cmdTreeSubCol.Enabled=false;
				cmdTreeAddSubLevel.Enabled=false;
				cmdTreeDefault.Enabled=false;
			}
			else
			{
				cmdTreeRoot.Enabled=false;
			}



			//
			// <Default> node button
			//
			if (!hasDefaultNode())
			{
				if (!chkCreateHierarchy.Checked)
				{
					cmdTreeDefault.Enabled=true;
				}
			}
			else
			{
				cmdTreeDefault.Enabled=false;
			}

			//Action buttons that are dependent upon selecting a root or default collection
			if (treeView.SelectedNode==null)
			{
				// Every node action needs a selection; Map File is decided later on its own.
				cmdTreeDeleteNode.Enabled=false;
				cmdTreeEditNode.Enabled=false;
				cmdTreePropertyLevel.Enabled=false;
				cmdTreeSubCol.Enabled=false;
				cmdTreeAddSubLevel.Enabled=false;
				cmdTreeMapFile.Enabled=false;
			}
			else
			{
				cmdTreeDeleteNode.Enabled=true;
				cmdTreeEditNode.Enabled=true;
				cmdTreePropertyLevel.Enabled=true;
				cmdTreeSubCol.Enabled=true;
				cmdTreeAddSubLevel.Enabled=true;
			}

			// reset
			if (treeView.SelectedNode!=null)
			{
				// Narrows by the selected node's marker: the FileName node cannot be edited, and
				// the Default node takes no children.
				if (treeView.SelectedNode.Text.Equals("<FileName>"))
				{
					cmdTreeEditNode.Enabled=false;
				}
				else if (treeView.SelectedNode.Text.IndexOf("<Default>")>0)
				{
					cmdTreeDefault.Enabled=false;
					cmdTreeRoot.Enabled=false;
					cmdTreeSubCol.Enabled=false;
					cmdTreeAddSubLevel.Enabled=false;
					cmdTreeMapFile.Enabled=false;
					cmdTreePropertyLevel.Enabled=false;

				}
			}


			//
			// mapped file buttons
			//
			if (!hasFileNameNode())
			{
				// Map File is decided here alone, overriding the selection blocks: it is enabled
				// exactly while no FileName node exists.
				cmdTreeMapFile.Enabled=true;
			}
			else
			{
				cmdTreeMapFile.Enabled=false;
			}

			// The Default button's final state is set here, overriding the blocks above. It is
			// enabled only when the Root node is selected and Create Hierarchy is unchecked.
			if (isRootNode(treeView.SelectedNode))
			{
				if (chkCreateHierarchy.Checked)
				{
					cmdTreeDefault.Enabled=false;
				}
				else
				{
					cmdTreeDefault.Enabled=true;
				}
			}
			else
			{
				cmdTreeDefault.Enabled=false;
			}
		}

		private void cmbFileExt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void chkLoadType_CheckedChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string pDefaultPath
		{
			get
			{
				// Apart from pDefaultCol and the column-index properties, these properties read
				// the controls and the grid on each call.
				return txtDefaultPath.Text.ToString();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string pDefaultCol
		{
			get
			{
				return sDefaultCol;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string[] pDocushareLabels
		{
			get
			{
				// Labels are joined with tabs and split again, giving one element per row in grid
				// order.
				string labels="";
				try
				{
					for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
					{
						if (i==0)
						{
							labels=gridFields[i,GRID_LABEL_COLUMN].ToString();
						}
						else
						{
							labels+="\t"+gridFields[i,GRID_LABEL_COLUMN];
						}
					}	
				}
				catch (Exception)
				{}
				return labels.Split(new char[]{'\t'});
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string[] pDocushareProperties
		{
			get
			{
				string propertyNames="";
				try
				{
					for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
					{
						// Values are joined with tabs and split again, so a value holding a tab
						// splits in two. Element i matches row i. With no rows, the result is one
						// empty string.
						if (i==0)
						{
							propertyNames=gridFields[i,GRID_PROPERTY_COLUMN].ToString();
						}
						else
						{
							propertyNames+="\t"+gridFields[i,GRID_PROPERTY_COLUMN].ToString();
						}
					}	
				}
				catch (Exception)
				{}
				return propertyNames.Split(new char[]{'\t'});
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string[] pDocushareTypes
		{
			get
			{
				// Types are joined the same way, but the first value is chosen by the string still
				// being empty rather than by index.
				string propertyTypes="";
				try
				{
					for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
					{
						if (propertyTypes.Equals(""))
						{
							propertyTypes=gridFields[i,GRID_DATATYPE_COLUMN].ToString();
						}
						else
						{
							propertyTypes+="\t"+gridFields[i,GRID_DATATYPE_COLUMN];
						}
					}	
				}
				catch (Exception)
				{}
				return propertyTypes.Split(new char[]{'\t'});
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string[] pDocushareValidation
		{
			get
			{
				string propertyValidation="";
				try
				{
					for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
					{
						if (i==0)
						{
							propertyValidation=gridFields[i,GRID_LENGTH_COLUMN].ToString();
						}
						else
						{
							propertyValidation+="\t"+gridFields[i,GRID_LENGTH_COLUMN];
						}
					}	
				}
				catch (Exception)
				{}
				return propertyValidation.Split(new char[]{'\t'});
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string[] pDocushareRequired
		{
			get
			{
				string propertyRequired="";
				try
				{
					for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
					{
						if (propertyRequired.Equals(""))
						{
							propertyRequired=gridFields[i,GRID_REQUIRED_COLUMN].ToString();
						}
						else
						{
							propertyRequired+="\t"+gridFields[i,GRID_REQUIRED_COLUMN].ToString();
						}
					}	
				}
				catch (Exception)
				{}
				return propertyRequired.Split(new char[]{'\t'});
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string[] pDocushareDisplay
		{
			get
			{
				string propertyDisplay="";
				try
				{
					for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
					{
						if (propertyDisplay.Equals(""))
						{
							propertyDisplay=gridFields[i,GRID_DISPLAY_COLUMN].ToString();
						}
						else
						{
							propertyDisplay+="\t"+gridFields[i,GRID_DISPLAY_COLUMN].ToString();
						}
					}	
				}
				catch (Exception)
				{}
				return propertyDisplay.Split(new char[]{'\t'});
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string[] pDocushareDisplayOrder
		{
			get
			{
				string propertyDisplayOrder="";
				try
				{
					for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
					{
						if (i==0)
						{
							propertyDisplayOrder=gridFields[i,GRID_ORDER_COLUMN].ToString();
						}
						else
						{
							propertyDisplayOrder+="\t"+gridFields[i,GRID_ORDER_COLUMN].ToString();
						}
					}	
				}
				catch (Exception)
				{}
				return propertyDisplayOrder.Split(new char[]{'\t'});
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string[] pListValues
		{
			get
			{
				string vals="";
				try
				{
					for (int i=0;i<((System.Data.DataTable)gridFields.DataSource).Rows.Count;i++)
					{
						vals=vals+gridFields[i,GRID_EXPRESSION_VALUE_COLUMN].ToString()+"\t";
					}	
				}
				catch (Exception)
				{}
				// Each value is followed by a tab, so the result has one element more than there
				// are rows. For example, two rows 'a' and 'b' give 'a', 'b' and a trailing empty
				// string.
				return vals.Split(new char[]{'\t'});
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public int pFilenameExtensionIndex
		{
			get
			{
				// Index into BMP, GIF, JPG, PNG, TIF, PDF; InitializeDataSet starts it at 5.
				return cmbFileExt.SelectedIndex;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string pLoaderPath
		{
			get
			{
				return txtLoaderPath.Text.ToString();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string pLogin
		{
			get
			{
				return txtLogin.Text.ToString();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string pPassword
		{
			get
			{
				return txtPassword.Text.ToString();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string pProxy
		{
			get
			{
				return txtProxy.Text.ToString();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string pDomain
		{
			get
			{
				return txtDomain.Text.ToString();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public string pServer
		{
			get
			{
				return txtServer.Text.ToString();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public int pExpirationYears
		{
			get
			{
				// Whole years, where 0 is labelled as no expiration.
				return Convert.ToInt32(cmbExpiration.Value);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public int pTimeout
		{
			get
			{
				// Milliseconds, from 3000 to 10000 in steps of 500 on the control.
				return Convert.ToInt32(cmbTimeout.Value);
			}
		}

		public int pMaxVersions
		{
			get
			{
				// Between 1 and 10, the control's limits.
				return Convert.ToInt32(cmbMaxVersions.Value);
			}
		}

		public bool pCreateHierarchy
		{
			get
			{
				return chkCreateHierarchy.Checked;
			}
		}

		public bool pAllowVersions
		{
			get
			{
				return chkVersions.Checked;
			}
		}

		public bool pShowReport
		{
			get
			{
				return chkShowReport.Checked;
			}
		}

		public bool pRenameFiles
		{
			get
			{
				return chkRenameFiles.Checked;
			}
		}

		public bool pDeleteFiles
		{
			get
			{
				return chkDeleteFiles.Checked;
			}
		}

        public bool pSelectText
        {
            get
            {
                return chkSelectContent.Checked;
            }
        }

        public bool pLoadType
		{
			get
			{
				return chkLoadType.Checked;
			}
		}
		public decimal pLoadDelay
		{
			get
			{
				// Milliseconds, from 0 to 60000 in steps of 1000, returned as the spin box's
				// decimal value.
				return cmbLoadDelay.Value;
			}
		}
		public int pGRID_PROPERTY_COLUMN
		{
			get
			{
				// The pGRID_ properties expose the column indexes, so callers can read the columns
				// of getDataTable or the grid cells by position.
				return GRID_PROPERTY_COLUMN;
			}
		}
		public int pGRID_LABEL_COLUMN
		{
			get
			{
				return GRID_LABEL_COLUMN;
			}
		}
		public int pGRID_DATATYPE_COLUMN
		{
			get
			{
				return GRID_DATATYPE_COLUMN;
			}
		}
		public int pGRID_LENGTH_COLUMN
		{
			get
			{
				return GRID_LENGTH_COLUMN;
			}
		}
		public int pGRID_REQUIRED_COLUMN
		{
			get
			{
				return GRID_REQUIRED_COLUMN;
			}
		}
		public int pGRID_INCLUDE_COLUMN
		{
			get
			{
				return GRID_INCLUDE_COLUMN;
			}
		}
		public int pGRID_DISPLAY_COLUMN
		{
			get
			{
				return GRID_DISPLAY_COLUMN;
			}
		}
		public int pGRID_ORDER_COLUMN
		{
			get
			{
				return GRID_ORDER_COLUMN;
			}
		}
		public int pGRID_EXPRESSION_COLUMN
		{
			get
			{
				return GRID_EXPRESSION_COLUMN;
			}
		}
		public int pGRID_EXPRESSION_VALUE_COLUMN
		{
			get
			{
				return GRID_EXPRESSION_VALUE_COLUMN;
			}
		}

		public TreeView getTree()
		{
			// Returns the live tree control, so callers see the current nodes, and any change made
			// through it shows in the form.
			return treeView;
		}

		private void cmdUpNode_Click(object sender, System.EventArgs e)
		{
			moveNodeUp( );
		}

		private void moveNodeUp()
		{
			// The first top-level node never moves, and nothing moves with no node selected.
			if (treeView.SelectedNode == null || treeView.SelectedNode == treeView.Nodes[0])
			{
				return;
			}

			TreeNode tParent=treeView.SelectedNode.Parent;
			// The node is moved by copying: Clone copies its whole subtree, the original is
			// removed, and the copy is inserted one place earlier and selected. For example, a
			// child at index 2 ends up at index 1.
			TreeNode tNew = (TreeNode)treeView.SelectedNode.Clone();
			int Index = treeView.SelectedNode.Index;

			// A node that is already first among its siblings stays put.
			if (Index  > 0)
			{
				treeView.SelectedNode.Remove();
				tParent.Nodes.Insert(Index - 1, tNew);

				treeView.ExpandAll();
				treeView.SelectedNode = tNew;
				bDirty=true;
			}
		}

		private void cmdDownNode_Click(object sender, System.EventArgs e)
		{
			moveNodeDown();
		}

		private void moveNodeDown()
		{
			if (treeView.SelectedNode == null || treeView.SelectedNode == treeView.Nodes[0])
			{
				return;
			}

			TreeNode tParent=treeView.SelectedNode.Parent;
			TreeNode tNew = (TreeNode)treeView.SelectedNode.Clone();
			int Index = treeView.SelectedNode.Index;

			// The last child stays where it is.
			if (Index == tParent.Nodes.Count - 1)
			{
				return;
			}
			// Same copy, remove and insert as moving up, but one place later.
			treeView.SelectedNode.Remove();
			tParent.Nodes.Insert(Index + 1, tNew);

			treeView.ExpandAll();
			treeView.SelectedNode = tNew;
			bDirty=true;
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			DialogResult result;
			// With unsaved changes, Yes validates first and a failure cancels. No skips validation
			// and goes on to save under the new name.
			if (bDirty)
			{
				result=MessageBox.Show("Unsaved template changes detected.",
						"Template Editor",MessageBoxButtons.YesNo,MessageBoxIcon.Warning);
				if (result == DialogResult.Yes)
				{
					if (!ValidateTemplate())
					{
						MessageBox.Show(this,"Validation Errors encountered. Please fix and resave!",
							"Template Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			string sInputBoxValue="";
			InputBox.Show("Input new template name (no spaces)", "Save As Template" ,ref sInputBoxValue);
			if (sInputBoxValue=="")
			{
				return;
			}
			// Unlike CreateNewTemplate, this does not check whether the file already exists;
			// SaveTemplate replaces it.
			lblTemplateName.Text=Application.StartupPath+"\\"+sInputBoxValue.ToString()+".xml" ;
			SaveTemplate(lblTemplateName.Text);
			bDirty=false;
		}

		private void txtDomain_TextChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}

		private void gridFields_Leave(object sender, System.EventArgs e)
		{
			// AcceptChanges commits pending edits and removes rows marked Deleted. Afterwards the
			// table's Rows.Count, which the row loops use, matches the rows the grid shows.
			dataResult.AcceptChanges();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			// Commits the table when the Template menu is opened, before any of its commands run.
			dataResult.AcceptChanges();
		}

		private void menuItem2_Select(object sender, System.EventArgs e)
		{
			// The table is also committed when New is highlighted.
			dataResult.AcceptChanges();
		}

		private void cmbLoadDelay_ValueChanged(object sender, System.EventArgs e)
		{
			bDirty=true;
		}



    
	}
}
