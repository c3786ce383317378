namespace DocuPagePro.Tests
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// The browse buttons beside DsAxess Path and Default Image Path.
	/// </summary>
	public class BrowseTests : IDisposable
	{
		private frmTemplate frm=Ui.Start();

		public void Dispose()
		{
			Ui.Stop(frm);
		}

		[Fact]
		public void TheFileAndFolderDialogsFillThePaths()
		{
			// Mono's file dialog: type the file name and click Open.
			object files=Ui.Field(frm, "openFileDialog1");
			using (new Ui(new Action<Form>(f => { ((ComboBox)Ui.Field(files, "fileNameComboBox")).Text=Ui.Loader; ((Button)Ui.Field(files, "openSaveButton")).PerformClick(); })))
			{
				Ui.Click(frm, "cmdLoaderPath");
			}
			Assert.Equal(Ui.Loader, Ui.Find<TextBox>(frm, "txtLoaderPath").Text);

			string folder=Path.GetTempPath().TrimEnd('/');
			FolderBrowserDialog folders=(FolderBrowserDialog)Ui.Field(frm, "folderBrowserDialog1");
			folders.SelectedPath=folder;
			using (new Ui(new Action<Form>(f => ((Button)Ui.Field(folders, "okButton")).PerformClick())))
			{
				Ui.Click(frm, "cmdDefaultPath");
			}
			Assert.Equal(folder, Ui.Find<TextBox>(frm, "txtDefaultPath").Text);
		}
	}
}
