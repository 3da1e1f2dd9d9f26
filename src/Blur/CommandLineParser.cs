/*
 * Decides from the process arguments whether the tool opens its UI or runs a batch export. Parse
 * logs the command line and working directory, then gathers platforms, an export file pattern and
 * a launch file from the arguments. It then either exports every matching document for the chosen
 * platforms or logs usage. LaunchFile exposes the last existing file path that Parse saw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ToolFramework;
using Sys.Utils;
using Sys.Data;

namespace spyface
{
    public class CommandLineParser
    {
        /// <summary>
        /// Returns true only when args is empty; any other input returns false after exporting or
        /// printing usage, with errorCode 0 on success and 1 when an exception escapes or any
        /// single document fails to export.
        /// </summary>
        public bool Parse(string[] args, out int errorCode)
        {
            errorCode = 0;

            try
            {
                LogFile.Print(string.Format("Command-Line: {0}", System.Environment.CommandLine));
                LogFile.Print(string.Format("Working Dir: {0}", System.IO.Directory.GetCurrentDirectory()));

                // No command line args, start the UI
                if (args.Length == 0)
                {
                    return true;
                }

                bool doExport = false;
				List<Platform> platforms = new List<Platform>();
                string exportFile = "";

                for (int i = 0; i < args.Length; ++i)
                {
                    // Each argument is lowercased before matching, so the export pattern and the
                    // launch file path are also kept in lowercase.
                    string arg = args[i].ToLower();
                    if (arg.StartsWith("-platform="))
                    {
                        string platformName = arg.Substring("-platform=".Length).ToLower();

                        // Every matching -platform argument appends to the list, so
                        // "-platform=all" adds each platform except the two excluded ones, and
                        // repeating a flag adds the same platform twice.
                        foreach (Platform platform in Enum.GetValues(typeof(Platform)))
                        {
							if (platform != Platform.PC_NOTINUSE &&
								platform != Platform.XBOX360_NOTINUSE)
							{
								if (PlatformUtil.PlatformToString(platform) == platformName ||
									"all" == platformName)
								{
									platforms.Add(platform);
									doExport = true;
								}
							}

                        }
                        continue;
                    }
                    else if (arg.StartsWith("-export="))
                    {
                        exportFile = arg.Substring("-export=".Length);
                    }
                    else if (File.Exists(arg))
                    {
						// A later existing-file argument overwrites an earlier one.
						m_launchFile = arg;
                    }

                }

                // Export needs both a non-empty pattern and at least one recognised platform, so a
                // -platform value with no -export argument falls through to ShowUsage.
                if (!string.IsNullOrEmpty(exportFile) && doExport)
                {
                    ExportFiles(exportFile, platforms, out errorCode);
                }
                else
                {
                    ShowUsage();
                }

            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.ToString());
                errorCode = 1;
            }


            return false;
        }

		public string				LaunchFile { get { return m_launchFile; } }

		private string				m_launchFile = string.Empty;

        private void ShowUsage()
        {
            LogFile.Print("Proper Level Export Usage:");
            LogFile.Print("\t-platform=[PC/XBOX360/PS3]");
        }

        private void ExportFiles(string exportFiles, List<Platform> platforms, out int errorCode)
        {
            errorCode = 0;

            // The file-name part acts as a search pattern, so "levels\*.lvl" searches the
            // directory "levels" for "*.lvl", while a bare "*.lvl" has no directory part and
            // searches the current directory.
            string exportFile = Path.GetFileName(exportFiles);
            string dir = Path.GetDirectoryName(exportFiles);
            if (string.IsNullOrEmpty(dir))
            {
                dir = Directory.GetCurrentDirectory();
            }

            string[] files = Directory.GetFiles(dir, exportFile);
            foreach (string file in files)
            {
                // A failing document is logged and sets errorCode to 1, but the loop goes on with
                // the remaining files.
                try
                {
					ToolDocument doc = ToolDocument.LoadDocument(file, true);
					doc.ExportDocument(platforms);
                }
                catch (Exception e)
                {
                    LogFile.Print(e.ToString());
                    errorCode = 1;
                }
            }
        }

    }
}
