// Stand-in for the DsAxess loader's login: Xerox's DsAxess loader and the DocuShare server behind
// it are not here. It checks the login against accounts.txt beside it and loads nothing.
namespace DsAxess
{
	using System;
	using System.IO;

	/// <summary>
	/// "DsAxess -login -server S -proxy P -domain D -user U -password W" exits 0 when server,
	/// domain, user and password match a line of accounts.txt (tab-separated, the server compared
	/// without case), else 1.
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			string server=null, domain=null, user=null, password=null;
			bool login=false;
			for (int i=0;i<args.Length;i++)
			{
				string value=i+1<args.Length ? args[i+1] : "";
				switch (args[i])
				{
					case "-login":
						login=true;
						break;
					case "-server":
						server=value;
						i++;
						break;
					case "-proxy":
						i++;
						break;
					case "-domain":
						domain=value;
						i++;
						break;
					case "-user":
						user=value;
						i++;
						break;
					case "-password":
						password=value;
						i++;
						break;
				}
			}
			if (!login)
			{
				Console.Error.WriteLine("usage: DsAxess -login -server S -proxy P -domain D -user U -password W");
				return 1;
			}
			foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.txt")))
			{
				string[] account=line.Split(new char[]{'\t'});
				if (account.Length==4 && account[0].Equals(server, StringComparison.OrdinalIgnoreCase)
					&& account[1].Equals(domain) && account[2].Equals(user) && account[3].Equals(password))
				{
					Console.WriteLine("Login successful");
					return 0;
				}
			}
			Console.WriteLine("Login failed");
			return 1;
		}
	}
}
