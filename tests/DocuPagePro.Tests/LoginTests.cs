/*
 * Tests the Check Login button of a freshly shown template form, with Ui answering the one message
 * box each click raises and keeping its text. The constructor fills all five connection boxes with
 * a valid account before each test, so each case changes a single box and compares the message.
 */
namespace DocuPagePro.Tests
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using Xunit;

	/// <summary>
	/// Check Login, run against the DsAxess stand-in and its accounts.txt.
	/// </summary>
	public class LoginTests : IDisposable
	{
		private frmTemplate frm=Ui.Start();

		public LoginTests()
		{
			Ui.Find<TextBox>(frm, "txtServer").Text="HTTP://localhost/docushare";
			Ui.Find<TextBox>(frm, "txtDomain").Text="sales";
			Ui.Find<TextBox>(frm, "txtLogin").Text="jsmith";
			Ui.Find<TextBox>(frm, "txtPassword").Text="Winter2026";
			Ui.Find<TextBox>(frm, "txtLoaderPath").Text=Ui.Loader;
		}

		public void Dispose()
		{
			Ui.Stop(frm);
		}

		private string CheckLogin()
		{
			using (Ui ui=new Ui(DialogResult.OK))
			{
				Ui.Click(frm, "cmdCheckLogin");
				// Only the first message is read, and disposing the Ui fails the test if the box
				// never opened or another dialog did.
				return ui.Messages[0];
			}
		}

		[Fact]
		public void AListedAccountLogsIn()
		{
			Assert.Equal("Login successful", CheckLogin());
		}

		[Theory]
		[InlineData("txtPassword", "winter2026")]
		[InlineData("txtLoaderPath", "accounts.txt")]
		public void AWrongPasswordOrALoaderThatCannotRunFails(string box, string value)
		{
			// The loader case points at a file in the test folder that exists but is not a
			// program, and the password case differs only in letter case.
			Ui.Find<TextBox>(frm, box).Text=box=="txtLoaderPath" ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value) : value;
			Assert.Equal("Login failed. Check server, username, password, domain, loader path", CheckLogin());
		}

		[Theory]
		[InlineData("txtLogin", "", "User name string must not be null")]
		[InlineData("txtLoaderPath", "/no/DsAxess.exe", "Loader Path /no/DsAxess.exe does not exist")]
		public void TheFieldsAreCheckedBeforeTheLoaderRuns(string box, string value, string message)
		{
			Ui.Find<TextBox>(frm, box).Text=value;
			Assert.Equal(message, CheckLogin());
		}
	}
}
