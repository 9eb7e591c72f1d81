/*
 * Modal dialog that lists the sub groups of a GroupAddrs whose type matches a KNX object and that
 * are not yet linked to it. On load it translates the texts, shows the object's type, creates and
 * binds a four-column DataTable whose hidden last column holds each sub group's Value, and fills
 * it. OK or a double-click maps the selected rows back to SubGroup instances by that Value, stores
 * them in Selected and closes with OK, or with Abort when none matched.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DMXGateway2.DMX;
using DMXGateway2.ALBEZO.Sprache;
using KNXBasics;
using ProfileInfo;
#endregion

namespace DMXGateway2.KNX {
	public class FormSelectGroupaddress : System.Windows.Forms.Form {
		#region Variablen
		private ProfileInfo4 m_Profile;
		private DMX2Sprache m_Sprache;
		private DMX2Texte m_DMX2Texte;
		private GroupAddrs m_GroupAddrs;
		private KNXObject m_knxObject;
		private bool m_MultiSelect;
		private TreeViewDMXManager m_TreeViewDMXManager;
		private DataTable m_DataTable;
		private List<SubGroup> m_liSelected;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.GroupBox groupBoxGrpAddr;
		private System.Windows.Forms.DataGridView dataGridViewGrpAddr;
		private System.Windows.Forms.Label labelTypeHeader;
		private System.Windows.Forms.Label labelTypeValue;
		#endregion
		#region Properties
		/// <summary>
		/// Read after ShowDialog; empty when the dialog was cancelled before any confirmation,
		/// since the constructor creates an empty list.
		/// </summary>
		public List<SubGroup> Selected {
			get { return m_liSelected; }
		}
		#endregion
		#region Konstruktoren
		public FormSelectGroupaddress(ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMX2Texte _DMX2Texte, GroupAddrs _GroupAddrs, KNXObject _knxObject, bool _MultiSelect, TreeViewDMXManager _TreeViewDMXManager) {
			this.m_Profile = _Profile;
			this.m_Sprache = _Sprache;
			this.m_DMX2Texte = _DMX2Texte;
			this.m_GroupAddrs = _GroupAddrs;
			this.m_knxObject = _knxObject;
			this.m_MultiSelect = _MultiSelect;
			this.m_TreeViewDMXManager = _TreeViewDMXManager;
			InitializeComponent();
			m_liSelected = new List<SubGroup>();
		}
		#endregion
		#region Sonstige Methoden
		/// <summary>
		/// The order matters: ClearDataGridView creates m_DataTable, which BuildDataGridView needs
		/// for its columns, and FillDataGridView needs those columns for its rows.
		/// </summary>
		private void FormSelectGroupaddress_Load(object sender, System.EventArgs e) {
			Translate();
			// Das KNX-Objekt
			KNXObjectType knxObjectType = m_knxObject.Type;
			// Master is shown and matched as Wert. FillDataGridView repeats this mapping, and
			// the two must stay the same.
			if (knxObjectType == KNXObjectType.Master) {
				knxObjectType = KNXObjectType.Wert;
			}
			labelTypeValue.Text = SubGroup.TypeToString(knxObjectType);
			ClearDataGridView();
			BuildDataGridView();
			FillDataGridView();
		}

		private void Translate() {
			this.Text = m_Sprache.TranslateText(this.Name, "Caption");
			// Every non-public instance or static field value, data fields such as m_Profile as
			// well as controls, is handed to TranslateObject, so a newly added field joins this
			// pass too.
			System.Reflection.FieldInfo[] FI = this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
			foreach (System.Reflection.FieldInfo _FI in FI) {
				m_Sprache.TranslateObject(this, _FI.GetValue(this));
			}
		}

		private void ClearDataGridView() {
			m_DataTable = new DataTable();
			m_DataTable.TableName = "m_DataTable";
			dataGridViewGrpAddr.DataSource = m_DataTable;
		}

		private void BuildDataGridView() {
			// Spalten
			System.Data.DataColumn colName = new DataColumn();
			colName.ColumnName = "colName";
			System.Data.DataColumn colType = new DataColumn();
			colType.ColumnName = "colType";
			System.Data.DataColumn colValue = new DataColumn();
			colValue.ColumnName = "colValue";
			System.Data.DataColumn colObject = new DataColumn();
			colObject.ColumnName = "colObject";
			m_DataTable.Columns.Clear();
			m_DataTable.Columns.AddRange(new System.Data.DataColumn[] { colName, colType, colValue, colObject });
			// Mono builds grid columns only when a table is bound, not for columns added later: rebind
			dataGridViewGrpAddr.DataSource = null;
			dataGridViewGrpAddr.DataSource = m_DataTable;
			InitDataGridView();
			// Texte
			this.dataGridViewGrpAddr.Columns[0].HeaderText = m_DMX2Texte.KNX_DGV_colName;
			this.dataGridViewGrpAddr.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.dataGridViewGrpAddr.Columns[0].ReadOnly = true;
			this.dataGridViewGrpAddr.Columns[1].HeaderText = m_DMX2Texte.KNX_DGV_colType;
			this.dataGridViewGrpAddr.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
			this.dataGridViewGrpAddr.Columns[1].ReadOnly = true;
			this.dataGridViewGrpAddr.Columns[2].HeaderText = m_DMX2Texte.KNX_DGV_colValue;
			this.dataGridViewGrpAddr.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewGrpAddr.Columns[2].ReadOnly = true;
			this.dataGridViewGrpAddr.Columns[3].Visible = false;
		}

		private void InitDataGridView() {
			dataGridViewGrpAddr.AllowUserToAddRows = false;
			dataGridViewGrpAddr.AllowUserToDeleteRows = false;
			dataGridViewGrpAddr.AllowUserToResizeColumns = false;
			dataGridViewGrpAddr.AllowUserToResizeRows = false;
			dataGridViewGrpAddr.AllowUserToOrderColumns = false;
			// When false, at most one row can be selected, so Selected holds at most one sub
			// group.
			this.dataGridViewGrpAddr.MultiSelect = m_MultiSelect;
			this.dataGridViewGrpAddr.RowHeadersVisible = false;
			this.dataGridViewGrpAddr.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		}

		private void FillDataGridView() {
			// Passed to AddrToString to pick the address format of each row.
			bool Is2Stufig = m_GroupAddrs.Is2Stufig;
			// Das KNX-Objekt
			KNXObjectType knxObjectType = m_knxObject.Type;
			if (knxObjectType == KNXObjectType.Master) {
				knxObjectType = KNXObjectType.Wert;
			}
			m_DataTable.Rows.Clear();
			// Sorts the shared list in place, so rows follow SubGroup's ordering and the caller's
			// list stays sorted afterwards.
			m_GroupAddrs.liSubGroup.Sort();
			foreach (SubGroup subGroup in m_GroupAddrs.liSubGroup) {
				// Sub groups already linked to this object are left out, so the dialog never
				// offers them.
				if (m_TreeViewDMXManager.IsSubGroupInKNXObject(m_knxObject, subGroup)) {
					continue;
				}
				KNXObjectType subGroupObjectType = subGroup.Type;
				// A sub group of undefined type takes the object's type, so it is listed for any
				// object.
				if (subGroupObjectType == KNXObjectType.undefined) {
					subGroupObjectType = knxObjectType;
				}
				if (subGroupObjectType == KNXObjectType.Master) {
					subGroupObjectType = KNXObjectType.Wert;
				}
				// Example: a Master object and a Wert sub group both compare as Wert, so the row
				// is listed; a Wert object and a Master sub group match the same way.
				if (knxObjectType == subGroupObjectType) {
					System.Data.DataRow row = m_DataTable.NewRow();
					row[0] = subGroup.AddrToString(Is2Stufig);
					row[1] = subGroup.TypeToString();
					row[2] = subGroup.Name;
					row[3] = subGroup.Value.ToString();
					m_DataTable.Rows.Add(row);
				}
			}
		}
		#endregion
		#region Events
		private void buttonOk_Click(object sender, System.EventArgs e) {
			Auswahlbeenden();
		}

		private void dataGridViewGrpAddr_DoubleClick(object sender, System.EventArgs e) {
			Auswahlbeenden();
		}

		private void Auswahlbeenden() {
			// A fresh list on each call, so repeated clicks don't accumulate earlier picks.
			m_liSelected = new List<SubGroup>();

			DataGridViewSelectedRowCollection selectedRows = dataGridViewGrpAddr.SelectedRows;
			foreach (DataGridViewRow row in selectedRows) {
				DataGridViewCellCollection cells = row.Cells;
				string sValue = (cells[3].Value as string);
				foreach (SubGroup subgroup in m_GroupAddrs.liSubGroup) {
					// Linear scan by the hidden key; when Value strings are equal the first sub
					// group in the list wins, and break stops after one match per row.
					if (subgroup.Value.ToString() == sValue) {
						m_liSelected.Add(subgroup);
						break;
					}
				}
			}
			// Setting DialogResult on a modal form closes it, so a double-click on an empty grid
			// also closes the dialog, with Abort.
			if (m_liSelected.Count > 0) {
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			} else {
				this.DialogResult = System.Windows.Forms.DialogResult.Abort;
			}
		}
		#endregion

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires buttonOk.Click, the grid's DoubleClick and Load; buttonOk has no DialogResult of
		/// its own, so the dialog stays open until Auswahlbeenden sets one.
		/// </summary>
		private void InitializeComponent() {
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.groupBoxGrpAddr = new System.Windows.Forms.GroupBox();
			this.dataGridViewGrpAddr = new System.Windows.Forms.DataGridView();
			this.labelTypeHeader = new System.Windows.Forms.Label();
			this.labelTypeValue = new System.Windows.Forms.Label();
			this.groupBoxGrpAddr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGrpAddr)).BeginInit();
			this.SuspendLayout();
			// buttonCancel
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(435, 335);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// buttonOk
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.Location = new System.Drawing.Point(353, 335);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// groupBoxGrpAddr
			this.groupBoxGrpAddr.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
			this.groupBoxGrpAddr.Controls.Add(this.dataGridViewGrpAddr);
			this.groupBoxGrpAddr.Location = new System.Drawing.Point(12, 36);
			this.groupBoxGrpAddr.Name = "groupBoxGrpAddr";
			this.groupBoxGrpAddr.Size = new System.Drawing.Size(498, 293);
			this.groupBoxGrpAddr.TabIndex = 4;
			this.groupBoxGrpAddr.TabStop = false;
			this.groupBoxGrpAddr.Text = "groupBoxGrpAddr";
			// dataGridViewGrpAddr
			this.dataGridViewGrpAddr.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewGrpAddr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridViewGrpAddr.Location = new System.Drawing.Point(3, 16);
			this.dataGridViewGrpAddr.Name = "dataGridViewGrpAddr";
			this.dataGridViewGrpAddr.Size = new System.Drawing.Size(492, 274);
			this.dataGridViewGrpAddr.TabIndex = 0;
			this.dataGridViewGrpAddr.DoubleClick += new System.EventHandler(dataGridViewGrpAddr_DoubleClick);
			// labelTypeHeader
			this.labelTypeHeader.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.labelTypeHeader.Location = new System.Drawing.Point(12, 9);
			this.labelTypeHeader.Name = "labelTypeHeader";
			this.labelTypeHeader.Size = new System.Drawing.Size(146, 13);
			this.labelTypeHeader.TabIndex = 2;
			this.labelTypeHeader.Text = "labelTypeHeader";
			this.labelTypeHeader.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// labelTypeValue
			this.labelTypeValue.AutoSize = true;
			this.labelTypeValue.Location = new System.Drawing.Point(164, 9);
			this.labelTypeValue.Name = "labelTypeValue";
			this.labelTypeValue.Size = new System.Drawing.Size(80, 13);
			this.labelTypeValue.TabIndex = 3;
			this.labelTypeValue.Text = "labelTypeValue";
			// FormSelectGroupaddress
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(522, 370);
			this.Controls.Add(this.labelTypeValue);
			this.Controls.Add(this.labelTypeHeader);
			this.Controls.Add(this.groupBoxGrpAddr);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectGroupaddress";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormSelectGroupaddress";
			this.Load += new System.EventHandler(this.FormSelectGroupaddress_Load);
			this.groupBoxGrpAddr.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGrpAddr)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
