/*
 * Checks that the two browse buttons copy the chosen file and folder into txtLoaderPath and
 * txtDefaultPath. The form is started for each test and stopped in Dispose.
 */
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
			using (new Ui(Ui.ChooseFile(frm, Ui.Loader)))
			{
				Ui.Click(frm, "cmdLoaderPath");
			}
			Assert.Equal(Ui.Loader, Ui.Find<TextBox>(frm, "txtLoaderPath").Text);

			string folder=Path.GetTempPath().TrimEnd('/');
			FolderBrowserDialog folders=(FolderBrowserDialog)Ui.Field(frm, "folderBrowserDialog1");
			// The folder is chosen by setting SelectedPath before the dialog opens, so only the
			// dialog's OK button needs pressing.
			folders.SelectedPath=folder;
			using (new Ui(new Action<Form>(f => ((Button)Ui.Field(folders, "okButton")).PerformClick())))
			{
				Ui.Click(frm, "cmdDefaultPath");
			}
			Assert.Equal(folder, Ui.Find<TextBox>(frm, "txtDefaultPath").Text);
		}
	}
}
