/*
 * Echoes each logged line to the console and appends it to Blur.log in the working folder, and
 * turns platforms into lower-case names, e.g. PS3 gives "ps3".
 */
using System;
using System.IO;

namespace Sys.Utils
{
	public static class LogFile
	{
		public static void Print(string text)
		{
			Console.WriteLine(text);
			File.AppendAllText("Blur.log", text + Environment.NewLine);
		}
	}
}

namespace Sys.Data
{
	public enum Platform
	{
		PC_NOTINUSE,
		XBOX360_NOTINUSE,
		PC,
		XBOX360,
		PS3
	}

	public static class PlatformUtil
	{
		public static string PlatformToString(Platform platform)
		{
			return platform.ToString().ToLower();
		}
	}
}
