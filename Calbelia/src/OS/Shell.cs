/*
 * Opens a non-empty URL by passing it to explorer.exe as one quoted argument.
 */
using System;
using System.Diagnostics;
namespace Calbelia.OS
{
	public class Shell
	{
		public static bool ProcessUrl(string url)
		{
			if (url == null || url.Length == 0)
			{
				return false;
			}
			ProcessStartInfo processStartInfo = new ProcessStartInfo("explorer.exe");
			// Quotes become %22 so the URL cannot end the quoting early.
			processStartInfo.Arguments = "\"" + url.Replace("\"", "%22") + "\"";
			processStartInfo.UseShellExecute = false;
			Process.Start(processStartInfo);
			return true;
		}
	}
}
