/*
 * Parses the command line and opens the main window when the parser returns true or names a launch
 * file. A named file is loaded into a tab first. The parser's error code becomes the exit code.
 */
using System;
using System.Windows.Forms;
using ToolFramework;
using UITool;

namespace spyface
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			int errorCode;
			CommandLineParser parser = new CommandLineParser();
			if (parser.Parse(args, out errorCode) || !string.IsNullOrEmpty(parser.LaunchFile))
			{
				MainForm mainForm = new MainForm();
				if (!string.IsNullOrEmpty(parser.LaunchFile))
				{
					UIDocument doc = (UIDocument)ToolDocument.LoadDocument(parser.LaunchFile, false);
					mainForm.AddTab(new UITabController(doc));
				}
				Application.Run(mainForm);
			}
			return errorCode;
		}
	}
}
