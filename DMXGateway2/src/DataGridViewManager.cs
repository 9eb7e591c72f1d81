/*
 * Shows one of several views of a DMX2Projekt in a single WinForms DataGridView and its header
 * label. The KNX views are main, middle or sub group lists, or the DMX channels that reference one
 * sub group. The DMX views are the DMX groups, the channels of one group, a single channel, or the
 * rows for one KNX object. Each Show path first calls ClearAnzeigeMemory, records the active view
 * in m_Anzeige, rebuilds the columns with a build…DataGridView method and then fills rows. For the
 * group lists, m_liObjects holds the shown objects in row order, so a double-click and the Update
 * methods can map row i to m_liObjects[i].
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using DMX = DMXGateway2.DMX;
using KNX = DMXGateway2.KNX;
using KB = KNXBasics;

namespace DMXGateway2
{
  /// <summary>
  /// Owns no data of its own: it reads the project passed to each Show call and keeps references to
  /// the shown objects. It writes only to the grid, the label and its own DataTable.
  /// </summary>
  public class DataGridViewManager
  {
    /// <summary>
    /// Names the view currently on the grid. UpdateAnzeige and UpdateKNXAddrs switch on it, and
    /// values they do not list fall to their default case and are not refreshed. Keine is the state
    /// after Clear or ClearAnzeigeMemory.
    /// </summary>
    private enum Anzeige
    {
      Keine,
      MainGroups,
      MiddleGroups,
      SubGroups,
      SubGroupInfo,
      KNXObjectInfo,
      DMXGruppen,
      DMXGruppenInfo,
      DMXKanalInfo,
    }

    /// <summary>
    /// Source of the localized header texts and label captions used by every view.
    /// </summary>
    private DMX2Texte         m_DMX2Texte;
    /// <summary>
    /// Supplies the flag and priority name tables passed to the KNX object formatting calls.
    /// </summary>
    private KNX.KNXObjectTexte m_KNXObjectTexte;
    private DataGridView      m_DataGridView;
    private Label             m_LabelHeader;
    /// <summary>
    /// Backing table bound to the grid. Its columns are replaced on every view change, so column
    /// indexes are only valid for the current view.
    /// </summary>
    private DataTable         m_DataTable;
    /// <summary>
    /// The remembered view inputs. ClearAnzeigeMemory nulls all of them, and the Show overload that
    /// opens a view sets only the ones that view uses.
    /// </summary>
    private DMX2Projekt       m_DMX2Projekt;
    private KB.MainGroup      m_MainGroup;
    private KB.MiddleGroup    m_MiddleGroup;
    private KB.SubGroup       m_SubGroup;
    private DMX.DMXGruppe     m_DMXGruppe;
    private DMX.DMXKanal      m_DMXKanal;
    private KB.KNXObject      m_KNXObject;
    /// <summary>
    /// When true, a main group opens its sub groups directly and the addresses are formatted
    /// through AddrToString(true).
    /// </summary>
    private Boolean           m_Is2Stufig = false;

    private Anzeige m_Anzeige = Anzeige.Keine;
    /// <summary>
    /// The group objects behind the rows of the group list views, at the same index as their
    /// DataTable row. It stays empty in the info and DMX views, which is what turns double-click
    /// off there.
    /// </summary>
    private List<Object> m_liObjects = new List<Object>();

    #region public Eigenschaften
    /// <summary>
    /// Write-only. Setting it does not redraw anything: it takes effect on the next Show or Update
    /// call.
    /// </summary>
    public Boolean Is2Stufig
    {
      set
      {
        m_Is2Stufig = value;
      }
    }
    #endregion public Eigenschaften

    #region public Konstruktoren
    /// <summary>
    /// The grid is assigned before Clear runs, because Clear binds a new DataTable to it. After
    /// construction m_DataTable is never null.
    /// </summary>
    public DataGridViewManager(DMX2Texte _DMX2Texte,
                               KNX.KNXObjectTexte _KNXObjectTexte,
                               DataGridView   _DataGridView,
                               Label          _LabelHeader)
    {
      m_DMX2Texte         = _DMX2Texte;
      m_KNXObjectTexte    = _KNXObjectTexte;
      m_LabelHeader       = _LabelHeader;
      m_DataGridView      = _DataGridView;

      // The handlers are attached once, here, and stay attached for the object's lifetime.
      m_DataGridView.DoubleClick += new EventHandler(m_DataGridView_DoubleClick);
      m_DataGridView.SelectionChanged +=new EventHandler(m_DataGridView_SelectionChanged);

      Clear();
    }
    #endregion public Konstruktoren

    #region private Methods
    /// <summary>
    /// Called first in every Show path so references from the previous view cannot leak into the
    /// new one. It also empties m_liObjects, which the group list views then refill in row order.
    /// </summary>
    private void ClearAnzeigeMemory()
    {
      m_DMX2Projekt  = null;
      m_MainGroup    = null;
      m_MiddleGroup  = null;
      m_SubGroup     = null;
      m_DMXGruppe    = null;
      m_DMXKanal     = null;
      m_KNXObject    = null;
      m_liObjects.Clear();

      m_Anzeige      = Anzeige.Keine;
    }
    /// <summary>
    /// Attached in the constructor but does nothing, so selection changes have no effect here.
    /// </summary>
    private void m_DataGridView_SelectionChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Reacts only in the group list views, the ones that fill m_liObjects. MultiSelect is off, so
    /// SelectedRows holds at most one row. Every column is NotSortable, so the row index still
    /// equals the list index. For example, double-clicking the third row gives RowIndex 2 and
    /// m_liObjects[2].
    /// </summary>
    private void m_DataGridView_DoubleClick(object sender, EventArgs e)
    {
      if (m_liObjects.Count == 0)
      {
        return;
      }
     
      DataGridView dataGridView = sender as DataGridView;
      if (dataGridView == null)
      {
        return;
      }

      DataGridViewSelectedRowCollection selectedRowCollection = dataGridView.SelectedRows;
      if (selectedRowCollection.Count < 1)
      {
        return;
      }

      DataGridViewRow dataGridViewRow = selectedRowCollection[0];
      Int32 RowIndex = dataGridViewRow.Index;

      // Guards against a row that has no matching object, for example after the rows and the list
      // have drifted apart.
      if (RowIndex >= m_liObjects.Count)
      {
        return;
      }

      // Each list view holds objects of one type only, so exactly one of these casts succeeds.
      // That cast decides which edit event is raised.
      KB.MainGroup   MainGroup   = m_liObjects[RowIndex] as KB.MainGroup;
      if (MainGroup != null)
      {
        ggfEditMainGroup(MainGroup);
        return;
      } 
      KB.MiddleGroup MiddleGroup = m_liObjects[RowIndex] as KB.MiddleGroup;
      if (MiddleGroup != null)
      {
        ggfEditMiddleGroup(MiddleGroup);
        return;
      } 
      KB.SubGroup SubGroup       = m_liObjects[RowIndex] as KB.SubGroup;
      if (SubGroup != null)
      {
        ggfEditSubGroup(SubGroup);
      }
    }

    /// <summary>
    /// Raised only from a double-click on a group list row. The args carry the clicked group
    /// object, not a copy of the row text.
    /// </summary>
    public event EventHandler<DMX.KNXMainGroupArgs> EditKNXMainGroup;
    public event EventHandler<DMX.KNXMiddleGroupArgs> EditKNXMiddleGroup;
    public event EventHandler<DMX.KNXSubGroupArgs> EditKNXSubGroup;

    /// <summary>
    /// Without a subscriber the double-click is silently ignored. The same holds for the two
    /// helpers below.
    /// </summary>
    private void ggfEditMainGroup(KB.MainGroup _mainGroup)
    {
      if (EditKNXMainGroup != null)
      {
        EditKNXMainGroup(this, new DMX.KNXMainGroupArgs(_mainGroup));
      }
    }

    private void ggfEditMiddleGroup(KB.MiddleGroup _middleGroup)
    {
      if (EditKNXMiddleGroup != null)
      {
        EditKNXMiddleGroup(this, new DMX.KNXMiddleGroupArgs(_middleGroup));
      }
    }

    private void ggfEditSubGroup(KB.SubGroup _subGroup)
    {
      if (EditKNXSubGroup != null)
      {
        EditKNXSubGroup(this, new DMX.KNXSubGroupArgs(_subGroup));
      }
    }

    /// <summary>
    /// With false, the selection colors are set to the normal text colors. A selected row is then
    /// still selected but looks like the other rows, which is used for the info views that have no
    /// double-click action.
    /// </summary>
    private void EnableSelection(Boolean Enabled)
    {
      if (Enabled)
      {
        m_DataGridView.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        m_DataGridView.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      }
      else
      {
        m_DataGridView.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
        m_DataGridView.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
      }
    }

    #region build DataGridViews
    /// <summary>
    /// The grid builders follow one pattern: create columns, rebind the table, apply common
    /// settings, then style each grid column by index. Indexes 0 to 2 refer to the columns
    /// generated from the table in AddRange order. Header texts are not set here:
    /// FillDataTableWithDMXGruppen sets them.
    /// </summary>
    private void buildDMXGruppenDataGridView()
    {
      DataColumn dataColumnVon  = new DataColumn();
      dataColumnVon.ColumnName  = "colVon";

      DataColumn dataColumnBis  = new DataColumn();
      dataColumnBis.ColumnName  = "colBis";

      DataColumn dataColumnName = new DataColumn();
      dataColumnName.ColumnName = "colName";

      // Drops the columns of the previous view. Without this, the new columns would be added after
      // the old ones and the indexes below would point at the wrong columns.
      // Mono legt die Spalten des Grids nur beim Binden an: lösen, Spalten setzen, neu binden
      m_DataGridView.DataSource = null;
      m_DataTable.Columns.Clear();
      m_DataTable.Columns.AddRange(new DataColumn[] { dataColumnVon,
                                                      dataColumnBis,
                                                      dataColumnName});
      m_DataGridView.DataSource = m_DataTable;

      initDataGridView();
      EnableSelection(true);

      // The two range columns shrink to their content and are centered, while the name column
      // takes the remaining width. The same layout rule of content-sized leading columns and a
      // filling last column recurs in every builder.
      m_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[0].ReadOnly = true;
      m_DataGridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      m_DataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[1].ReadOnly = true;
      m_DataGridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      m_DataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      m_DataGridView.Columns[2].ReadOnly = true;
      m_DataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// Shared by the group channel list and the single channel view. Both show a channel number and
    /// a name, with selection highlighting turned off.
    /// </summary>
    private void buildDMXKanalDataGridView()
    {
      DataColumn dataColumnKanalNr = new DataColumn();
      dataColumnKanalNr.ColumnName = "colKanalNr";

      DataColumn dataColumnName    = new DataColumn();
      dataColumnName.ColumnName    = "colName";

      m_DataGridView.DataSource = null;
      m_DataTable.Columns.Clear();
      m_DataTable.Columns.AddRange(new DataColumn[] { dataColumnKanalNr,
                                                      dataColumnName});
      m_DataGridView.DataSource = m_DataTable;

      initDataGridView();
      EnableSelection(false);

      m_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[0].ReadOnly = true;
      m_DataGridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
      m_DataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      m_DataGridView.Columns[1].ReadOnly = true;
      m_DataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// Grid for a KNX object's type, flags and priority. FillDataTableWithKNXObject sets the
    /// headers, and selection is not highlighted.
    /// </summary>
    private void buildKNXObjectDataGridView()
    {
      DataColumn dataColumnType     = new DataColumn();
      dataColumnType.ColumnName     = "colType";

      DataColumn dataColumnFlags    = new DataColumn();
      dataColumnFlags.ColumnName    = "colFlags";

      DataColumn dataColumnPriority = new DataColumn();
      dataColumnPriority.ColumnName = "colPriority";

      m_DataGridView.DataSource = null;
      m_DataTable.Columns.Clear();
      m_DataTable.Columns.AddRange(new DataColumn[] { dataColumnType,
                                                      dataColumnFlags,
                                                      dataColumnPriority});
      m_DataGridView.DataSource = m_DataTable;

      initDataGridView();
      EnableSelection(false);

      m_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[0].ReadOnly = true;
      m_DataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[1].ReadOnly = true;
      m_DataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      m_DataGridView.Columns[2].ReadOnly = true;
      m_DataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// Shared by the main and middle group lists. Selection stays highlighted because a
    /// double-click on a row opens the group for editing.
    /// </summary>
    private void buildMainMiddleDataGridView()
    {
      DataColumn dataColumnName     = new DataColumn();
      dataColumnName.ColumnName     = "colName";

      DataColumn dataColumnValue    = new DataColumn();
      dataColumnValue.ColumnName    = "colValue";

      m_DataGridView.DataSource = null;
      m_DataTable.Columns.Clear();
      m_DataTable.Columns.AddRange(new DataColumn[] { dataColumnName,
                                                      dataColumnValue});
      m_DataGridView.DataSource = m_DataTable;

      initDataGridView();
      EnableSelection(true);

      m_DataGridView.Columns[0].HeaderText     = m_DMX2Texte.KNX_DGV_colName;
      m_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[0].ReadOnly = true;
      m_DataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[1].HeaderText     = m_DMX2Texte.KNX_DGV_colValue;
      m_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      m_DataGridView.Columns[1].ReadOnly = true;
      m_DataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// Three-column grid for sub group lists. It is used both under a main group, when m_Is2Stufig
    /// is true, and under a middle group.
    /// </summary>
    private void buildSubGroupDataGridView()
    {
      DataColumn dataColumnName     = new DataColumn();
      dataColumnName.ColumnName     = "colName";

      DataColumn dataColumnType     = new DataColumn();
      dataColumnType.ColumnName     = "colType";

      DataColumn dataColumnValue    = new DataColumn();
      dataColumnValue.ColumnName    = "colValue";

      m_DataGridView.DataSource = null;
      m_DataTable.Columns.Clear();
      m_DataTable.Columns.AddRange(new DataColumn[] { dataColumnName,
                                                      dataColumnType,
                                                      dataColumnValue});
      m_DataGridView.DataSource = m_DataTable;

      initDataGridView();
      EnableSelection(true);

      m_DataGridView.Columns[0].HeaderText     = m_DMX2Texte.KNX_DGV_colName;
      m_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[0].ReadOnly = true;
      m_DataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[1].HeaderText     = m_DMX2Texte.KNX_DGV_colType;
      m_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[1].ReadOnly = true;
      m_DataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[2].HeaderText     = m_DMX2Texte.KNX_DGV_colValue;
      m_DataGridView.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      m_DataGridView.Columns[2].ReadOnly = true;
      m_DataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// Grid listing DMX group, channel and KNX object for each channel that references a sub group.
    /// The rows are not actionable, so highlighting is off.
    /// </summary>
    private void buildSubGroupInfoDataGridView()
    {
      DataColumn dataColumnDMXGruppe  = new DataColumn();
      dataColumnDMXGruppe.ColumnName  = "colDMXGruppe";

      DataColumn dataColumnKanal      = new DataColumn();
      dataColumnKanal.ColumnName      = "colDMXKanal";

      DataColumn dataColumnKNXObject  = new DataColumn();
      dataColumnKNXObject.ColumnName  = "colKNXObjekt";

      m_DataGridView.DataSource = null;
      m_DataTable.Columns.Clear();
      m_DataTable.Columns.AddRange(new DataColumn[] { dataColumnDMXGruppe,
                                                      dataColumnKanal,
                                                      dataColumnKNXObject});
      m_DataGridView.DataSource = m_DataTable;

      initDataGridView();
      EnableSelection(false);

      m_DataGridView.Columns[0].HeaderText = m_DMX2Texte.KNX_DGV_colDMXGruppe;
      m_DataGridView.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[0].ReadOnly = true;
      m_DataGridView.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[1].HeaderText     = m_DMX2Texte.KNX_DGV_colDMXKanal;
      m_DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      m_DataGridView.Columns[1].ReadOnly = true;
      m_DataGridView.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

      m_DataGridView.Columns[2].HeaderText     = m_DMX2Texte.KNX_DGV_colKNXObjekt;
      m_DataGridView.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      m_DataGridView.Columns[2].ReadOnly = true;
      m_DataGridView.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
    }

    /// <summary>
    /// NotSortable columns, no user reordering and single full-row selection together keep the row
    /// index aligned with m_liObjects. The double-click handler depends on that alignment.
    /// </summary>
    private void initDataGridView()
    {
      m_DataGridView.AllowUserToAddRows = false;
      m_DataGridView.AllowUserToDeleteRows = false;
      m_DataGridView.AllowUserToResizeColumns = false;
      m_DataGridView.AllowUserToResizeRows = false;
      m_DataGridView.AllowUserToOrderColumns = false;
      m_DataGridView.MultiSelect = false;
      m_DataGridView.RowHeadersVisible = false;
      m_DataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
    }
    #endregion build DataGridViews
    #endregion private Methods

    #region public Methods
    /// <summary>
    /// Replacing the DataTable rather than clearing it drops the previous view's columns and rows
    /// in one step. The grid is rebound so it no longer shows the old table.
    /// </summary>
    public void Clear()
    {
      m_DataTable = new DataTable();
      m_DataTable.TableName = "m_DataTable";
      m_DataGridView.DataSource = m_DataTable;
      m_DataTable.Rows.Clear();

      m_liObjects.Clear();

      m_LabelHeader.Text = String.Empty;

      ClearAnzeigeMemory();
    }

    /// <summary>
    /// Opens the top-level list: column 0 gets the address text and column 1 the name of each main
    /// group. m_liObjects is filled in the same order so double-click and UpdateMainGroups can find
    /// the object for a row.
    /// </summary>
    public void Show(DMX2Projekt _DMX2Projekt)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_Anzeige = Anzeige.MainGroups;

      buildMainMiddleDataGridView();
      m_LabelHeader.Text = m_DMX2Texte.Hauptgruppen;

      m_liObjects.Clear();
      m_DataTable.Rows.Clear();

      // Sort works on the project's own list in place, so the project's main group order changes
      // as a side effect. The rows follow that sorted order.
      m_DMX2Projekt.Daten.GrpAddr.liMainGroup.Sort();
      foreach(KB.MainGroup MainGroup in m_DMX2Projekt.Daten.GrpAddr.liMainGroup)
      {
        m_liObjects.Add(MainGroup);

        DataRow NewDataRow = m_DataTable.NewRow();
        NewDataRow[0] = MainGroup.AddrToString(m_Is2Stufig);
        NewDataRow[1] = MainGroup.Name;
        m_DataTable.Rows.Add(NewDataRow);
      }
    }
    /// <summary>
    /// Lists the middle groups belonging to one main group. A middle group is kept when its Value,
    /// masked with MainGroup.MASKE, equals the main group's Value, so only the bits the mask keeps
    /// decide membership.
    /// </summary>
    private void ShowMiddleGroups(DMX2Projekt _DMX2Projekt, KB.MainGroup _MainGroup)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_MainGroup = _MainGroup;
      m_Anzeige = Anzeige.MiddleGroups;

      buildMainMiddleDataGridView();
      m_LabelHeader.Text = m_DMX2Texte.Mittelgruppen;

      m_liObjects.Clear();
      m_DataTable.Rows.Clear();

      m_DMX2Projekt.Daten.GrpAddr.liMiddleGroup.Sort();
      UInt16 MainValue = 0;
      foreach (KB.MiddleGroup MiddleGroup in m_DMX2Projekt.Daten.GrpAddr.liMiddleGroup)
      {
        MainValue = (UInt16)(MiddleGroup.Value & KB.MainGroup.MASKE);
        if (MainValue == m_MainGroup.Value)
        {
          m_liObjects.Add(MiddleGroup);

          DataRow NewDataRow = m_DataTable.NewRow();
          NewDataRow[0] = MiddleGroup.AddrToString();
          NewDataRow[1] = MiddleGroup.Name;
          m_DataTable.Rows.Add(NewDataRow);
        }
      }
    }

    /// <summary>
    /// Used when m_Is2Stufig is true and there is no middle level. The filter is the same as for
    /// middle groups, but it is applied to the sub group list.
    /// </summary>
    private void ShowSubGroups(DMX2Projekt _DMX2Projekt, KB.MainGroup _MainGroup)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_MainGroup = _MainGroup;
      m_Anzeige = Anzeige.SubGroups;

      buildSubGroupDataGridView();
      m_LabelHeader.Text = m_DMX2Texte.Untergruppen;

      m_liObjects.Clear();
      m_DataTable.Rows.Clear();

      m_DMX2Projekt.Daten.GrpAddr.liSubGroup.Sort();
      UInt16 MainValue = 0;
      foreach (KB.SubGroup SubGroup in m_DMX2Projekt.Daten.GrpAddr.liSubGroup)
      {
        MainValue = (UInt16)(SubGroup.Value & KB.MainGroup.MASKE);
        if (MainValue == m_MainGroup.Value)
        {
          m_liObjects.Add(SubGroup);

          DataRow NewDataRow = m_DataTable.NewRow();
          NewDataRow[0] = SubGroup.AddrToString(m_Is2Stufig);
          NewDataRow[1] = SubGroup.TypeToString();
          NewDataRow[2] = SubGroup.Name;
          m_DataTable.Rows.Add(NewDataRow);
        }
      }
    }

    /// <summary>
    /// The single entry point for opening a main group. The m_Is2Stufig value at call time decides
    /// which list appears.
    /// </summary>
    public void Show(DMX2Projekt _DMX2Projekt, KB.MainGroup _MainGroup)
    {
      if (m_Is2Stufig)
      {
        ShowSubGroups(_DMX2Projekt, _MainGroup);
      }
      else
      {
        ShowMiddleGroups(_DMX2Projekt, _MainGroup);
      }
    }

    /// <summary>
    /// Lists the sub groups of one middle group. A sub group's Value masked with MiddleGroup.MASKE
    /// must equal the middle group's Value. The view is recorded as SubGroups, so refreshes go
    /// through UpdateSubGroups.
    /// </summary>
    public void Show(DMX2Projekt _DMX2Projekt, KB.MiddleGroup _MiddleGroup)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_MiddleGroup = _MiddleGroup;
      m_Anzeige = Anzeige.SubGroups;

      buildSubGroupDataGridView();
      m_LabelHeader.Text = m_DMX2Texte.Untergruppen;

      m_liObjects.Clear();
      m_DataTable.Rows.Clear();

      m_DMX2Projekt.Daten.GrpAddr.liSubGroup.Sort();
      UInt16 SubValue = 0;
      foreach (KB.SubGroup SubGroup in m_DMX2Projekt.Daten.GrpAddr.liSubGroup)
      {
        SubValue = (UInt16)(SubGroup.Value & KB.MiddleGroup.MASKE);
        if (SubValue == m_MiddleGroup.Value)
        {
          m_liObjects.Add(SubGroup);

          DataRow NewDataRow = m_DataTable.NewRow();
          NewDataRow[0] = SubGroup.AddrToString(m_Is2Stufig);
          NewDataRow[1] = SubGroup.TypeToString();
          NewDataRow[2] = SubGroup.Name;
          m_DataTable.Rows.Add(NewDataRow);
        }
      }
    }

    /// <summary>
    /// m_liObjects stays empty here, so double-click does nothing in this view. The rows come from
    /// the DMX side of the project, not from a group list.
    /// </summary>
    public void Show(DMX2Projekt _DMX2Projekt, KB.SubGroup _SubGroup)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_SubGroup = _SubGroup;
      m_Anzeige = Anzeige.SubGroupInfo;

      buildSubGroupInfoDataGridView();
      m_LabelHeader.Text = m_SubGroup.ToString(m_Is2Stufig);

      m_liObjects.Clear();
      FillDataTableWithSubGroupInfo();
    }
    /// <summary>
    /// Also called directly by UpdateAnzeige, which is why it resets the headers and the label
    /// itself. It scans every group, channel and KNX address reference and adds one row per
    /// reference whose Value equals the sub group's Value. A channel that lists the same address
    /// twice therefore gives two rows.
    /// </summary>
    private void FillDataTableWithSubGroupInfo()
    {
      m_DataGridView.Columns[0].HeaderText = m_DMX2Texte.KNX_DGV_colDMXGruppe;
      m_DataGridView.Columns[1].HeaderText = m_DMX2Texte.KNX_DGV_colDMXKanal;
      m_DataGridView.Columns[2].HeaderText = m_DMX2Texte.KNX_DGV_colKNXObjekt;

      m_LabelHeader.Text = m_SubGroup.ToString(m_Is2Stufig);

      m_DataTable.Rows.Clear();

      String KanalAddr;
      DataRow NewDataRow;

      foreach (DMX.DMXGruppe dmxGruppe in m_DMX2Projekt.Daten.DMXGruppen)
      {
        foreach (DMX.DMXKanal dmxKanal in dmxGruppe.liKanal)
        {
          foreach (KNX.KNXGrpAddrRef GrpAddrRef in dmxKanal.knxAddrs)
          {
            if (GrpAddrRef.Value == m_SubGroup.Value)
            {
              // The displayed channel number is 1-based. For example, StartKanal 10 and
              // OffsetKanalNr 2 give 10 + 2 + 1 = 13, shown as "13: " followed by the channel
              // name.
              KanalAddr = String.Format("{0}: {1}",
                          dmxGruppe.StartKanal + dmxKanal.OffsetKanalNr + 1 , dmxKanal.Name);

              NewDataRow = m_DataTable.NewRow();
              NewDataRow[0] = dmxGruppe.ToString();
              NewDataRow[1] = KanalAddr;
              NewDataRow[2] = dmxKanal.knxObject.ForTreeView(m_KNXObjectTexte.FlagName,
                                                             m_KNXObjectTexte.PriorityName);
              m_DataTable.Rows.Add(NewDataRow);
            }
          }
        }
      }
    }

    /// <summary>
    /// Lists every DMX group of the project. _dmxDevice is not read here, and m_liObjects stays
    /// empty.
    /// </summary>
    public void Show(DMX2Projekt _DMX2Projekt, DMX2DeviceParameter _dmxDevice)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_Anzeige = Anzeige.DMXGruppen;

      buildDMXGruppenDataGridView();
      m_LabelHeader.Text = m_DMX2Texte.DMXGruppen;

      FillDataTableWithDMXGruppen();
    }

    /// <summary>
    /// Turns StartKanal into a 1-based range. For example, StartKanal 0 with AnzahlKanal 4 gives
    /// Von 1 and Bis 4, and StartKanal 8 with 3 channels gives 9 to 11.
    /// </summary>
    private void FillDataTableWithDMXGruppen()
    {
      m_DataGridView.Columns[0].HeaderText = m_DMX2Texte.KNX_DGV_colDMXVon;
      m_DataGridView.Columns[1].HeaderText = m_DMX2Texte.KNX_DGV_colDMXBis;
      m_DataGridView.Columns[2].HeaderText = m_DMX2Texte.KNX_DGV_colDMXName;

      m_DataTable.Rows.Clear();

      Int32 Von;
      Int32 Bis;
      DataRow NewDataRow;

      foreach (DMX.DMXGruppe dmxGruppe in m_DMX2Projekt.Daten.DMXGruppen)
      {
        Von = dmxGruppe.StartKanal + 1;
        Bis = dmxGruppe.StartKanal + dmxGruppe.AnzahlKanal;

        NewDataRow = m_DataTable.NewRow();
        NewDataRow[0] = Von.ToString();
        NewDataRow[1] = Bis.ToString();
        NewDataRow[2] = dmxGruppe.Name;
        m_DataTable.Rows.Add(NewDataRow);
      }
    }

    /// <summary>
    /// Shows the channels of one DMX group. The label combines the localized caption with the
    /// group's ToString text.
    /// </summary>
    public void Show(DMX2Projekt _DMX2Projekt, DMX.DMXGruppe _dmxGruppe)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_DMXGruppe = _dmxGruppe;
      m_Anzeige = Anzeige.DMXGruppenInfo;

      buildDMXKanalDataGridView();
      m_LabelHeader.Text = String.Format("{0}: {1}", m_DMX2Texte.DMXGruppe, m_DMXGruppe.ToString());

      FillDataTableWithDMXKanaelen();
    }

    /// <summary>
    /// Finds the remembered group in the project's list by comparing with ==. It then adds one row
    /// per channel, using the same 1-based number as the other views.
    /// </summary>
    private void FillDataTableWithDMXKanaelen()
    {
      m_DataGridView.Columns[0].HeaderText = m_DMX2Texte.KNX_DGV_colKanalNr;
      m_DataGridView.Columns[1].HeaderText = m_DMX2Texte.KNX_DGV_colDMXName;

      m_DataTable.Rows.Clear();

      Int32 KanalNr;
      DataRow NewDataRow;

      foreach (DMX.DMXGruppe dmxGruppe in m_DMX2Projekt.Daten.DMXGruppen)
      {
        if (dmxGruppe == m_DMXGruppe)
        {
          foreach (DMX.DMXKanal dmxKanal in dmxGruppe.liKanal)
          {
            KanalNr = dmxGruppe.StartKanal + dmxKanal.OffsetKanalNr + 1;

            NewDataRow = m_DataTable.NewRow();
            // Channels whose KNX object is of type Master get "-" instead of a channel number.
            // They are still listed with their name.
            if (dmxKanal.knxObject.Type == KB.KNXObjectType.Master)
            {
              NewDataRow[0] = "-";
            }
            else
            {
              NewDataRow[0] = KanalNr.ToString();
            }
            NewDataRow[1] = dmxKanal.Name;
            m_DataTable.Rows.Add(NewDataRow);
          }
        }
      }
    }

    /// <summary>
    /// Reuses the channel grid for a single channel, so its layout matches the group channel list.
    /// </summary>
    public void Show(DMX2Projekt _DMX2Projekt, DMX.DMXKanal _dmxKanal)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_DMXKanal = _dmxKanal;
      m_Anzeige = Anzeige.DMXKanalInfo;

      buildDMXKanalDataGridView();
      m_LabelHeader.Text = String.Format("{0}: {1}", m_DMX2Texte.DMXKanal, m_DMXKanal.ToString());

      FillDataTableWithDMXKanal();
    }

    /// <summary>
    /// Walks all groups because the channel alone does not say which group it belongs to. The group
    /// is needed for StartKanal. A channel found in two groups would produce two rows.
    /// </summary>
    private void FillDataTableWithDMXKanal()
    {
      m_DataGridView.Columns[0].HeaderText = m_DMX2Texte.KNX_DGV_colKanalNr;
      m_DataGridView.Columns[1].HeaderText = m_DMX2Texte.KNX_DGV_colDMXName;

      m_DataTable.Rows.Clear();

      Int32 KanalNr;
      DataRow NewDataRow;

      foreach (DMX.DMXGruppe dmxGruppe in m_DMX2Projekt.Daten.DMXGruppen)
      {
        foreach (DMX.DMXKanal dmxKanal in dmxGruppe.liKanal)
        {
          if (dmxKanal == m_DMXKanal)
          {
            KanalNr = dmxGruppe.StartKanal + dmxKanal.OffsetKanalNr + 1;

            NewDataRow = m_DataTable.NewRow();
            if (dmxKanal.knxObject.Type == KB.KNXObjectType.Master)
            {
              NewDataRow[0] = "-";
            }
            else
            {
              NewDataRow[0] = KanalNr.ToString();
            }
            NewDataRow[1] = dmxKanal.Name;
            m_DataTable.Rows.Add(NewDataRow);
          }
        }
      }
    }

    /// <summary>
    /// The label ends with an empty second field, so it shows only the caption followed by ": ".
    /// </summary>
    public void Show(DMX2Projekt _DMX2Projekt, KB.KNXObject _knxObject)
    {
      ClearAnzeigeMemory();

      m_DMX2Projekt = _DMX2Projekt;
      m_KNXObject = _knxObject;
      m_Anzeige = Anzeige.KNXObjectInfo;

      buildKNXObjectDataGridView();
      m_LabelHeader.Text = String.Format("{0}: {1}", m_DMX2Texte.KNXObject, "");

      FillDataTableWithKNXObject();
    }

    /// <summary>
    /// Adds one row for each channel whose knxObject is the remembered object. Every row is built
    /// from m_KNXObject, so three channels sharing the object give three identical rows.
    /// </summary>
    private void FillDataTableWithKNXObject()
    {
      m_DataGridView.Columns[0].HeaderText = m_DMX2Texte.KNX_DGV_colType;
      m_DataGridView.Columns[1].HeaderText = m_DMX2Texte.KNX_DGV_colFlags;
      m_DataGridView.Columns[2].HeaderText = m_DMX2Texte.KNX_DGV_colPriority;

      m_DataTable.Rows.Clear();

      DataRow NewDataRow;

      foreach (DMX.DMXGruppe dmxGruppe in m_DMX2Projekt.Daten.DMXGruppen)
      {
        foreach (DMX.DMXKanal dmxKanal in dmxGruppe.liKanal)
        {
          if (dmxKanal.knxObject == m_KNXObject)
          {
            NewDataRow = m_DataTable.NewRow();

            NewDataRow[0] = m_KNXObject.BuildTypeName();
            NewDataRow[1] = m_KNXObject.BuildFlagName(m_KNXObjectTexte.FlagName);
            NewDataRow[2] = m_KNXObject.BuildPriorityName(m_KNXObjectTexte.PriorityName);

            m_DataTable.Rows.Add(NewDataRow);
          }
        }
      }
    }

    /// <summary>
    /// Refreshes the current view's text without rebuilding columns or rows. It is used after the
    /// shown objects were edited. The DMX views and KNXObjectInfo are not handled and stay as they
    /// are.
    /// </summary>
    public void UpdateAnzeige()
    {
      switch (m_Anzeige)
      {
        case Anzeige.MainGroups:
        {
          UpdateMainGroups();
        }
        break;

        case Anzeige.MiddleGroups:
        {
          UpdateMiddleGroups();
        }
        break;

        case Anzeige.SubGroups:
        {
          UpdateSubGroups();
        }
        break;

        case Anzeige.SubGroupInfo:
        {
          FillDataTableWithSubGroupInfo();
        }
        break;

        default:
        break;
      }
    }

    /// <summary>
    /// Refills rows from the stored m_KNXObject and m_DMX2Projekt, and writes headers to columns 0
    /// to 2. It needs a prior Show that set the project and built a three-column grid, because
    /// after Clear the project is null.
    /// </summary>
    public void UpdateKNXObject(KB.KNXObject _knxObject)
    {
      FillDataTableWithKNXObject();
    }

    /// <summary>
    /// Same as UpdateAnzeige except that SubGroupInfo is not refreshed. Only the three group list
    /// views react to address changes here.
    /// </summary>
    public void UpdateKNXAddrs()
    {
      switch (m_Anzeige)
      {
        case Anzeige.MainGroups:
          {
            UpdateMainGroups();
          }
          break;

        case Anzeige.MiddleGroups:
          {
            UpdateMiddleGroups();
          }
          break;

        case Anzeige.SubGroups:
          {
            UpdateSubGroups();
          }
          break;

        default:
          break;
      }
    }

    /// <summary>
    /// Rewrites row i from m_liObjects[i] in place and relies on the two staying index-aligned.
    /// Rows are never added or removed here, so a group added to or removed from the project only
    /// shows up after a new Show.
    /// </summary>
    private void UpdateMainGroups()
    {
      if (m_liObjects.Count == 0)
      {
        return;
      }

      m_DataGridView.Columns[0].HeaderText     = m_DMX2Texte.KNX_DGV_colName;
      m_DataGridView.Columns[1].HeaderText     = m_DMX2Texte.KNX_DGV_colValue;

      m_LabelHeader.Text = m_DMX2Texte.Hauptgruppen;

      for (Int32 i = 0; i < m_liObjects.Count; i++)
      {
        KB.MainGroup MainGroup = m_liObjects[i] as KB.MainGroup;
        DataRow NewDataRow = m_DataTable.Rows[i];
        NewDataRow[0] = MainGroup.AddrToString(m_Is2Stufig);
        NewDataRow[1] = MainGroup.Name;
      }
    }

    /// <summary>
    /// Same in-place rewrite for middle groups. The row count stays fixed at what ShowMiddleGroups
    /// produced.
    /// </summary>
    private void UpdateMiddleGroups()
    {
      if (m_liObjects.Count == 0)
      {
        return;
      }

      m_DataGridView.Columns[0].HeaderText     = m_DMX2Texte.KNX_DGV_colName;
      m_DataGridView.Columns[1].HeaderText     = m_DMX2Texte.KNX_DGV_colValue;

      m_LabelHeader.Text = m_DMX2Texte.Mittelgruppen;

      for (Int32 i = 0; i < m_liObjects.Count; i++)
      {
        KB.MiddleGroup MiddleGroup = m_liObjects[i] as KB.MiddleGroup;
        DataRow NewDataRow = m_DataTable.Rows[i];
        NewDataRow[0] = MiddleGroup.AddrToString();
        NewDataRow[1] = MiddleGroup.Name;
      }
    }

    /// <summary>
    /// Same in-place rewrite for sub groups, in both the two-level and three-level lists. It
    /// rewrites all three columns and the label.
    /// </summary>
    private void UpdateSubGroups()
    {
      if (m_liObjects.Count == 0)
      {
        return;
      }

      m_DataGridView.Columns[0].HeaderText     = m_DMX2Texte.KNX_DGV_colName;
      m_DataGridView.Columns[1].HeaderText     = m_DMX2Texte.KNX_DGV_colType;
      m_DataGridView.Columns[2].HeaderText     = m_DMX2Texte.KNX_DGV_colValue;

      m_LabelHeader.Text = m_DMX2Texte.Untergruppen;

      for (Int32 i = 0; i < m_liObjects.Count; i++)
      {
        KB.SubGroup SubGroup = m_liObjects[i] as KB.SubGroup;
        DataRow NewDataRow = m_DataTable.Rows[i];
        NewDataRow[0] = SubGroup.AddrToString(m_Is2Stufig);
        NewDataRow[1] = SubGroup.TypeToString();
        NewDataRow[2] = SubGroup.Name;
      }
    }
    #endregion public Methods
  }
}
