/*
 * Shows the gateway's DMX groups, their channels, each channel's KNX bus object and that channel's
 * group-address references as a four-level WinForms tree, and keeps that tree and the group list
 * in step. The public setters and Update rebuild the whole tree from the group list and the shared
 * GroupAddrs store, while the Add, Delete, HasChanged and ChangeTxGrp methods edit both the data
 * and single tree nodes in place. Tree clicks are turned into Select and Edit events, and every
 * data change raises DataChangedEvent. Node tags carry the data objects, so most lookups walk
 * root, group, channel and KNX-object levels and compare tags by reference. Whether master
 * channels are shown and how several checks behave is driven by the IsMaster flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using KNXBasics;
using DMXGateway2.KNX;

namespace DMXGateway2.DMX
{
    public class TreeViewDMXManager
    {
        /// <summary>
        /// Icon identifiers whose integer values are used directly as TreeNode image indices. They
        /// only work because the constructor appends the images in this exact order.
        /// </summary>
        public enum DMXIconStatus
        {
            Root = 0,
            Group = 1,
            Master = 2,
            Channel = 3,
            Channel1Bit = 4,
            Channel4Bit = 5,
            Channel8Bit = 6,
            KNXObject = 7,
            KNXSubgroup = 8,
            KNXSubgroupTx = 9
        }

        /// <summary>
        /// Groups that the tree is built from. Set through DMXGruppen; until it is set,
        /// BuildTreeView leaves only the root node.
        /// </summary>
        private List<DMXGruppe> m_liDMXGruppen;
        private DMXManagerTexte m_Texte;
        private KNXObjectTexte m_KNXObjectTexte;
        /// <summary>
        /// Device settings used for the root title, the per-group channel limit and the bus-object
        /// flag defaults. Add and InitKnxObjectFlags dereference it without a null check, so it
        /// must be set before channels or groups are added.
        /// </summary>
        private DMX2DeviceParameter m_DMX2DeviceParameter;
        private TreeView m_TreeView;
        /// <summary>
        /// Shared group-address store. AddKNXObject looks each referenced address up in it and adds
        /// any address it does not find.
        /// </summary>
        private GroupAddrs m_GroupAddrs;
        private ContextMenuStrip m_cmenuRoot;
        private ContextMenuStrip m_cmenuGroup;
        private ContextMenuStrip m_cmenuChannel;
        private ContextMenuStrip m_cmenuKNXObject;
        private ContextMenuStrip m_cmenuKNXGrpAddr;
        private ImageList m_ImageList;

        /// <summary>
        /// Last node reported by the tree's AfterSelect handler; it is not written anywhere else.
        /// </summary>
        private TreeNode m_tnSelected;
        /// <summary>
        /// Starts true. When false, master channels are left out of the tree, overlap checking
        /// runs, and the context menu can limit a channel to one address.
        /// </summary>
        private bool m_IsMaster;
        /// <summary>
        /// Chooses the address text format passed to SubGroup.ToString. Setting it does not rebuild
        /// the tree; call UpdateKNXAddrs to refresh the labels that are already shown.
        /// </summary>
        private bool m_Is2Stufig;

        #region Events
        public event EventHandler<EventArgs> DataChangedEvent;
        public event EventHandler<DMXDeviceArgs> EditDMXDeviceEvent;
        public event EventHandler<DMXGruppeArgs> EditDMXGruppeEvent;
        public event EventHandler<DMXGruppeKanalArgs> EditDMXKanalEvent;
        public event EventHandler<KNXObjectArgs> EditKNXObjectEvent;
        public event EventHandler<KNXSubGroupArgs> EditKNXSubGroupEvent;
        public event EventHandler<EnableArgs> EnableAddKNXGAEvent;
        public event EventHandler<GrpAddrUnrefArgs> GrpAddrUnrefEvent;
        public event EventHandler<KNXObjectArgs> DeleteKNXObjectEvent;
        public event EventHandler<DMXDeviceArgs> SelectDMXDeviceEvent;
        public event EventHandler<DMXGruppeArgs> SelectDMXGruppeEvent;
        public event EventHandler<DMXKanalArgs> SelectDMXKanalEvent;
        public event EventHandler<KNXObjectArgs> SelectKNXObjectEvent;
        public event EventHandler<SelectSubGroupArgs> SelectSubGroupEvent;
        public event EventHandler<EventArgs> AfterSelectEvent;

        /// <summary>
        /// Each ggf helper raises its event only if it has subscribers, so calling one with no
        /// listeners does nothing.
        /// </summary>
        private void ggfAfterSelect()
        {
            if (AfterSelectEvent != null)
            {
                // Raised before tnSelected is updated, so handlers still see the previously
                // selected node through tnSelected.
                AfterSelectEvent(this, new EventArgs());
            }
        }

        private void ggfSelectDMXDevice()
        {
            if (SelectDMXDeviceEvent != null)
            {
                SelectDMXDeviceEvent(this, new DMXDeviceArgs());
            }
        }

        private void ggfSelectDMXGruppe(DMXGruppe _dmxGruppe)
        {
            if (SelectDMXGruppeEvent != null)
            {
                SelectDMXGruppeEvent(this, new DMXGruppeArgs(_dmxGruppe));
            }
        }

        private void ggfSelectDMXKanal(DMXKanal _dmxKanal)
        {
            if (SelectDMXKanalEvent != null)
            {
                SelectDMXKanalEvent(this, new DMXKanalArgs(_dmxKanal));
            }
        }

        private void ggfSelectKNXObject(KNXObject _knxObject)
        {
            if (SelectKNXObjectEvent != null)
            {
                SelectKNXObjectEvent(this, new KNXObjectArgs(_knxObject));
            }
        }
        private void ggfDeleteKNXObject(KNXObject _knxObject)
        {
            if (DeleteKNXObjectEvent != null)
            {
                DeleteKNXObjectEvent(this, new KNXObjectArgs(_knxObject));
            }
        }
        private void ggfGrpAddrUnref(ushort _gaValue, KNXObject _knxObject)
        {
            if (GrpAddrUnrefEvent != null)
            {
                GrpAddrUnrefEvent(this, new GrpAddrUnrefArgs(_gaValue, _knxObject));
            }
        }
        private void ggfSelectSubGroup(SubGroup _SubGroup)
        {
            if (SelectSubGroupEvent != null)
            {
                SelectSubGroupEvent(this, new SelectSubGroupArgs(_SubGroup));
            }
        }

        private void ggfEnableAddKNXGA(bool _Enable)
        {
            if (EnableAddKNXGAEvent != null)
            {
                EnableAddKNXGAEvent(this, new EnableArgs(_Enable));
            }
        }

        private void ggfDataChanged()
        {
            if (DataChangedEvent != null)
            {
                DataChangedEvent(this, new EventArgs());
            }
        }

        private void ggfEditDMXDevice()
        {
            if (EditDMXDeviceEvent != null)
            {
                EditDMXDeviceEvent(this, new DMXDeviceArgs());
            }
        }

        private void ggfEditDMXGruppe(DMXGruppe _Gruppe)
        {
            if (EditDMXGruppeEvent != null)
            {
                EditDMXGruppeEvent(this, new DMXGruppeArgs(_Gruppe));
            }
        }

        private void ggfEditDMXKanal(DMXGruppe _Gruppe, DMXKanal _Kanal)
        {
            if (EditDMXKanalEvent != null)
            {
                EditDMXKanalEvent(this, new DMXGruppeKanalArgs(_Gruppe, _Kanal));
            }
        }

        private void ggfEditKNXObject(KNXObject _KNXObject)
        {
            if (EditKNXObjectEvent != null)
            {
                EditKNXObjectEvent(this, new KNXObjectArgs(_KNXObject));
            }
        }

        private void ggfEditKNXSubGroup(SubGroup _SubGroup)
        {
            if (EditKNXSubGroupEvent != null)
            {
                EditKNXSubGroupEvent(this, new KNXSubGroupArgs(_SubGroup));
            }
        }
        #endregion

        #region Properties
        public TreeNode tnSelected
        {
            get
            {
                return m_tnSelected;
            }
        }

        /// <summary>
        /// Write-only. Setting it rebuilds the tree at once, because it decides whether master
        /// channels get nodes.
        /// </summary>
        public bool IsMaster
        {
            set
            {
                m_IsMaster = value;
                Update();
            }
        }


        /// <summary>
        /// Takes effect only for labels created or refreshed after the assignment, for example
        /// through UpdateKNXAddrs or a rebuild.
        /// </summary>
        public bool Is2Stufig
        {
            set
            {
                m_Is2Stufig = value;
            }
        }
        
        /// <summary>
        /// Assigning a list rebuilds the tree. The same list object is kept and changed later by
        /// Add and Delete, so the caller's list sees those changes.
        /// </summary>
        public List<DMXGruppe> DMXGruppen
        {
            set
            {
                m_liDMXGruppen = value;
                Update();
            }
        }

        /// <summary>
        /// Also rebuilds, because BuildTreeView returns early while either this store or the group
        /// list is null.
        /// </summary>
        public GroupAddrs GroupAddrs
        {
            set
            {
                m_GroupAddrs = value;
                Update();
            }
        }

        /// <summary>
        /// Context menus are only attached when nodes are created, so a menu assigned after a node
        /// exists appears on it only after the next rebuild or add.
        /// </summary>
        public ContextMenuStrip cmenuRoot
        {
            get
            {
                return m_cmenuRoot;
            }
            set
            {
                m_cmenuRoot = value;
            }
        }

        public ContextMenuStrip cmenuGroup
        {
            get
            {
                return m_cmenuGroup;
            }
            set
            {
                m_cmenuGroup = value;
            }
        }

        public ContextMenuStrip cmenuChannel
        {
            get
            {
                return m_cmenuChannel;
            }
            set
            {
                m_cmenuChannel = value;
            }
        }


        public ContextMenuStrip cmenuKNXObject
        {
            get
            {
                return m_cmenuKNXObject;
            }
            set
            {
                m_cmenuKNXObject = value;
            }
        }

        public ContextMenuStrip cmenuKNXGrpAddr
        {
            get
            {
                return m_cmenuKNXGrpAddr;
            }
            set
            {
                m_cmenuKNXGrpAddr = value;
            }
        }

        /// <summary>
        /// Replacing the parameters does not refresh the root title;
        /// HasChanged(DMX2DeviceParameter) or a rebuild does that.
        /// </summary>
        public DMX2DeviceParameter DeviceParameter
        {
            set
            {
                m_DMX2DeviceParameter = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The constructor takes over the tree view: it installs its own image list and hooks
        /// selection and mouse events. It then creates the root node, whose title has no address
        /// suffix yet because no parameters are set.
        /// </summary>
        public TreeViewDMXManager(DMXManagerTexte _Texte,
            KNXObjectTexte _KNXObjectTexte,
            TreeView _TreeView)
        {
            m_Texte = _Texte;
            m_KNXObjectTexte = _KNXObjectTexte;

            m_DMX2DeviceParameter = null;
            m_TreeView = _TreeView;
            m_GroupAddrs = null;
            m_IsMaster = true;

            // The images are appended in enum order, so each icon's position in the list equals
            // its DMXIconStatus value, and that position is what ImageIndex uses.
            m_ImageList = new ImageList();
            m_TreeView.ImageList = m_ImageList;
            m_ImageList.TransparentColor = Color.Magenta;
            m_ImageList.Images.Add(((int)DMXIconStatus.Root).ToString(), Properties.Resources.DmxRoot);
            m_ImageList.Images.Add(((int)DMXIconStatus.Group).ToString(), Properties.Resources.DmxGroup);
            m_ImageList.Images.Add(((int)DMXIconStatus.Master).ToString(), Properties.Resources.DmxMaster);
            m_ImageList.Images.Add(((int)DMXIconStatus.Channel).ToString(), Properties.Resources.DmxKanal);
            m_ImageList.Images.Add(((int)DMXIconStatus.Channel1Bit).ToString(), Properties.Resources.DmxKanal1Bit);
            m_ImageList.Images.Add(((int)DMXIconStatus.Channel4Bit).ToString(), Properties.Resources.DmxKanal4Bit);
            m_ImageList.Images.Add(((int)DMXIconStatus.Channel8Bit).ToString(), Properties.Resources.DmxKanal8Bit);
            m_ImageList.Images.Add(((int)DMXIconStatus.KNXObject).ToString(), Properties.Resources.KNXObject);
            m_ImageList.Images.Add(((int)DMXIconStatus.KNXSubgroup).ToString(), Properties.Resources.GASub);
            m_ImageList.Images.Add(((int)DMXIconStatus.KNXSubgroup).ToString(), Properties.Resources.GASubTx);

            // These handlers stay attached for the life of the tree view; nothing in this class
            // removes them.
            m_TreeView.AfterSelect += new TreeViewEventHandler(m_TreeView_AfterSelect);
            m_TreeView.MouseDown += new MouseEventHandler(m_TreeView_MouseDown);
            m_TreeView.MouseDoubleClick += new MouseEventHandler(m_TreeView_MouseDoubleClick);

            ClearTreeView();
        }
        #endregion

        #region TreeView
        /// <summary>
        /// Clears everything and puts back a single root node. Every tree walk in this class relies
        /// on that root being Nodes[0]. The root takes whichever root menu is set at the time of
        /// the call; at construction that menu is still null.
        /// </summary>
        private TreeNode ClearTreeView()
        {
            m_TreeView.Nodes.Clear();
            TreeNode tnRoot = new TreeNode();
            tnRoot.ContextMenuStrip = m_cmenuRoot;
            tnRoot.ImageIndex = (int)DMXIconStatus.Root;
            tnRoot.SelectedImageIndex = tnRoot.ImageIndex;
            tnRoot.Expand();
            m_TreeView.Nodes.Add(tnRoot);
            // Selecting the root here raises AfterSelect, so listeners get a device-selection
            // event on every rebuild.
            m_TreeView.SelectedNode = tnRoot;
            ParameterAnzeigen();
            return tnRoot;
        }

        /// <summary>
        /// Full rebuild. The root always comes back, but groups are added only when both the group
        /// list and the address store are present.
        /// </summary>
        private void BuildTreeView()
        {
            ClearTreeView();
            if (m_liDMXGruppen == null)
            {
                return;
            }
            if (m_GroupAddrs == null)
            {
                return;
            }
            foreach (DMXGruppe dmx in m_liDMXGruppen)
            {
                AddToTreeView(dmx);
            }
        }

        /// <summary>
        /// Maps a double-click on the selected node to an edit event by its position or tag type:
        /// the root edits the device, and the other levels pass their tagged object.
        /// </summary>
        private void m_TreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeView tv = sender as TreeView;
            if (tv == null)
            {
                return;
            }
            TreeNode tn = tv.SelectedNode;
            if (tn == null)
            {
                return;
            }
            if (tn == tv.Nodes[0])
            {
                ggfEditDMXDevice();
                return;
            }
            if (tn.Tag is DMXGruppe)
            {
                DMXGruppe Gruppe = tn.Tag as DMXGruppe;
                if (Gruppe == null)
                {
                    return;
                }
                ggfEditDMXGruppe(Gruppe);
                return;
            }
            // A channel edit also needs its group, which is taken from the parent node's tag. If
            // the parent is missing or is not a group, nothing is raised.
            if (tn.Tag is DMXKanal)
            {
                DMXKanal Kanal = tn.Tag as DMXKanal;
                if (Kanal == null)
                {
                    return;
                }
                TreeNode tnGroup = tn.Parent;
                if (tnGroup == null)
                {
                    return;
                }
                DMXGruppe Gruppe = tnGroup.Tag as DMXGruppe;
                if (Gruppe == null)
                {
                    return;
                }
                ggfEditDMXKanal(Gruppe, Kanal);
                return;
            }
            if (tn.Tag is KNXObject)
            {
                ggfEditKNXObject(tn.Tag as KNXObject);
                return;
            }
            if (tn.Tag is SubGroup)
            {
                ggfEditKNXSubGroup(tn.Tag as SubGroup);
                return;
            }
        }

        /// <summary>
        /// Selects the node under the pointer on any mouse button, including right-click, so
        /// context-menu commands act on the clicked node. A press on empty space clears the
        /// selection.
        /// </summary>
        private void m_TreeView_MouseDown(object sender, MouseEventArgs e)
        {
            ((TreeView)sender).SelectedNode = ((TreeView)sender).GetNodeAt(e.X, e.Y);
        }

        /// <summary>
        /// Translates the selected node into the matching Select event by checking, in order, for
        /// the root and then the tag types. Any exception thrown here or by a handler is discarded
        /// by the empty catch.
        /// </summary>
        private void m_TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                ggfAfterSelect();
                TreeView tv = sender as TreeView;
                if (tv == null)
                {
                    return;
                }
                m_tnSelected = tv.SelectedNode;
                if (m_tnSelected == null)
                {
                    return;
                }

                if (m_tnSelected == tv.Nodes[0])
                {
                    ggfSelectDMXDevice();
                    return;
                }
                if (m_tnSelected.Tag is DMXGruppe)
                {
                    ggfSelectDMXGruppe(m_tnSelected.Tag as DMXGruppe);
                    return;
                }
                if (m_tnSelected.Tag is DMXKanal)
                {
                    ggfSelectDMXKanal(m_tnSelected.Tag as DMXKanal);
                    return;
                }
                if (m_tnSelected.Tag is KNXObject)
                {
                    ggfSelectKNXObject(m_tnSelected.Tag as KNXObject);
                    return;
                }
                if (m_tnSelected.Tag is SubGroup)
                {
                    ggfSelectSubGroup(m_tnSelected.Tag as SubGroup);
                    return;
                }
            }
            catch { }
        }

        #endregion

        #region Init KNX Object Flags
        /// <summary>
        /// The defaults follow the device parameter's IsMaster value, not this class's m_IsMaster
        /// field. In master mode the object is write and update enabled; otherwise it transmits
        /// only. Communication is on and read and read-on-init are off in both modes.
        /// </summary>
        private void InitKnxObjectFlags(DMXKanal Kanal)
        {
            if (m_DMX2DeviceParameter.IsMaster)
            {
                Kanal.knxObject.Flags.Communication = true;
                Kanal.knxObject.Flags.Read = false;
                Kanal.knxObject.Flags.Write = true;
                Kanal.knxObject.Flags.Transmit = false;
                Kanal.knxObject.Flags.Update = true;
                Kanal.knxObject.Flags.ReadOnInit = false;
            }
            else
            {
                Kanal.knxObject.Flags.Communication = true;
                Kanal.knxObject.Flags.Read = false;
                Kanal.knxObject.Flags.Write = false;
                Kanal.knxObject.Flags.Transmit = true;
                Kanal.knxObject.Flags.Update = false;
                Kanal.knxObject.Flags.ReadOnInit = false;
            }
        }
        #endregion
        #region Diagnoseausgaben
        /// <summary>
        /// Counts address references by walking the tree's channel nodes. Channels without a node,
        /// such as master channels hidden in slave mode, are therefore not counted.
        /// </summary>
        public int CountVerbindungen()
        {
            int cnt = 0;
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tnGroup in tnRoot.Nodes)
            {
                foreach (TreeNode tnChannel in tnGroup.Nodes)
                {
                    // Every second-level node is assumed to be tagged with a DMXKanal; a null tag
                    // would throw on the next line.
                    DMXKanal Kanal = tnChannel.Tag as DMXKanal;
                    foreach (KNXGrpAddrRef ga in Kanal.knxAddrs)
                    {
                        cnt++;
                    }
                }
            }
            return cnt;
        }
        #endregion

        #region Diagnoseausgaben
        /// <summary>
        /// Sets the root label to the title text, plus the device's physical address in brackets
        /// once parameters have been set.
        /// </summary>
        private void ParameterAnzeigen()
        {
            string id = string.Empty;
            if (m_DMX2DeviceParameter != null)
            {
                id = " [" + m_DMX2DeviceParameter.PhysAddr.ToString() + "]";
            }
            TreeNode tnDMXDevice = m_TreeView.Nodes[0];
            tnDMXDevice.Text = m_Texte.Title + id;
        }
        #endregion

        #region TexteChanged
        /// <summary>
        /// The title and format texts are read while nodes are built, so new texts show up only
        /// through a full rebuild.
        /// </summary>
        public void TexteChanged()
        {
            BuildTreeView();
        }
        #endregion

        #region Update
        public void Update()
        {
            BuildTreeView();
        }
        #endregion

        #region UpdateKNXAddrs
        /// <summary>
        /// Refreshes only the address labels, walking root, group, channel, KNX object and address
        /// levels. Icons and the rest of the structure are left unchanged.
        /// </summary>
        public void UpdateKNXAddrs()
        {
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tnGroup in tnRoot.Nodes)
            {
                foreach (TreeNode tnChannel in tnGroup.Nodes)
                {
                    foreach (TreeNode tnKNXObject in tnChannel.Nodes)
                    {
                        foreach (TreeNode tnKNXSubGruppe in tnKNXObject.Nodes)
                        {
                            SubGroup Sug = tnKNXSubGruppe.Tag as SubGroup;
                            tnKNXSubGruppe.Text = Sug.ToString(m_Is2Stufig);
                        }
                    }
                }
            }
        }
        #endregion

        #region GetNextDMXChannel
        /// <summary>
        /// Gives the first free channel after the group with the highest start channel, as start
        /// plus count. Example: groups at start 0 with 4 channels and at start 10 with 3 give 13.
        /// With no groups the result is 0. When two groups share the top start, the first in the
        /// list wins because the comparison is strict.
        /// </summary>
        public int GetNextDMXChannel()
        {
            if (m_liDMXGruppen.Count == 0)
            {
                return 0;
            }
            DMXGruppe Gruppe = m_liDMXGruppen[0];
            foreach (DMXGruppe gruppe in m_liDMXGruppen)
            {
                if (gruppe.StartKanal > Gruppe.StartKanal)
                {
                    Gruppe = gruppe;
                }
            }
            return Gruppe.StartKanal + Gruppe.AnzahlKanal;
        }
        #endregion

        #region Text für TreeViews
        /// <summary>
        /// Group labels show 1-based first and last channel numbers. Example: StartKanal 0 and
        /// AnzahlKanal 4 give "DMX 1..4: name".
        /// </summary>
        private static void SetDMXGroupText(TreeNode _tnGroup)
        {
            if (_tnGroup.Tag == null)
            {
                return;
            }
            DMXGruppe Gruppe = _tnGroup.Tag as DMXGruppe;
            if (Gruppe == null)
            {
                return;
            }
            _tnGroup.Text = string.Format("DMX {0}..{1}: {2}", Gruppe.StartKanal + 1, Gruppe.StartKanal + Gruppe.AnzahlKanal, Gruppe.Name);
        }

        /// <summary>
        /// Needs the node to already be attached to its group node, because the absolute channel
        /// number comes from the parent's group.
        /// </summary>
        private static void SetDMXChannelText(TreeNode _tnChannel)
        {
            if (_tnChannel.Tag == null)
            {
                return;
            }
            DMXKanal Kanal = _tnChannel.Tag as DMXKanal;
            if (Kanal == null)
            {
                return;
            }
            TreeNode tnParent = _tnChannel.Parent;
            if (tnParent == null)
            {
                return;
            }
            if (tnParent.Tag == null)
            {
                return;
            }
            DMXGruppe Gruppe = tnParent.Tag as DMXGruppe;
            if (Gruppe == null)
            {
                return;
            }
            // Master channels are labelled by name only, with no DMX number.
            if (Kanal.knxObject.Type == KNXObjectType.Master)
            {
                _tnChannel.Text = string.Format("Master: {0}", Kanal.Name);
                return;
            }
            // Converts to a 1-based absolute number. Example: StartKanal 10 and OffsetKanalNr 2
            // give "DMX 13".
            int KanalNr = Gruppe.StartKanal + Kanal.OffsetKanalNr + 1;
            _tnChannel.Text = string.Format("DMX {0}: {1}", KanalNr, Kanal.Name);
        }
        #endregion

        #region KontextMenuOpening
        /// <summary>
        /// Acts only when the selected node's parent is a channel node, which means the selection
        /// is a KNX object node. The menu argument is passed on but never read.
        /// </summary>
        public void KontextMenuOpening(ContextMenuStrip _ContextMenu)
        {
            TreeNode tnSelected = m_TreeView.SelectedNode;
            if (tnSelected == null)
            {
                return;
            }
            TreeNode tnParent = tnSelected.Parent;
            if (tnParent != null && tnParent.Tag is DMXKanal)
            {
                KontextMenuOpening(tnParent.Tag as DMXKanal, _ContextMenu);
            }
        }
        /// <summary>
        /// In slave mode, adding an address is enabled only while the channel has no address yet.
        /// In master mode no event is raised, so the enable state stays as it was.
        /// </summary>
        private void KontextMenuOpening(DMXKanal _DMXKanal, ContextMenuStrip _ContextMenu)
        {
            if (m_IsMaster)
            {
                return;
            }
            ggfEnableAddKNXGA(_DMXKanal.knxAddrs.Count == 0);
        }
        #endregion

        #region AddToTreeView
        /// <summary>
        /// Appends a group node under the root and then a node for each of its channels. Channel
        /// nodes skipped for master mode do not appear, but the group keeps them in its list.
        /// </summary>
        public void AddToTreeView(DMXGruppe _Gruppe)
        {
            TreeNode tnRoot = m_TreeView.Nodes[0];
            TreeNode tnGroup = new TreeNode();
            // The node is attached before its text is set because the label helpers read parent
            // links and tags.
            tnRoot.Nodes.Add(tnGroup);
            tnGroup.ContextMenuStrip = m_cmenuGroup;
            tnGroup.ImageIndex = (int)DMXIconStatus.Group;
            tnGroup.SelectedImageIndex = tnGroup.ImageIndex;
            tnGroup.Tag = _Gruppe;
            SetDMXGroupText(tnGroup);
            tnRoot.Expand();
            foreach (DMXKanal Kanal in _Gruppe.liKanal)
            {
                AddToTreeView(tnGroup, Kanal);
            }
        }

        /// <summary>
        /// Builds the channel node, its KNX object node and that object's address nodes. It then
        /// refreshes the group label and leaves the group expanded with its channels collapsed.
        /// </summary>
        private void AddToTreeView(TreeNode _tnGroup, DMXKanal _Kanal)
        {
            if (!m_IsMaster && _Kanal.knxObject.Type == KNXObjectType.Master)
            {
                return;
            }
            #region DMX
            TreeNode tnChannel = new TreeNode();
            _tnGroup.Nodes.Add(tnChannel);
            tnChannel.ContextMenuStrip = m_cmenuChannel;
            tnChannel.Tag = _Kanal;
            // The object type chooses the icon: switch, dimmer and value types get the 1, 4 and
            // 8-bit channel icons, and any other type gets the plain channel icon.
            switch (_Kanal.knxObject.Type)
            {
                case KNXObjectType.Master:
                    tnChannel.ImageIndex = (int)DMXIconStatus.Master;
                    break;
                case KNXObjectType.Schalter:
                    tnChannel.ImageIndex = (int)DMXIconStatus.Channel1Bit;
                    break;
                case KNXObjectType.Dimmer:
                    tnChannel.ImageIndex = (int)DMXIconStatus.Channel4Bit;
                    break;
                case KNXObjectType.Wert:
                    tnChannel.ImageIndex = (int)DMXIconStatus.Channel8Bit;
                    break;
                default:
                    tnChannel.ImageIndex = (int)DMXIconStatus.Channel;
                    break;
            }
            tnChannel.SelectedImageIndex = tnChannel.ImageIndex;
            SetDMXChannelText(tnChannel);
            AddKNXObject(tnChannel, _Kanal.knxObject);
            SetDMXGroupText(_tnGroup);
            ExpandNurKanaele(_tnGroup);
            #endregion
        }

        /// <summary>
        /// The KNX object node's label is built from the object using the flag and priority name
        /// texts. One address node is added per reference held by the channel, not by the object.
        /// </summary>
        private void AddKNXObject(TreeNode _tnChannel, KNXObject _knxObject)
        {
            TreeNode tnKNXObject = new TreeNode();
            _tnChannel.Nodes.Add(tnKNXObject);
            tnKNXObject.ContextMenuStrip = m_cmenuKNXObject;
            tnKNXObject.ImageIndex = (int)DMXIconStatus.KNXObject;
            tnKNXObject.SelectedImageIndex = tnKNXObject.ImageIndex;

            tnKNXObject.Tag = _knxObject;
            tnKNXObject.Text = _knxObject.ForTreeView(m_KNXObjectTexte.FlagName, m_KNXObjectTexte.PriorityName);
            DMXKanal Kanal = _tnChannel.Tag as DMXKanal;
            foreach (KNXGrpAddrRef ga in Kanal.knxAddrs)
            {
                // A referenced address missing from the shared store is created with an empty name
                // and the object's type and stored there, so building the tree can grow
                // GroupAddrs.
                SubGroup Sug = m_GroupAddrs.Find(ga.Value);
                if (Sug == null)
                {
                    Sug = new SubGroup("", ga.Value, _knxObject.Type);
                    m_GroupAddrs.Add(Sug);
                }
                AddToTreeView(tnKNXObject, Sug, ga.IsSender);
            }
            // The whole channel is expanded here, but the caller then collapses channels, so the
            // inner nodes stay expanded and show again when the channel is opened.
            _tnChannel.ExpandAll();
        }

        /// <summary>
        /// The sender flag picks the transmit or normal address icon. The label follows the current
        /// two-level setting.
        /// </summary>
        private void AddToTreeView(TreeNode _tnKNXObject, SubGroup _sug, bool _IsSender)
        {
            TreeNode tnSug = new TreeNode();
            _tnKNXObject.Nodes.Add(tnSug);
            tnSug.ContextMenuStrip = m_cmenuKNXGrpAddr;
            if (_IsSender)
            {
                tnSug.ImageIndex = (int)DMXIconStatus.KNXSubgroupTx;
            }
            else
            {
                tnSug.ImageIndex = (int)DMXIconStatus.KNXSubgroup;
            }
            tnSug.SelectedImageIndex = tnSug.ImageIndex;
            tnSug.Tag = _sug;
            tnSug.Text = _sug.ToString(m_Is2Stufig);
            _tnKNXObject.ExpandAll();
        }
        #endregion

        #region Add
        /// <summary>
        /// Puts the new group directly after the highest existing group. It is rejected when the
        /// end would reach the maximum channel count. Example: next channel 13 and 5 channels give
        /// an end of 18, which is refused if the maximum is 18 or less.
        /// </summary>
        public bool Add(DMXGruppe _Gruppe)
        {
            int Anzahl = _Gruppe.cntDMXChannel;
            int StartDMXChannel = GetNextDMXChannel();
            int EndDMXChannel = StartDMXChannel + Anzahl;
            if (EndDMXChannel >= Festwerte.AnzahlSendekanalMAX)
            {
                return false;
            }
            return Add(_Gruppe, StartDMXChannel);
        }

        /// <summary>
        /// Places the group at the given start and numbers its channel offsets. It then adds the
        /// group to the list, raises DataChanged and adds its nodes. No range or overlap check is
        /// done on this path.
        /// </summary>
        public bool Add(DMXGruppe _Gruppe, int _Startkanal)
        {
            _Gruppe.StartKanal = _Startkanal;
            int SetOffsetKanalNr = 0;
            foreach (DMXKanal Kanal in _Gruppe.liKanal)
            {
                // The offset counter moves on only when ggfSetOffsetKanalNr returns true, so
                // channels that decline do not use up an offset. Example: if the second of three
                // channels declines, the others get 0 and 1.
                if (Kanal.ggfSetOffsetKanalNr(SetOffsetKanalNr))
                {
                    SetOffsetKanalNr++;
                }
                InitKnxObjectFlags(Kanal);
            }
            m_liDMXGruppen.Add(_Gruppe);
            ggfDataChanged();
            AddToTreeView(_Gruppe);
            return true;
        }

        /// <summary>
        /// The selected node must be a group node. The new channel's offset is the group's channel
        /// count before the add. The add is refused once that count reaches the device's
        /// AnzahlSendekanal.
        /// </summary>
        public bool Add(DMXKanal _Kanal)
        {
            TreeNode tnSelected = m_TreeView.SelectedNode;
            if (tnSelected == null)
            {
                return false;
            }
            DMXGruppe Gruppe = tnSelected.Tag as DMXGruppe;
            if (Gruppe == null)
            {
                return false;
            }
            int Anzahl = Gruppe.cntDMXChannel;
            if (Anzahl >= m_DMX2DeviceParameter.AnzahlSendekanal)
            {
                return false;
            }
            // The channel is added to the list before its offset is set, and AnzahlKanal is raised
            // by one. The group label is then refreshed from that new count inside AddToTreeView.
            Gruppe.liKanal.Add(_Kanal);
            _Kanal.ggfSetOffsetKanalNr(Anzahl);
            InitKnxObjectFlags(_Kanal);
            Gruppe.AnzahlKanal++;
            ggfDataChanged();
            AddToTreeView(tnSelected, _Kanal);
            return true;
        }

        /// <summary>
        /// The selected node must be a KNX object node whose parent is a channel. The channel
        /// decides whether and how the address is added. Null is returned, and no node is created,
        /// when it refuses or when the selection does not fit.
        /// </summary>
        public KNXGrpAddrRef Add(SubGroup _sug)
        {
            TreeNode tnSelected = m_TreeView.SelectedNode;
            if (tnSelected == null)
            {
                return null;
            }
            TreeNode tnParent = tnSelected.Parent;
            if (tnParent == null)
            {
                return null;
            }
            DMXKanal kanal = tnParent.Tag as DMXKanal;
            if (kanal == null)
            {
                return null;
            }
            // DataChanged is raised before AddKnxAddr, so listeners are told even when the channel
            // adds nothing.
            ggfDataChanged();
            KNXGrpAddrRef knxGrpAddr = kanal.AddKnxAddr(_sug);
            if (knxGrpAddr != null)
            {
                AddToTreeView(tnSelected, _sug, knxGrpAddr.IsSender);
            }
            return knxGrpAddr;
        }
        #endregion

        #region Delete
        /// <summary>
        /// Sends the selected node to the delete overload for its tag type. Root and KNX object
        /// nodes have no overload, so deleting them does nothing.
        /// </summary>
        public void Delete()
        {
            TreeNode tnSelected = m_TreeView.SelectedNode;
            if (tnSelected == null)
            {
                return;
            }
            if (tnSelected.Tag is DMXGruppe)
            {
                Delete(tnSelected.Tag as DMXGruppe);
            }
            if (tnSelected.Tag is DMXKanal)
            {
                Delete(tnSelected.Tag as DMXKanal);
            }
            if (tnSelected.Tag is SubGroup)
            {
                Delete(tnSelected.Tag as SubGroup, tnSelected);
            }
        }

        /// <summary>
        /// The address node's parent is the KNX object node and its grandparent is the channel
        /// node. Both are used without null checks.
        /// </summary>
        private void Delete(SubGroup _SubGroup, TreeNode _tn)
        {
            TreeNode tnKNXObject = _tn.Parent;
            TreeNode tnChannel = tnKNXObject.Parent;
            // The node is removed first; the listeners are then told the address was released by
            // this object, and the remaining sibling icons are refreshed.
            _tn.Remove();
            DMXKanal Kanal = tnChannel.Tag as DMXKanal;
            if (Kanal != null)
            {
                Kanal.DeleteKnxAddr(_SubGroup.Value);
            }
            ggfGrpAddrUnref(_SubGroup.Value, tnKNXObject.Tag as KNXObject);
            UpdateGrpAddrIcons(tnKNXObject);
            ggfDataChanged();
        }

        /// <summary>
        /// The group leaves its list first; then each channel's bus object and each of its address
        /// references is reported, so listeners can release them.
        /// </summary>
        private void Delete(DMXGruppe _DMXGruppe)
        {
            // Finds the group's node by reference. Only the first match is handled, and the method
            // returns straight after it.
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tn in tnRoot.Nodes)
            {
                if ((tn.Tag as DMXGruppe) == _DMXGruppe)
                {
                    DMXGruppe Gruppe = tn.Tag as DMXGruppe;
                    m_liDMXGruppen.Remove(_DMXGruppe);
                    if (Gruppe != null)
                    {
                        foreach (DMXKanal Kanal in Gruppe.liKanal)
                        {
                            ggfDeleteKNXObject(Kanal.knxObject);
                            foreach (KNXGrpAddrRef ga in Kanal.knxAddrs)
                            {
                                ggfGrpAddrUnref(ga.Value, Kanal.knxObject);
                            }
                        }
                    }
                    // The tree node goes last, after the data and listeners have been updated,
                    // followed by one DataChanged.
                    tn.Remove();
                    ggfDataChanged();
                    return;
                }
            }
        }

        /// <summary>
        /// Finds the channel's node by reference. It removes the channel from its group's list and
        /// releases each address before reporting the object deleted, which is the reverse of the
        /// order used for whole groups.
        /// </summary>
        private void Delete(DMXKanal _DMXKanal)
        {
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tnGroup in tnRoot.Nodes)
            {
                foreach (TreeNode tn in tnGroup.Nodes)
                {
                    DMXKanal Kanal = tn.Tag as DMXKanal;
                    if (Kanal == _DMXKanal)
                    {
                        DMXGruppe Gruppe = tnGroup.Tag as DMXGruppe;
                        Gruppe.liKanal.Remove(_DMXKanal);
                        foreach (KNXGrpAddrRef ga in Kanal.knxAddrs)
                        {
                            ggfGrpAddrUnref(ga.Value, Kanal.knxObject);
                        }
                        ggfDeleteKNXObject(Kanal.knxObject);
                        tn.Remove();
                        ggfDataChanged();
                        return;
                    }
                }
            }
        }
        #endregion

        #region HasChanged
        /// <summary>
        /// Refreshes the label of the object's node if one exists. DataChanged is raised whether or
        /// not a node was found.
        /// </summary>
        public void HasChanged(KNXObject _knxObject)
        {
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tnGroup in tnRoot.Nodes)
            {
                foreach (TreeNode tnChannel in tnGroup.Nodes)
                {
                    foreach (TreeNode tnKNXObject in tnChannel.Nodes)
                    {
                        KNXObject knxObject = tnKNXObject.Tag as KNXObject;
                        if (knxObject == _knxObject)
                        {
                            tnKNXObject.Text = _knxObject.ForTreeView(m_KNXObjectTexte.FlagName, m_KNXObjectTexte.PriorityName);
                            ggfDataChanged();
                            return;
                        }
                    }
                }
            }
            ggfDataChanged();
        }

        /// <summary>
        /// A group change can move its start channel, so the group label and every channel label
        /// under it are rebuilt.
        /// </summary>
        public void HasChanged(DMXGruppe _Gruppe)
        {
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tnGroup in tnRoot.Nodes)
            {
                DMXGruppe Gruppe = tnGroup.Tag as DMXGruppe;
                if (Gruppe == _Gruppe)
                {
                    SetDMXGroupText(tnGroup);
                    foreach (TreeNode tnChannel in tnGroup.Nodes)
                    {
                        SetDMXChannelText(tnChannel);
                    }
                    break;
                }
            }
            ggfDataChanged();
        }

        /// <summary>
        /// Only the channel's own label is refreshed. As with the other HasChanged overloads,
        /// DataChanged is raised even if no node matches.
        /// </summary>
        public void HasChanged(DMXKanal _Kanal)
        {
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tnGroup in tnRoot.Nodes)
            {
                foreach (TreeNode tnChannel in tnGroup.Nodes)
                {
                    DMXKanal Kanal = tnChannel.Tag as DMXKanal;
                    if (Kanal == _Kanal)
                    {
                        SetDMXChannelText(tnChannel);
                        ggfDataChanged();
                        return;
                    }
                }
            }
            ggfDataChanged();
        }

        public void HasChanged(DMX2DeviceParameter _Parameter)
        {
            ParameterAnzeigen();
            ggfDataChanged();
        }
        #endregion

        #region Expand / Collapse
        /// <summary>
        /// Leaves the group open with each channel closed, so only channel rows are visible under
        /// it.
        /// </summary>
        private void ExpandNurKanaele(TreeNode _tnGroup)
        {
            _tnGroup.Expand();
            foreach (TreeNode tnChannel in _tnGroup.Nodes)
            {
                tnChannel.Collapse();
            }
        }

        /// <summary>
        /// Applies the same group-open, channels-closed layout to every group.
        /// </summary>
        public void CollapseBisKanaele()
        {
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tnGroup in tnRoot.Nodes)
            {
                tnGroup.Expand();
                foreach (TreeNode tnChannel in tnGroup.Nodes)
                {
                    tnChannel.Collapse();
                }
            }
        }

        /// <summary>
        /// Acts on the direct children of the selected node; the selected node itself is not
        /// collapsed.
        /// </summary>
        public void Collapse()
        {
            TreeNode tnSelected = m_TreeView.SelectedNode;
            if (tnSelected == null)
            {
                return;
            }
            foreach (TreeNode tn in tnSelected.Nodes)
            {
                tn.Collapse();
            }
        }

        /// <summary>
        /// Opens the direct children of the selected node. The selected node's own state is not
        /// changed.
        /// </summary>
        public void Expand()
        {
            TreeNode tnSelected = m_TreeView.SelectedNode;
            if (tnSelected == null)
            {
                return;
            }
            foreach (TreeNode tn in tnSelected.Nodes)
            {
                tn.Expand();
            }
        }

        public void ExpandAll()
        {
            TreeNode tnSelected = m_TreeView.SelectedNode;
            if (tnSelected == null)
            {
                return;
            }
            tnSelected.ExpandAll();
        }
        #endregion

        #region IsSubGroupInKNXObject
        /// <summary>
        /// Compares by address value within the channel that owns the given object. Every channel
        /// node is assumed to carry a DMXKanal tag.
        /// </summary>
        public bool IsSubGroupInKNXObject(KNXObject _KNXObject, SubGroup _SubGroup)
        {
            TreeNode tnRoot = m_TreeView.Nodes[0];
            foreach (TreeNode tnGroup in tnRoot.Nodes)
            {
                foreach (TreeNode tnChannel in tnGroup.Nodes)
                {
                    DMXKanal Kanal = tnChannel.Tag as DMXKanal;
                    if (Kanal.knxObject == _KNXObject)
                    {
                        foreach (KNXGrpAddrRef knxAddr in Kanal.knxAddrs)
                        {
                            if (knxAddr.Value == _SubGroup.Value)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region Aktualisieren
        /// <summary>
        /// Reorders the group list using the groups' own comparison and rebuilds, so node order
        /// follows the sorted list.
        /// </summary>
        public void Aktualisieren()
        {
            m_liDMXGruppen.Sort();
            BuildTreeView();
        }
        #endregion

        #region CheckForOverlappingDMXKanaele
        /// <summary>
        /// Returns true when no two channels across all groups map to the same absolute DMX number.
        /// Master mode and lists with fewer than two groups are not checked.
        /// </summary>
        public bool CheckForOverlappingDMXKanaele()
        {
            if (m_IsMaster)
            {
                return true;
            }
            if (m_liDMXGruppen.Count < 2)
            {
                return true;
            }
            List<DMXCheckItem> items = new List<DMXCheckItem>();
            foreach (DMXGruppe gruppe in m_liDMXGruppen)
            {
                foreach (DMXKanal kanal in gruppe.liKanal)
                {
                    // Example: group A at start 0 with offset 3 and group B at start 2 with offset
                    // 1 both give 3. The message then names channel 4 and lists both groups. A
                    // clash within the same group is caught too.
                    int DMXKanalNr = gruppe.StartKanal + kanal.OffsetKanalNr;
                    DMXCheckItem item = new DMXCheckItem(gruppe, kanal, DMXKanalNr);
                    foreach (DMXCheckItem i in items)
                    {
                        if (i.DMXKanalNr == item.DMXKanalNr)
                        {
                            // The first clash found shows a message box with 1-based numbers and
                            // ends the check with false.
                            string msg = string.Format(m_Texte.Kanal, i.DMXKanalNr + 1) + System.Environment.NewLine;
                            msg += string.Format(m_Texte.Format, (i.OwnerGruppe.StartKanal + 1), (i.OwnerGruppe.StartKanal + i.OwnerGruppe.AnzahlKanal), i.OwnerGruppe.Name, i.OwnerKanal.Name) + System.Environment.NewLine;
                            msg += string.Format(m_Texte.Format, (gruppe.StartKanal + 1), (gruppe.StartKanal + gruppe.AnzahlKanal), gruppe.Name, kanal.Name);
                            MessageBox.Show(msg, m_Texte.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    items.Add(item);
                }
            }
            return true;
        }
        #endregion

        #region IsInUse
        /// <summary>
        /// Searches the group list rather than the tree, so references held by master channels
        /// hidden in slave mode still count as in use.
        /// </summary>
        public bool IsInUse(SubGroup _subGroup)
        {
            foreach (DMXGruppe gruppe in m_liDMXGruppen)
            {
                foreach (DMXKanal kanal in gruppe.liKanal)
                {
                    foreach (KNXGrpAddrRef knxGrpAddr in kanal.knxAddrs)
                    {
                        if (knxGrpAddr.Value == _subGroup.Value)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool IsInUse(MiddleGroup _middleGroup)
        {
            foreach (DMXGruppe gruppe in m_liDMXGruppen)
            {
                foreach (DMXKanal kanal in gruppe.liKanal)
                {
                    foreach (KNXGrpAddrRef knxGrpAddr in kanal.knxAddrs)
                    {
                        // Address bits outside the middle-group mask are cleared, so any address
                        // under that middle group counts as a match.
                        ushort value = (ushort)(knxGrpAddr.Value & MiddleGroup.MASKE);
                        if (value == _middleGroup.Value)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool IsInUse(MainGroup _mainGroup)
        {
            foreach (DMXGruppe gruppe in m_liDMXGruppen)
            {
                foreach (DMXKanal kanal in gruppe.liKanal)
                {
                    foreach (KNXGrpAddrRef knxGrpAddr in kanal.knxAddrs)
                    {
                        // Same idea one level up: only the bits in the main-group mask are
                        // compared, so any address under that main group counts as a match.
                        ushort value = (ushort)(knxGrpAddr.Value & MainGroup.MASKE);
                        if (value == _mainGroup.Value)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region ChangeTxGrp
        /// <summary>
        /// Makes the selected address the channel's only sender. The selection must be an address
        /// node under a KNX object node under a channel node, or nothing happens. Every reference
        /// is cleared, and then each one with the matching value is set, so duplicate values would
        /// all become senders.
        /// </summary>
        public void ChangeTxGrp()
        {
            TreeNode tnSelected = this.tnSelected;
            if (tnSelected == null)
            {
                return;
            }
            SubGroup sug = tnSelected.Tag as SubGroup;
            if (sug == null)
            {
                return;
            }
            TreeNode tnKNXObject = tnSelected.Parent;
            if (tnKNXObject == null)
            {
                return;
            }
            KNXObject KNXObject = tnKNXObject.Tag as KNXObject;
            if (KNXObject == null)
            {
                return;
            }
            TreeNode tnKanal = tnKNXObject.Parent;
            if (tnKanal == null)
            {
                return;
            }
            DMXKanal Kanal = tnKanal.Tag as DMXKanal;
            if (Kanal == null)
            {
                return;
            }
            foreach (KNXGrpAddrRef knxGrpAddr in Kanal.knxAddrs)
            {
                knxGrpAddr.IsSender = false;
                if (knxGrpAddr.Value == sug.Value)
                {
                    knxGrpAddr.IsSender = true;
                }
            }
            // Only the icons change here; DataChanged is not raised.
            UpdateGrpAddrIcons(tnKNXObject);
        }

        /// <summary>
        /// Syncs each address node's icon with the sender flag of the channel reference that has
        /// the same value. Nodes with no matching reference keep their current icon.
        /// </summary>
        private void UpdateGrpAddrIcons(TreeNode _tnKNXObject)
        {
            if (_tnKNXObject == null)
            {
                return;
            }
            KNXObject KNXObject = _tnKNXObject.Tag as KNXObject;
            if (KNXObject == null)
            {
                return;
            }
            TreeNode tnChannel = _tnKNXObject.Parent;
            if (tnChannel == null)
            {
                return;
            }
            DMXKanal Kanal = tnChannel.Tag as DMXKanal;
            if (Kanal == null)
            {
                return;
            }

            foreach (TreeNode tn in _tnKNXObject.Nodes)
            {
                SubGroup sug = tn.Tag as SubGroup;
                if (sug != null)
                {
                    foreach (KNXGrpAddrRef knxGrpAddr in Kanal.knxAddrs)
                    {
                        if (knxGrpAddr.Value == sug.Value)
                        {
                            if (knxGrpAddr.IsSender)
                            {
                                tn.ImageIndex = (int)DMXIconStatus.KNXSubgroupTx;
                            }
                            else
                            {
                                tn.ImageIndex = (int)DMXIconStatus.KNXSubgroup;
                            }
                            tn.SelectedImageIndex = tn.ImageIndex;
                        }
                    }
                }
            }
        }
        #endregion

        #region 	Unselect
        /// <summary>
        /// Clears the tree's selection.
        /// </summary>
        public void Unselect()
        {
            m_TreeView.SelectedNode = null;
        }
        #endregion
    }
}
