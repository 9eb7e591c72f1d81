/*
 * Keeps a WinForms TreeView in step with a GroupAddrs object of KNX group addresses: one root
 * node, main groups under it and, in three-level mode, middle groups between main groups and
 * subgroups. Assigning GroupAddrs moves the event subscriptions to the new object and rebuilds the
 * tree. After that, add, remove and change events from that object edit single nodes, while build,
 * display-mode and import events clear and rebuild everything. Each node's Tag holds the group
 * object it shows, and a child finds its parent by masking its Value with the MainGroup or
 * MiddleGroup mask. Selection and double-click on the tree are passed on as the manager's own
 * events, chosen by the type of the node's Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using KNXBasics.Properties;

namespace KNXBasics
{
  /// <summary>
  /// Construct it with the target TreeView, then set the context menus before assigning GroupAddrs.
  /// A menu is copied onto a node only when that node is created.
  /// </summary>
  public class TreeViewGroupAddrsManager
  {
    #region Private Fields 

    /// <summary>
    /// The control being filled. After the constructor runs, Nodes[0] is the root, and every lookup
    /// in this class starts from that node.
    /// </summary>
    private TreeView m_TreeView = null;
    /// <summary>
    /// Source of the groups. It is null until the GroupAddrs property is set. Its Is2Stufig decides
    /// whether middle groups are skipped and where subgroups are attached.
    /// </summary>
    private GroupAddrs m_GroupAddrs = null;
    private ContextMenuStrip m_cmenuRoot = null;
    private ContextMenuStrip m_cmenuMain2stufig = null;
    private ContextMenuStrip m_cmenuMain3stufig = null;
    private ContextMenuStrip m_cmenuMiddle = null;
    private ContextMenuStrip m_cmenuSub = null;
    private ImageList m_ImageList = null;
    /// <summary>
    /// Set on every AfterSelect. The public tnSelected property reads the TreeView directly instead
    /// of this field.
    /// </summary>
    private TreeNode m_tnSelected = null;
    private string m_Title = null;
    private string m_DefaultMain = null;
    private string m_DefaultMiddle = null;
    /// <summary>
    /// Local copy of the display mode, set by the Is2Stufig property and by ChangeAnzeigeEvent.
    /// Main-group labels and UpdateKNXAddrs use it, while tree structure follows
    /// m_GroupAddrs.Is2Stufig.
    /// </summary>
    private bool m_Is2Stufig = false;

    #endregion Private Fields 

    #region Public Properties 

    /// <summary>
    /// Order matters: the old object is unsubscribed while m_GroupAddrs still refers to it, or it
    /// would keep calling into this manager. Then the new object is subscribed and the tree is
    /// rebuilt. The rebuild reads the new object's lists, so it needs a non-null value.
    /// </summary>
    public GroupAddrs GroupAddrs
    {
      set
      {
        SubEventHandlerForGroupAddrs();
        m_GroupAddrs = value;
        AddEventHandlerForGroupAddrs();
        Update();
      }
    }

    #region Properties for default Text

    public string DefaultMain
    {
      get { return m_DefaultMain; }
      set { m_DefaultMain = value; }
    }
    public string DefaultMiddle
    {
      get { return m_DefaultMiddle; }
      set { m_DefaultMiddle = value; }
    }

    #endregion Properties for default Text


    #region Properties for ContextMenuStrips
    /// <summary>
    /// Changing a menu here does not touch nodes that already exist. It reaches only nodes created
    /// by the next add or rebuild, and ClearTreeView gives cmenuRoot to the root.
    /// </summary>
    public ContextMenuStrip cmenuRoot
    {
      get { return m_cmenuRoot; }
      set { m_cmenuRoot = value; }
    }
    public ContextMenuStrip cmenuMain2stufig
    {
      get { return m_cmenuMain2stufig; }
      set { m_cmenuMain2stufig = value; }
    }
    public ContextMenuStrip cmenuMain3stufig
    {
      get { return m_cmenuMain3stufig; }
      set { m_cmenuMain3stufig = value; }
    }
    public ContextMenuStrip cmenuMiddle
    {
      get { return m_cmenuMiddle; }
      set { m_cmenuMiddle = value; }
    }
    public ContextMenuStrip cmenuSub
    {
      get { return m_cmenuSub; }
      set { m_cmenuSub = value; }
    }
    #endregion Properties for ContextMenuStrips

    /// <summary>
    /// Live selection of the TreeView, which may be null. It can differ from m_tnSelected if the
    /// selection changed without AfterSelect running.
    /// </summary>
    public TreeNode tnSelected
    {
      get
      {
        return m_TreeView.SelectedNode;
      }
    }

    #region Properties for TreeView
    /// <summary>
    /// Writes straight into Nodes[0], which exists because the constructor called ClearTreeView.
    /// The stored value also becomes the root text on every later rebuild.
    /// </summary>
    public string Title
    {
      set
      {
        m_Title = value;
        m_TreeView.Nodes[0].Text = m_Title;
      }
    }
    /// <summary>
    /// Only stores the mode and does not redraw anything. Existing labels change on the next
    /// UpdateKNXAddrs call or rebuild.
    /// </summary>
    public bool Is2Stufig
    {
      set
      {
        m_Is2Stufig = value;
      }
    }

    #endregion Properties for TreeView

    #endregion Public Properties 

    #region Constructors 

    /// <summary>
    /// m_GroupAddrs is null here, so AddEventHandlerForGroupAddrs returns at once; the real
    /// subscription happens in the GroupAddrs setter. The three TreeView handlers are attached
    /// once, and the constructor ends with a tree that holds only the root.
    /// </summary>
    public TreeViewGroupAddrsManager(TreeView _TreeView)
    {
      m_TreeView = _TreeView;
      m_GroupAddrs = null;

      m_Title = "KNX Groupaddresses";
      m_DefaultMain = "Maingroup";
      m_DefaultMiddle = "Middlegroup";
      m_ImageList = new ImageList();
      m_TreeView.ImageList = m_ImageList;
      // Magenta pixels in the resource images are drawn as transparent.
      m_ImageList.TransparentColor = System.Drawing.Color.Magenta;
      // Images get indices 0 to 4 in the order they are added. Nodes use (int)KNXGaIconStatus values as
      // ImageIndex, so this order must stay in step with that enum.
      m_ImageList.Images.Add((0).ToString(), Resources.GARoot);
      m_ImageList.Images.Add((1).ToString(), Resources.GAMain);
      m_ImageList.Images.Add((2).ToString(), Resources.GAMiddle);
      m_ImageList.Images.Add((3).ToString(), Resources.GASub);
      m_ImageList.Images.Add((4).ToString(), Resources.GASubUndef);
      AddEventHandlerForGroupAddrs();
      m_TreeView.AfterSelect += new TreeViewEventHandler(m_TreeView_AfterSelect);
      m_TreeView.MouseDown += new MouseEventHandler(m_TreeView_MouseDown);
      m_TreeView.MouseDoubleClick += new MouseEventHandler(m_TreeView_MouseDoubleClick);
      ClearTreeView();
    }

    /// <summary>
    /// Attaches this manager to all twelve events of m_GroupAddrs. A null source does nothing, and
    /// any exception raised while attaching is swallowed.
    /// </summary>
    private void AddEventHandlerForGroupAddrs()
    {
      try
      {
        if (m_GroupAddrs == null)
          return;
        m_GroupAddrs.BuildNewTreeEvent += new EventHandler<BuildNewTreeArgs>(m_GroupAddrs_BuildNewTreeEvent);
        m_GroupAddrs.ChangeAnzeigeEvent += new EventHandler<ChangeAnzeigeArgs>(m_GroupAddrs_ChangeAnzeigeEvent);
        m_GroupAddrs.ChangeMainGroupEvent += new EventHandler<ChangeMainGroupArgs>(m_GroupAddrs_ChangeMainGroupEvent);
        m_GroupAddrs.ChangeMiddleGroupEvent += new EventHandler<ChangeMiddleGroupArgs>(m_GroupAddrs_ChangeMiddleGroupEvent);
        m_GroupAddrs.ChangeSubGroupEvent += new EventHandler<ChangeSubGroupArgs>(m_GroupAddrs_ChangeSubGroupEvent);
        m_GroupAddrs.ImportEvent += new EventHandler<ImportArgs>(m_GroupAddrs_ImportEvent);
        m_GroupAddrs.AddMaingroupEvent += new EventHandler<AddMaingroupArgs>(m_GroupAddrs_AddMaingroupEvent);
        m_GroupAddrs.AddMiddlegroupEvent += new EventHandler<AddMiddlegroupArgs>(m_GroupAddrs_AddMiddlegroupEvent);
        m_GroupAddrs.AddSubgroupEvent += new EventHandler<AddSubgroupArgs>(m_GroupAddrs_AddSubgroupEvent);
        m_GroupAddrs.RemoveMaingroupEvent += new EventHandler<RemoveMaingroupArgs>(m_GroupAddrs_RemoveMaingroupEvent);
        m_GroupAddrs.RemoveMiddlegroupEvent += new EventHandler<RemoveMiddlegroupArgs>(m_GroupAddrs_RemoveMiddlegroupEvent);
        m_GroupAddrs.RemoveSubgroupEvent += new EventHandler<RemoveSubgroupArgs>(m_GroupAddrs_RemoveSubgroupEvent);
      }
      catch { }
    }

    /// <summary>
    /// Removing works with new delegate instances because two delegates are equal when they wrap
    /// the same method on the same target. It must run before m_GroupAddrs is replaced.
    /// </summary>
    private void SubEventHandlerForGroupAddrs()
    {
      try
      {
        if (m_GroupAddrs == null)
          return;
        m_GroupAddrs.BuildNewTreeEvent -= new EventHandler<BuildNewTreeArgs>(m_GroupAddrs_BuildNewTreeEvent);
        m_GroupAddrs.ChangeAnzeigeEvent -= new EventHandler<ChangeAnzeigeArgs>(m_GroupAddrs_ChangeAnzeigeEvent);
        m_GroupAddrs.ChangeMainGroupEvent -= new EventHandler<ChangeMainGroupArgs>(m_GroupAddrs_ChangeMainGroupEvent);
        m_GroupAddrs.ChangeMiddleGroupEvent -= new EventHandler<ChangeMiddleGroupArgs>(m_GroupAddrs_ChangeMiddleGroupEvent);
        m_GroupAddrs.ChangeSubGroupEvent -= new EventHandler<ChangeSubGroupArgs>(m_GroupAddrs_ChangeSubGroupEvent);
        m_GroupAddrs.ImportEvent -= new EventHandler<ImportArgs>(m_GroupAddrs_ImportEvent);
        m_GroupAddrs.AddMaingroupEvent -= new EventHandler<AddMaingroupArgs>(m_GroupAddrs_AddMaingroupEvent);
        m_GroupAddrs.AddMiddlegroupEvent -= new EventHandler<AddMiddlegroupArgs>(m_GroupAddrs_AddMiddlegroupEvent);
        m_GroupAddrs.AddSubgroupEvent -= new EventHandler<AddSubgroupArgs>(m_GroupAddrs_AddSubgroupEvent);
        m_GroupAddrs.RemoveMaingroupEvent -= new EventHandler<RemoveMaingroupArgs>(m_GroupAddrs_RemoveMaingroupEvent);
        m_GroupAddrs.RemoveMiddlegroupEvent -= new EventHandler<RemoveMiddlegroupArgs>(m_GroupAddrs_RemoveMiddlegroupEvent);
        m_GroupAddrs.RemoveSubgroupEvent -= new EventHandler<RemoveSubgroupArgs>(m_GroupAddrs_RemoveSubgroupEvent);
      }
      catch { }
    }

    #endregion Constructors 

    #region Methods 

    #region Eventhandler

    #region Eventhandler of TreeView

    /// <summary>
    /// Acts on the selected node, which MouseDown has already moved to the node under the pointer.
    /// Only a node tagged with a SubGroup raises EditSubGroupEvent; root, main and middle nodes are
    /// ignored.
    /// </summary>
    private void m_TreeView_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      TreeNode _tn = ((TreeView)sender).SelectedNode;
      if (_tn == null)
        return;
      if (_tn.Tag == null)
        return;
      SubGroup _sug = _tn.Tag as SubGroup;
      if (_sug == null)
        return;
      ggfEditSubGroup(_sug);
    }


    /// <summary>
    /// Selects the node under the pointer for any mouse button, so a right-click selects a node
    /// before its context menu opens and menu commands can read tnSelected. A click on empty space
    /// gives null and clears the selection.
    /// </summary>
    private void m_TreeView_MouseDown(object sender, MouseEventArgs e)
    {
      ((TreeView)sender).SelectedNode = ((TreeView)sender).GetNodeAt(e.X, e.Y);
    }


    /// <summary>
    /// AfterSelectEvent fires first, before the cached node is updated and before the typed event.
    /// The Tag is then checked in the order Main, Middle, Sub. The root has no Tag, so it falls
    /// through to SelectRootEvent. Exceptions, including those thrown by subscribers, are swallowed
    /// here.
    /// </summary>
    private void m_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      try
      {
        ggfAfterSelect();
        m_tnSelected = ((TreeView)sender).SelectedNode;
        if (m_tnSelected == null)
          return;
        if (m_tnSelected.Tag is MainGroup)
        {
          ggfSelectMainGroup(m_tnSelected.Tag as MainGroup);
          return;
        }
        if (m_tnSelected.Tag is MiddleGroup)
        {
          ggfSelectMiddleGroup(m_tnSelected.Tag as MiddleGroup);
          return;
        }
        if (m_tnSelected.Tag is SubGroup)
        {
          ggfSelectSubGroup(m_tnSelected.Tag as SubGroup);
          return;
        }
        ggfSelectRoot();
      }
      catch { }
    }

    #endregion Eventhandler of TreeView

    #region Eventhandler of Group-Addrs

    /// <summary>
    /// The group in the arguments is only traced. The tree is always rebuilt completely from the
    /// three lists.
    /// </summary>
    private void m_GroupAddrs_BuildNewTreeEvent(object sender, BuildNewTreeArgs e)
    {
      MainGroup _mg = e.Group as MainGroup;
      if (_mg != null)
      {
        Trace.WriteLine(string.Format("GroupAddrs.BuildNewTreeEvent(MainGroup={0})", _mg.ToString()));
      }
      MiddleGroup _mig = e.Group as MiddleGroup;
      if (_mig != null)
      {
        Trace.WriteLine(string.Format("GroupAddrs.BuildNewTreeEvent(MiddleGroup={0})", _mig.ToString()));
      }
      SubGroup _sug = e.Group as SubGroup;
      if (_sug != null)
      {
        Trace.WriteLine(string.Format("GroupAddrs.BuildNewTreeEvent(SubGroup={0})", _sug.ToString()));
      }
      BuildTreeView();
    }

    private void m_GroupAddrs_ChangeAnzeigeEvent(object sender, ChangeAnzeigeArgs e)
    {
      // The mode is stored before the rebuild, so the labels created during the rebuild already
      // use it.
      m_Is2Stufig = e.Is2Stufig;
      if (e.Is2Stufig)
      {
        Trace.WriteLine("GroupAddrs.ChangeAnzeigeEvent(2-stufig)");
      }
      else
      {
        Trace.WriteLine("GroupAddrs.ChangeAnzeigeEvent(3-stufig)");
      }
      BuildTreeView();
    }

    private void m_GroupAddrs_ImportEvent(object sender, ImportArgs e)
    {
      // The tree is rebuilt whether the import reported success or not, so it shows whatever the
      // lists now hold.
      if (e.Result)
      {
        Trace.WriteLine("GroupAddrs.Import: Ok");
      }
      else
      {
        Trace.WriteLine("GroupAddrs.Import: Fehler");
      }
      BuildTreeView();
    }

    /// <summary>
    /// The add handlers append one node without a rebuild and, unlike the remove handlers, raise no
    /// DataChangedEvent.
    /// </summary>
    private void m_GroupAddrs_AddMaingroupEvent(object sender, AddMaingroupArgs e)
    {
      MainGroup _mgrp = e.Group;
      AddMaingroup(_mgrp);
    }

    private void m_GroupAddrs_AddMiddlegroupEvent(object sender, AddMiddlegroupArgs e)
    {
      MiddleGroup _mgrp = e.Group;
      AddMiddleGroup(_mgrp);
    }

    private void m_GroupAddrs_AddSubgroupEvent(object sender, AddSubgroupArgs e)
    {
      SubGroup _sgrp = e.Group;
      AddSubgroup(_sgrp);
    }

    /// <summary>
    /// The finally block raises DataChangedEvent even when the group has no node. Remove takes the
    /// node out together with all of its child nodes.
    /// </summary>
    private void m_GroupAddrs_RemoveMaingroupEvent(object sender, RemoveMaingroupArgs e)
    {
      try
      {
        MainGroup _mgrp = e.Group;
        TreeNode _tn = FindGroupInTreeView(_mgrp);
        if (_tn == null)
          return;
        _tn.Remove();
      }
      finally
      {
        ggfDataChanged();
      }
    }

    private void m_GroupAddrs_RemoveMiddlegroupEvent(object sender, RemoveMiddlegroupArgs e)
    {
      try
      {
        MiddleGroup _mgrp = e.Group;
        TreeNode _tn = FindGroupInTreeView(_mgrp);
        if (_tn == null)
          return;
        _tn.Remove();
      }
      finally
      {
        ggfDataChanged();
      }
    }

    private void m_GroupAddrs_RemoveSubgroupEvent(object sender, RemoveSubgroupArgs e)
    {
      try
      {
        SubGroup _sgrp = e.Group;
        TreeNode _tn = FindGroupInTreeView(_sgrp);
        if (_tn == null)
          return;
        _tn.Remove();
      }
      finally
      {
        ggfDataChanged();
      }
    }

    #endregion Eventhandler of Group-Addrs

    #endregion Eventhandler

    #region Event-Implementation

    public event EventHandler<EventArgs> DataChangedEvent;
    public event EventHandler<SelectRootArgs> SelectRootEvent;
    public event EventHandler<SelectMainGroupArgs> SelectMainGroupEvent;
    public event EventHandler<SelectMiddleGroupArgs> SelectMiddleGroupEvent;
    public event EventHandler<SelectSubGroupArgs> SelectSubGroupEvent;
    public event EventHandler<EditSubGroupArgs> EditSubGroupEvent;
    public event EventHandler<EventArgs> AfterSelectEvent;

    /// <summary>
    /// Each ggf helper raises its event only when it has subscribers, checking for null before
    /// Invoke.
    /// </summary>
    private void ggfAfterSelect()
    {
      if (AfterSelectEvent != null)
      {
        AfterSelectEvent.Invoke(this, new EventArgs());
      }
    }

    private void ggfDataChanged()
    {
      Trace.WriteLine("TreeViewGroupAddrsManager.DataChangedEvent()");
      if (DataChangedEvent != null)
      {
        DataChangedEvent.Invoke(this, new EventArgs());
      }
    }

    private void ggfSelectRoot()
    {
      Trace.WriteLine("TreeViewGroupAddrsManager.SelectRootEvent()");
      if (SelectRootEvent != null)
      {
        SelectRootEvent.Invoke(this, new SelectRootArgs());
      }
    }

    private void ggfSelectMainGroup(MainGroup _Group)
    {
      Trace.WriteLine(string.Format("TreeViewGroupAddrsManager.ggfSelectMainGroup({0})", _Group.ToString()));
      if (SelectMainGroupEvent != null)
      {
        SelectMainGroupEvent.Invoke(this, new SelectMainGroupArgs(_Group));
      }
    }

    private void ggfSelectMiddleGroup(MiddleGroup _Group)
    {
      Trace.WriteLine(string.Format("TreeViewGroupAddrsManager.ggfSelectMiddleGroup({0})", _Group.ToString()));
      if (SelectMiddleGroupEvent != null)
      {
        SelectMiddleGroupEvent.Invoke(this, new SelectMiddleGroupArgs(_Group));
      }
    }

    private void ggfSelectSubGroup(SubGroup _Group)
    {
      Trace.WriteLine(string.Format("TreeViewGroupAddrsManager.ggfSelectSubGroup({0})", _Group.ToString()));
      if (SelectSubGroupEvent != null)
      {
        SelectSubGroupEvent.Invoke(this, new SelectSubGroupArgs(_Group));
      }
    }

    private void ggfEditSubGroup(SubGroup _Group)
    {
      if (EditSubGroupEvent != null)
      {
        EditSubGroupEvent.Invoke(this, new EditSubGroupArgs(_Group));
      }
    }

    #endregion Event-Implementation

    #region Helper

    /// <summary>
    /// Clearing discards every node, including the old root. The new root has no Tag, which is how
    /// AfterSelect recognises it.
    /// </summary>
    private TreeNode ClearTreeView()
    {
      m_TreeView.Nodes.Clear();
      TreeNode _tn = new TreeNode();
      _tn.ContextMenuStrip = m_cmenuRoot;
      _tn.ImageIndex = (int)KNXGaIconStatus.Root;
      _tn.SelectedImageIndex = _tn.ImageIndex;
      _tn.Text = m_Title;
      _tn.Expand();
      m_TreeView.Nodes.Add(_tn);
      return _tn;
    }

    /// <summary>
    /// The order main, middle, sub is needed because each add looks for its parent among nodes
    /// already in the tree. A middle group or subgroup whose parent node is missing is added
    /// nowhere.
    /// </summary>
    private void BuildTreeView()
    {
      ClearTreeView();

      foreach (MainGroup _mgrp in m_GroupAddrs.liMainGroup)
      {
        AddMaingroup(_mgrp);
      }
      foreach (MiddleGroup _mgrp in m_GroupAddrs.liMiddleGroup)
      {
        AddMiddleGroup(_mgrp);
      }
      foreach (SubGroup _sgrp in m_GroupAddrs.liSubGroup)
      {
        AddSubgroup(_sgrp);
      }

      m_TreeView.ExpandAll();
    }

    /// <summary>
    /// Depth-first search from the root that compares Tag by reference (object ==), so it finds the
    /// node of this exact object and not an equal copy. A null argument would match the root, whose
    /// Tag is null.
    /// </summary>
    private TreeNode FindGroupInTreeView(object _Tag)
    {
      TreeNode _tnOrg = m_TreeView.Nodes[0];
      return __FindGroupInTreeView(_tnOrg, _Tag);
    }

    /// <summary>
    /// Example: for root → main A → middle B → sub C, searching for C visits root, A, B and then C
    /// and returns C. The first match in preorder wins.
    /// </summary>
    private TreeNode __FindGroupInTreeView(TreeNode _tnOrg, object _Tag)
    {
      if (_tnOrg.Tag == _Tag) //Is Object in Root ?
        return _tnOrg;

      foreach (TreeNode _tn in _tnOrg.Nodes)
      {
        TreeNode _tnRet = __FindGroupInTreeView(_tn, _Tag);
        if (_tnRet != null)
          return _tnRet;
      }
      return null;
    }

    private void AddMaingroup(MainGroup _Group)
    {
      Trace.WriteLine(string.Format("Hauptgruppe: {0} zugefügt", _Group.ToString()));
      TreeNode _tnRoot = m_TreeView.Nodes[0];
      TreeNode _tn = new TreeNode();
      // The menu is chosen by m_GroupAddrs.Is2Stufig, while the label text uses m_Is2Stufig.
      if (m_GroupAddrs.Is2Stufig)
      {
        _tn.ContextMenuStrip = m_cmenuMain2stufig;
      }
      else
      {
        _tn.ContextMenuStrip = m_cmenuMain3stufig;
      }
      _tn.ImageIndex = (int)KNXGaIconStatus.Main;
      _tn.SelectedImageIndex = _tn.ImageIndex;
      _tn.Text = _Group.ToString(m_Is2Stufig);
      _tn.Tag = _Group;
      _tnRoot.Nodes.Add(_tn);
      _tnRoot.Expand();
    }

    private void AddMiddleGroup(MiddleGroup _Group)
    {

      // In two-level mode no middle nodes exist, and subgroups are attached directly to main
      // nodes.
      if (m_GroupAddrs.Is2Stufig)
      {
        Trace.WriteLine(string.Format("Mittelgruppe: {0} zugefügt wird irgnoriert!", _Group.ToString()));
        return;
      }
      Trace.WriteLine(string.Format("Mittelgruppe: {0} zugefügt", _Group.ToString()));

      // The mask keeps the main-group part of the address, which is compared with each main node's
      // Value. Every child of the root is read as a MainGroup.
      ushort parentvalue = (ushort)(_Group.Value & MainGroup.MASKE);
      Trace.WriteLine(string.Format("- Parent Hauptgruppe: {0:X4} = {1}", parentvalue, MainGroup.AddrToString(m_GroupAddrs.Is2Stufig, parentvalue)));
      TreeNode _tnRoot = m_TreeView.Nodes[0];
      // The loop does not stop at the first match, so if several main nodes share the parent
      // value, each one gets its own middle node.
      foreach (TreeNode _tn in _tnRoot.Nodes)
      {
        MainGroup _mgnode = _tn.Tag as MainGroup;
        if (_mgnode.Value != parentvalue)
          continue;
        TreeNode _tnMiddle = new TreeNode();
        _tnMiddle.ContextMenuStrip = m_cmenuMiddle;
        _tnMiddle.ImageIndex = (int)KNXGaIconStatus.Middle;
        _tnMiddle.SelectedImageIndex = _tnMiddle.ImageIndex;
        _tnMiddle.Text = _Group.ToString();
        _tnMiddle.Tag = _Group;
        _tn.Nodes.Add(_tnMiddle);
        _tn.Expand();
      }
    }

    private void AddSubgroup(SubGroup sug)
    {
      
      // Both parent keys are taken from the same address: one is compared with main nodes and the
      // other with middle nodes.
      ushort parentvalue = (ushort)(sug.Value & MainGroup.MASKE);
      ushort parentmiddlevalue = (ushort)(sug.Value & MiddleGroup.MASKE);

      Trace.WriteLine(string.Format("Untergruppe: {0} zugefügt", sug.ToString()));

      if (m_GroupAddrs.Is2Stufig)
      {
        Trace.WriteLine(string.Format("- Parent Hauptgruppe: {0:X4} = {1}", parentvalue, MainGroup.AddrToString(m_GroupAddrs.Is2Stufig, parentvalue)));
        TreeNode _tnRoot = m_TreeView.Nodes[0];
        foreach (TreeNode _tn in _tnRoot.Nodes)
        {
          MainGroup _mgnode = _tn.Tag as MainGroup;
          if (_mgnode.Value != parentvalue)
            continue;
          TreeNode _tnSub = new TreeNode();
          _tnSub.ContextMenuStrip = m_cmenuSub;
          // A subgroup whose Type is undefined gets the undef image, and all others get the Sub
          // image. The same rule is used in ChangeSubGroupEvent and Update(SubGroup).
          if (sug.Type == KNXObjectType.undefined)
          {
            _tnSub.ImageIndex = (int)KNXGaIconStatus.undef;
          }
          else
          {
            _tnSub.ImageIndex = (int)KNXGaIconStatus.Sub;
          }
          _tnSub.SelectedImageIndex = _tnSub.ImageIndex;
          _tnSub.Text = sug.ToString(m_GroupAddrs.Is2Stufig);
          _tnSub.Tag = sug;
          _tn.Nodes.Add(_tnSub);
          _tn.Expand();
        }
        return;
      }
      Trace.WriteLine(string.Format("- Parent Hauptgruppe: {0:X4} = {1}", parentvalue, MainGroup.AddrToString(m_GroupAddrs.Is2Stufig, parentvalue)));
      Trace.WriteLine(string.Format("- Parent Mittelgruppe: {0:X4} = {1}", parentmiddlevalue, MiddleGroup.AddrToString(parentmiddlevalue)));
      TreeNode _tnRoot2 = m_TreeView.Nodes[0];
      foreach (TreeNode _tn in _tnRoot2.Nodes)
      {
        MainGroup _mgnode = _tn.Tag as MainGroup;
        if (_mgnode.Value != parentvalue)
          continue;

        // In three-level mode only the middle nodes under matching main nodes are searched, and
        // every child of such a main node is read as a MiddleGroup.
        foreach (TreeNode _tn2 in _tn.Nodes)
        {
          MiddleGroup _mgnode2 = _tn2.Tag as MiddleGroup;
          if (_mgnode2.Value != parentmiddlevalue)
            continue;
          TreeNode _tnSub = new TreeNode();
          _tnSub.ContextMenuStrip = m_cmenuSub;
          if (sug.Type == KNXObjectType.undefined)
          {
            _tnSub.ImageIndex = (int)KNXGaIconStatus.undef;
          }
          else
          {
            _tnSub.ImageIndex = (int)KNXGaIconStatus.Sub;
          }
          _tnSub.SelectedImageIndex = _tnSub.ImageIndex;
          _tnSub.Text = sug.ToString(m_GroupAddrs.Is2Stufig);
          _tnSub.Tag = sug;
          _tn2.Nodes.Add(_tnSub);
          _tn2.Expand();
        }
      }
    }

    #endregion Helper

    #region OnUserChange
    /// <summary>
    /// The change handlers edit an existing node in place, updating its text and, for subgroups,
    /// its image. They do not rebuild or raise DataChangedEvent, and a missing node is only traced.
    /// </summary>
    private void m_GroupAddrs_ChangeMainGroupEvent(object sender, ChangeMainGroupArgs e)
    {
      MainGroup _mgrp = e.Group;
      TreeNode _tn = FindGroupInTreeView(_mgrp);
      if (_tn == null)
      {
        Trace.WriteLine("internal Error: TreeViewGroupAddrsManager.m_GroupAddrs_ChangeMainGroupEvent()");
        return;
      }
      _tn.Text = _mgrp.ToString(m_Is2Stufig);
    }

    private void m_GroupAddrs_ChangeMiddleGroupEvent(object sender, ChangeMiddleGroupArgs e)
    {
      MiddleGroup _mgrp = e.Group;
      TreeNode _tn = FindGroupInTreeView(_mgrp);
      if (_tn == null)
      {
        Trace.WriteLine("internal Error: TreeViewGroupAddrsManager.m_GroupAddrs_ChangeMiddleGroupGroupEvent()");
        return;
      }
      _tn.Text = _mgrp.ToString();
    }

    private void m_GroupAddrs_ChangeSubGroupEvent(object sender, ChangeSubGroupArgs e)
    {
      SubGroup _sgrp = e.Group;
      TreeNode _tn = FindGroupInTreeView(_sgrp);
      if (_tn == null)
      {
        Trace.WriteLine("internal Error: TreeViewGroupAddrsManager.m_GroupAddrs_ChangeSubGroupEvent()");
        return;
      }
      _tn.Text = _sgrp.ToString(m_GroupAddrs.Is2Stufig);
      if (_sgrp.Type == KNXObjectType.undefined)
      {
        _tn.ImageIndex = (int)KNXGaIconStatus.undef;
      }
      else
      {
        _tn.ImageIndex = (int)KNXGaIconStatus.Sub;
      }
      _tn.SelectedImageIndex = _tn.ImageIndex;
    }

    #endregion OnUserChange
    /// <summary>
    /// Suche TreeNode
    /// </summary>
    /// <param name="_sug">Zugehöriges SubGroup</param>
    private TreeNode FindTreeNode(SubGroup _sug)
    {
      // Unlike FindGroupInTreeView, this looks only at the depth where subgroups sit in the
      // current mode: the second level in two-level mode and the third otherwise. It compares by
      // reference and returns null if nothing matches.
      TreeNode _tn = m_TreeView.Nodes[0];
      foreach (TreeNode _tn1 in _tn.Nodes)
      {
        if (m_GroupAddrs.Is2Stufig)
        {
          foreach (TreeNode _tn11 in _tn1.Nodes)
          {
            SubGroup _sunode = _tn11.Tag as SubGroup;
            if (_sunode == _sug)
              return _tn11;
          }
        }
        else
        {
          foreach (TreeNode _tn12 in _tn1.Nodes)
          {
            foreach (TreeNode _tn13 in _tn12.Nodes)
            {
              SubGroup _sunode = _tn13.Tag as SubGroup;
              if (_sunode == _sug)
                return _tn13;
            }
          }
        }
      }
      return null;
    }


    #region Public Methods
    /// <summary>
    /// Rebuilds every node, so node references held by callers, for example from tnSelected, no
    /// longer belong to the tree afterwards.
    /// </summary>
    public void Update()
    {
      BuildTreeView();
    }

    /// <summary>
    /// Refreshes the image and label of one subgroup node. It returns false when no node for that
    /// object is found at the expected depth and true after updating it.
    /// </summary>
    public bool Update(SubGroup _sug)
    {
      TreeNode _tn = FindTreeNode(_sug);
      if (_tn == null)
        return false;
      SubGroup _sgrp = _tn.Tag as SubGroup;
      if (_sgrp == null)
        return false;
      if (_sgrp.Type == KNXObjectType.undefined)
      {
        _tn.ImageIndex = (int)KNXGaIconStatus.undef;
      }
      else
      {
        _tn.ImageIndex = (int)KNXGaIconStatus.Sub;
      }
      _tn.SelectedImageIndex = _tn.ImageIndex;
      _tn.Text = _sgrp.ToString(m_GroupAddrs.Is2Stufig);
      return true;
    }

    /// <summary>
    /// Re-renders the labels of every node without rebuilding, walking the shape chosen by
    /// m_Is2Stufig. A node whose Tag is not of the expected type keeps its old text.
    /// </summary>
    public void UpdateKNXAddrs()
    {
      foreach (TreeNode _tnMain in m_TreeView.Nodes[0].Nodes)         // MainGroup
      {
        MainGroup _mgnode = _tnMain.Tag as MainGroup;
        if (_mgnode == null)
          continue;
        _tnMain.Text = _mgnode.ToString(m_Is2Stufig);
        if (m_Is2Stufig)
        {
          foreach (TreeNode _tnSub in _tnMain.Nodes)    // SubGroup
          {
            SubGroup _sgnode = _tnSub.Tag as SubGroup;
            if (_sgnode != null)
            {
              _tnSub.Text = _sgnode.ToString(m_Is2Stufig);
            }
          }
        }
        else
        {
          foreach (TreeNode _tnMiddle in _tnMain.Nodes)    // MiddleGroup
          {
            MiddleGroup _mignode = _tnMiddle.Tag as MiddleGroup;
            if (_mignode != null)
            {
              _tnMiddle.Text = _mignode.ToString();
            }

            // In this branch m_Is2Stufig is false, so subgroup labels are rendered in the
            // three-level form.
            foreach (TreeNode _tnSub in _tnMiddle.Nodes)   // SubGroup
            {
              SubGroup _sgnode = _tnSub.Tag as SubGroup;
              if (_sgnode != null)
              {
                _tnSub.Text = _sgnode.ToString(m_Is2Stufig);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Clears the selection, so tnSelected returns null until the user or code selects a node
    /// again.
    /// </summary>
    public void Unselect()
    {
      m_TreeView.SelectedNode = null;
    }
    #endregion Public Methods
    #endregion Methods 
  }
}
