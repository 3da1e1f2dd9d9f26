/*
 * Hosts a UIToolControl for one UIDocument inside a tab page, creating it on first activation and
 * copying the control's status messages into the tab's StatusText.
 */
using UITool.Forms;
using UITool;
using ToolFramework;
using System.Windows.Forms;
using UITool.CommonLib;
using Sys.Data;

namespace spyface
{
	class UITabController : TabPageController
	{
		public UITabController(UIDocument doc)
		{
			m_doc = doc;
		}

		public override void Activate(MainForm mainForm, TabPage tabPage)
		{
			// The control is built once and reused on later activations, so the status handler is
			// subscribed only once.
			if (m_control == null)
			{
				m_control = new UIToolControl(mainForm, m_doc);
				m_control.statusUpdatedEvent += OnStatusUpdatedEvent;

                m_control.Dock = DockStyle.Fill;
                tabPage.Controls.Add(m_control);
			}

			m_control.OnActivate();
		}

		public override void Deactivate(MainForm mainForm, TabPage tabPage)
		{
			// Deactivation before any activation does nothing, since no control exists yet.
			if (m_control != null)
			{
				m_control.OnDeactivate();
			}
		}

		protected override void Dispose(bool disposing)
		{
            if (!m_disposed)
            {
                // The hosted control is disposed only when disposing is true.
                if (disposing)
                {
                    if (m_control != null)
                    {
                        m_control.Dispose();
                    }
                }
            }
            
            base.Dispose(disposing);
		}

		public override ToolFramework.ToolDocument Document
		{
			get { return m_doc; }
		}

		void OnStatusUpdatedEvent(string statusTxt)
		{
			StatusText = statusTxt;
		}

		UIDocument			m_doc;
		UIToolControl		m_control;

	}


}
