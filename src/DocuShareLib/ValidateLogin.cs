namespace DocuShareLib
{
	using System;
	using System.Diagnostics;

	/// <summary>
	/// Checks a DocuShare login by running the DsAxess loader's login.
	/// </summary>
	public class ValidateLogin
	{
		/// <summary>
		/// True when the loader exited in time with code 0.
		/// </summary>
		public bool dsp_bLoginValidated=false;

		/// <summary>
		/// Runs "loaderPath -login -server S -proxy P -domain D -user U -password W", waits at most
		/// timeout milliseconds and ends a loader still running by then.
		/// </summary>
		public ValidateLogin(string server, string proxy, string domain, string user, string password, string loaderPath, int timeout)
		{
			ProcessStartInfo psi=new ProcessStartInfo(loaderPath);
			psi.Arguments="-login -server "+Quote(server)+" -proxy "+Quote(proxy)+" -domain "+Quote(domain)
				+" -user "+Quote(user)+" -password "+Quote(password);
			psi.UseShellExecute=false;
			psi.CreateNoWindow=true;
			try
			{
				using (Process loader=Process.Start(psi))
				{
					if (loader.WaitForExit(timeout))
					{
						dsp_bLoginValidated=loader.ExitCode==0;
					}
					else
					{
						loader.Kill();
					}
				}
			}
			catch (Exception ex)
			{
				Trace.Write("Failed running the loader: "+ex.ToString());
			}
		}

		private static string Quote(string value)
		{
			return "\""+value+"\"";
		}
	}
}
