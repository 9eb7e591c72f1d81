/*
 * Keeps a most-recent-first list of project paths, capped at a maximum, stored in a profile
 * section and shown as drop-down menu items. Load reads "cntProjects" and numbered keys "0", "1",
 * … from the section; Save writes them back. BuildNewMenuItems must be called again after list
 * changes; clicking an item raises LastProjecEvent with its path.
 */
using System.Collections.Generic;
using ProfileInfo;

namespace DMXGateway2
{
	public class LastProjects
	{
		private int m_MaxProjects;
		private System.Windows.Forms.ToolStripMenuItem m_ParentMenuItem;
		private System.Collections.Generic.List<LastProject> m_liProjects;
		private ProfileInfo.ProfileInfo4 m_Profile;
		private string m_sMajor;
		private string m_TextProjekt;

		public LastProjects(int _MaxProjects, System.Windows.Forms.ToolStripMenuItem _ParentMenuItem)
		{
			m_MaxProjects = _MaxProjects;
			m_ParentMenuItem = _ParentMenuItem;

			m_liProjects = new System.Collections.Generic.List<LastProject>();
			m_Profile = null;
			m_sMajor = string.Empty;
			m_TextProjekt = "Project";
		}

		public void Load(ref ProfileInfo4 _Profile, string _sMajor)
		{
			m_Profile = _Profile;
			m_sMajor = _sMajor;

			m_liProjects = new System.Collections.Generic.List<LastProject>();

			// Entries with an empty path are skipped, and the cap is not applied when loading.
			int anz = m_Profile.getInt(m_sMajor, "cntProjects", 0);
			for (int i = 0; i < anz; i++)
			{
				string sPath = m_Profile.getString(m_sMajor, string.Format("{0}", i), "");
				if (sPath != string.Empty)
				{
					m_liProjects.Add(new LastProject(sPath));
				}
			}
		}

		public void Save(ref ProfileInfo.ProfileInfo4 _Profile, string _sMajor)
		{
			m_Profile = _Profile;
			m_sMajor = _sMajor;
			Save();
		}

		public void Save()
		{
			// Save without arguments needs a prior Load or Save call that set profile and section.
			if (m_sMajor == string.Empty)
			{
				throw new System.Exception("no Major defined");
			}
			if (m_Profile == null)
			{
				throw new System.Exception("no Profile defined");
			}

			m_Profile.setInt(m_sMajor, "cntProjects", m_liProjects.Count);
			int i = 0;
			foreach (LastProject lp in m_liProjects)
			{
				m_Profile.setString(m_sMajor, string.Format("{0}", i), lp.Pfad);
				i++;
			}
		}

		public event System.EventHandler<LastProjectArgs> LastProjecEvent;

		private void ggfLastProjecEvent(string _Path)
		{
			if (null != LastProjecEvent) LastProjecEvent(this, new LastProjectArgs(_Path));
		}

		public string TextProjekt
		{
			get { return m_TextProjekt; }
			set { m_TextProjekt = value; }
		}

		public void BuildNewMenuItems()
		{
			m_ParentMenuItem.DropDownItems.Clear();

			int i = 0;

			foreach (LastProject lp in m_liProjects)
			{
				// The text starts with the 1-based index and a dot, which itemNeu_Click parses
				// back.
				string Text = string.Format("{0}. {1}: {2}", i + 1, m_TextProjekt, System.IO.Path.GetFileNameWithoutExtension(lp.Pfad));

				System.Windows.Forms.ToolStripMenuItem tsmiP = new System.Windows.Forms.ToolStripMenuItem();
				tsmiP.Name = m_ParentMenuItem.Name + i.ToString();
				tsmiP.Text = Text;

				tsmiP.Click += new System.EventHandler(itemNeu_Click);
				m_ParentMenuItem.DropDownItems.Add(tsmiP);

				i++;
			}
		}

		void itemNeu_Click(object sender, System.EventArgs e)
		{
			try
			{
				string sPath = string.Empty;
				System.Windows.Forms.ToolStripMenuItem tsmi = sender as System.Windows.Forms.ToolStripMenuItem;
				string[] liSplit = tsmi.Text.Split('.');
				if (liSplit.Length < 1) return;
				// Example: "2. Project: Demo" splits to "2", giving index 1; parse failures are
				// swallowed by the catch.
				int i = System.Convert.ToInt32(liSplit[0]);
				i--;
				if (i < 0) return;
				if (i >= m_liProjects.Count) return;
				sPath = m_liProjects[i].Pfad;
				ggfLastProjecEvent(sPath);
			}
			catch
			{
			}
		}

		public int Max
		{
			get
			{
				return m_MaxProjects;
			}
		}

		public int Count
		{
			get
			{
				return m_liProjects.Count;
			}
		}

		public LastProject GetProject(int _nNr)
		{
			LastProject lp = null;
			try
			{
				// A negative index throws inside the try and also yields null.
				if (_nNr < m_liProjects.Count) lp = m_liProjects[_nNr];
			}
			catch
			{
				lp = null;
			}
			return lp;
		}

		/// <summary>
		/// Moves the path to the front, dropping exact duplicates, then truncates to the maximum.
		/// Example with max 3 and [A,B,C]: adding B gives [B,A,C], adding D gives [D,B,A].
		/// </summary>
		public void AddProject(string _sPath)
		{
			System.Collections.Generic.List<LastProject> liProjekte = new System.Collections.Generic.List<LastProject>();

			liProjekte.Add(new LastProject(_sPath));
			foreach (LastProject lp in m_liProjects)
			{
				if (lp.Pfad != _sPath)
				{
					liProjekte.Add(lp);
				}
			}
			{
				int nAnz = 0;
				m_liProjects = new System.Collections.Generic.List<LastProject>();
				foreach (LastProject lp in liProjekte)
				{
					if (nAnz < m_MaxProjects)
					{
						m_liProjects.Add(lp);
					}
					nAnz++;
				}
			}
		}
	}
}
