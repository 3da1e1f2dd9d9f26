/*
 * Wraps a UI file as an XML document and shows its element tree. The constructor parses the whole
 * file, so a malformed file throws before a document exists. Export writes the XML once per listed
 * platform, beside the source file with the platform name as its extension. The control reports
 * the file name through its status event on activation and clears it on deactivation.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Sys.Data;
using ToolFramework;
using UITool.CommonLib;

namespace UITool
{
	public class UIDocument : ToolDocument
	{
		public UIDocument(string fileName)
		{
			m_fileName = fileName;
			m_xml.Load(fileName);
		}

		public override void ExportDocument(List<Platform> platforms)
		{
			foreach (Platform platform in platforms)
			{
				// E.g. menu.ui exported for PS3 gives menu.ps3; a platform listed twice rewrites
				// the same file.
				m_xml.Save(Path.ChangeExtension(m_fileName, PlatformUtil.PlatformToString(platform)));
			}
		}

		public XmlDocument			Xml { get { return m_xml; } }

		XmlDocument					m_xml = new XmlDocument();
	}
}

namespace UITool.CommonLib
{
	public delegate void StatusUpdatedDelegate(string statusTxt);
}

namespace UITool.Forms
{
	public class UIToolControl : UserControl
	{
		public UIToolControl(MainForm mainForm, UIDocument doc)
		{
			m_doc = doc;
			m_tree.Dock = DockStyle.Fill;
			AddNode(m_tree.Nodes, doc.Xml.DocumentElement);
			m_tree.ExpandAll();
			Controls.Add(m_tree);
		}

		public event StatusUpdatedDelegate statusUpdatedEvent;

		public void OnActivate()
		{
			statusUpdatedEvent?.Invoke(m_doc.FileName);
		}

		public void OnDeactivate()
		{
			statusUpdatedEvent?.Invoke(string.Empty);
		}

		void AddNode(TreeNodeCollection nodes, XmlElement element)
		{
			TreeNode node = nodes.Add(element.Name);
			foreach (XmlNode child in element.ChildNodes)
			{
				// Text, comment and whitespace nodes are skipped, so every tree label is an
				// element name.
				if (child is XmlElement)
				{
					AddNode(node.Nodes, (XmlElement)child);
				}
			}
		}

		UIDocument					m_doc;
		TreeView					m_tree = new TreeView();
	}
}
