/*
 * Tests command-line export and the main window against throwaway folders of generated .ui files.
 * Each test writes its inputs with MakeDir and runs the parser through Parse. It then checks which
 * files appear, the returned flag and error code, or how a loaded document is hosted in a tab.
 */
using System;
using System.IO;
using System.Windows.Forms;
using spyface;
using ToolFramework;
using UITool;
using UITool.Forms;
using Xunit;

public class Tests
{
	/// <summary>
	/// A fresh GUID-named temp folder holds argument i as f{i}.ui, so names like f0.ui and f1.ui
	/// are predictable.
	/// </summary>
	static string MakeDir(params string[] contents)
	{
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		for (int i = 0; i < contents.Length; ++i)
		{
			File.WriteAllText(Path.Combine(dir, "f" + i + ".ui"), contents[i]);
		}
		return dir;
	}

	static bool Parse(out int errorCode, params string[] args)
	{
		return new CommandLineParser().Parse(args, out errorCode);
	}

	[Fact]
	public void ExportsEachFileForTheChosenPlatforms()
	{
		int errorCode;
		string dir = MakeDir("<menu><button/></menu>", "<hud/>");
		// "all" must yield the three extensions .pc, .xbox360 and .ps3; false keeps Main from
		// opening a window.
		Assert.False(Parse(out errorCode, "-platform=all", "-export=" + dir + "/*.ui"));
		Assert.Equal(0, errorCode);
		foreach (string ext in new[] { ".pc", ".xbox360", ".ps3" })
		{
			// XmlDocument saves empty elements as "<button />", hence the spaced form.
			Assert.Contains("<button />", File.ReadAllText(Path.Combine(dir, "f0" + ext)));
			Assert.Contains("<hud />", File.ReadAllText(Path.Combine(dir, "f1" + ext)));
		}

		dir = MakeDir("<menu/>");
		// Option name and value match regardless of case, and only the chosen platform's file
		// appears.
		Parse(out errorCode, "-PLATFORM=PS3", "-export=" + dir + "/*.ui");
		string[] files = Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName);
		Array.Sort(files);
		Assert.Equal(new[] { "f0.ps3", "f0.ui" }, files);
	}

	[Fact]
	public void FailedExportGivesErrorCodeOne()
	{
		int errorCode;
		string dir = MakeDir("not xml", "<hud/>");
		// The first file is not XML and fails, giving code 1, yet the second still exports.
		Parse(out errorCode, "-platform=pc", "-export=" + dir + "/*.ui");
		Assert.Equal(1, errorCode);
		Assert.True(File.Exists(Path.Combine(dir, "f1.pc")));
		Parse(out errorCode, "-platform=pc", "-export=" + dir + "/none/*.ui");
		Assert.Equal(1, errorCode);
	}

	[Fact]
	public void OtherArgumentsShowUsageOrLaunch()
	{
		int errorCode;
		Assert.True(Parse(out errorCode));
		string dir = MakeDir("<menu/>");
		// A platform without an export request returns false, and so does a bare file path.
		Assert.False(Parse(out errorCode, "-platform=pc"));
		CommandLineParser parser = new CommandLineParser();
		Assert.False(parser.Parse(new[] { Path.Combine(dir, "f0.ui") }, out errorCode));
		Assert.Equal(Path.Combine(dir, "f0.ui"), parser.LaunchFile);
		// Naming a launch file exports nothing; only the source remains.
		Assert.Single(Directory.GetFiles(dir));
	}

	[Fact]
	public void MainFormHostsTheDocumentInATab()
	{
		string file = Path.Combine(MakeDir("<menu><button/></menu>"), "f0.ui");
		UITabController controller = new UITabController((UIDocument)ToolDocument.LoadDocument(file, false));
		MainForm mainForm = new MainForm();
		mainForm.AddTab(controller);
		TabPage tabPage = ((TabControl)mainForm.Controls[0]).TabPages[0];
		Assert.Equal("f0.ui", tabPage.Text);
		Assert.IsType<UIToolControl>(tabPage.Controls[0]);
		// After AddTab the status text is expected to be the document's full path.
		Assert.Equal(file, controller.StatusText);
	}
}
