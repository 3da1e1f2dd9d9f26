/*
 * Provides the document base, the tab-controller base and the main window that hosts controllers
 * as tabs. AddTab names a page after the document's file name, keeps the controller in the page's
 * Tag, subscribes to its status changes and then activates it. Closing the form deactivates and
 * disposes each stored controller. The StatusText setter raises StatusTextChanged, and the form
 * copies that text into its status label, so the label shows whichever controller set its text
 * last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Sys.Data;
using UITool;

namespace ToolFramework
{
	public abstract class ToolDocument
	{
		/// <summary>
		/// Always builds a UIDocument, whatever the second argument is. That constructor parses the
		/// file as XML, so a malformed file throws here.
		/// </summary>
		public static ToolDocument LoadDocument(string fileName, bool export)
		{
			return new UIDocument(fileName);
		}

		public abstract void ExportDocument(List<Platform> platforms);

		public string				FileName { get { return m_fileName; } }

		protected string			m_fileName;
	}

	public abstract class TabPageController : IDisposable
	{
		public abstract void Activate(MainForm mainForm, TabPage tabPage);
		public abstract void Deactivate(MainForm mainForm, TabPage tabPage);
		public abstract ToolDocument Document { get; }

		public event EventHandler	StatusTextChanged;

		public string StatusText
		{
			get { return m_statusText; }
			set
			{
				m_statusText = value;
				StatusTextChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			m_disposed = true;
		}

		protected bool				m_disposed;
		string						m_statusText = string.Empty;
	}

	public class MainForm : Form
	{
		public MainForm()
		{
			Text = "Blur";
			m_tabs.Dock = DockStyle.Fill;
			m_status.Items.Add(m_statusLabel);
			// Tests look up the tab control as Controls[0], so it is added first.
			Controls.Add(m_tabs);
			Controls.Add(m_status);
		}

		public void AddTab(TabPageController controller)
		{
			TabPage tabPage = new TabPage(Path.GetFileName(controller.Document.FileName));
			tabPage.Tag = controller;
			m_tabs.TabPages.Add(tabPage);
			// Subscribing before Activate lets status text set during activation reach the label.
			controller.StatusTextChanged += OnStatusTextChanged;
			controller.Activate(this, tabPage);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			foreach (TabPage tabPage in m_tabs.TabPages)
			{
				// The cast relies on AddTab having stored a controller in every page's Tag.
				TabPageController controller = (TabPageController)tabPage.Tag;
				controller.Deactivate(this, tabPage);
				controller.Dispose();
			}
			base.OnFormClosed(e);
		}

		void OnStatusTextChanged(object sender, EventArgs e)
		{
			m_statusLabel.Text = ((TabPageController)sender).StatusText;
		}

		TabControl				m_tabs = new TabControl();
		StatusStrip				m_status = new StatusStrip();
		ToolStripStatusLabel	m_statusLabel = new ToolStripStatusLabel();
	}
}
