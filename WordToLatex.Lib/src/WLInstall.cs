/*
 * Adds or removes the "Convert to LaTeX" command of Word documents for the current user.
 */
using System.Reflection;
using Microsoft.Win32;

namespace WordToLatex.Lib
{
	public static class WLInstall
	{
		const string Key = @"Software\Classes\SystemFileAssociations\.docx\shell\Convert to LaTeX";

		public static void Install()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key + @"\command"))
				key.SetValue("", "\"" + Assembly.GetEntryAssembly().Location + "\" -i \"%1\"");
		}

		public static void Uninstall()
		{
			Registry.CurrentUser.DeleteSubKeyTree(Key, false);
		}
	}
}
