/*
 * Wires the two tree views, the data grid and the KNX resource manager of the main window to each
 * other and to the project held in m_DMX2Projekt. Tree and grid events either show the selected
 * item in the grid, open an edit dialog, or mark the project dirty and refresh dependent views.
 * Group address edits work on a copy that is only written back when the dialog returns OK.
 * Loading, creating or saving a project ends by re-pointing every view at the current project data
 * through SetupNachProjektaustausch. A timer rebuilds the status bar from the project and from
 * status strings that resource manager events cache in fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using ALBEZO;

using DMXGateway2.ALBEZO;



using DMXGateway2.KNX;

using DMXGateway2.DMX;

namespace DMXGateway2
{
    public partial class FormMain : Form
    {
        private void SetupTreeViewDMXManager()
        {
            // The text provider is created first because the tree manager is constructed with it;
            // m_KNXObjectTexte is passed as it stands at this point.
            m_DMXManagerTexte = new DMXManagerTexte(m_Sprache);
            m_TreeViewDMXManager = new TreeViewDMXManager(
                this.m_DMXManagerTexte, 
                this.m_KNXObjectTexte, 
                this.treeViewDmx);
            // Each handler below forwards to grid display, an edit dialog or the resource manager;
            // a handler that is not subscribed here never runs for tree actions.
            m_TreeViewDMXManager.AfterSelectEvent += m_TreeViewDMXManager_AfterSelectEvent;
            m_TreeViewDMXManager.DataChangedEvent += m_TreeViewDMXManager_DataChangedEvent;
            m_TreeViewDMXManager.EnableAddKNXGAEvent += m_TreeViewDMXManager_EnableAddKNXGAEvent;
            m_TreeViewDMXManager.GrpAddrUnrefEvent += m_TreeViewDMXManager_GrpAddrUnrefEvent;
            m_TreeViewDMXManager.DeleteKNXObjectEvent += m_TreeViewDMXManager_DeleteKNXObjectEvent;
            m_TreeViewDMXManager.EditDMXDeviceEvent += m_TreeViewDMXManager_EditDMXDeviceEvent;
            m_TreeViewDMXManager.EditDMXGruppeEvent += m_TreeViewDMXManager_EditDMXGruppeEvent;
            m_TreeViewDMXManager.EditDMXKanalEvent += m_TreeViewDMXManager_EditDMXKanalEvent;
            m_TreeViewDMXManager.EditKNXObjectEvent += m_TreeViewDMXManager_EditKNXObjectEvent;
            m_TreeViewDMXManager.EditKNXSubGroupEvent += m_TreeViewDMXManager_EditKNXSubGroupEvent;
            m_TreeViewDMXManager.SelectDMXDeviceEvent += m_TreeViewDMXManager_SelectDMXDeviceEvent;
            m_TreeViewDMXManager.SelectDMXGruppeEvent += m_TreeViewDMXManager_SelectDMXGruppeEvent;
            m_TreeViewDMXManager.SelectDMXKanalEvent += m_TreeViewDMXManager_SelectDMXKanalEvent;
            m_TreeViewDMXManager.SelectKNXObjectEvent += m_TreeViewDMXManager_SelectKNXObjectEvent;
            m_TreeViewDMXManager.SelectSubGroupEvent += m_TreeViewDMXManager_SelectSubGroupEvent;
            // The manager receives one context menu per node kind (root, group, channel, KNX
            // object, group address) and picks among them itself.
            m_TreeViewDMXManager.cmenuRoot = contextMenuStripDmxRoot;
            m_TreeViewDMXManager.cmenuGroup = contextMenuStripDmxGroup;
            m_TreeViewDMXManager.cmenuChannel = contextMenuStripDmxChannel;
            m_TreeViewDMXManager.cmenuKNXObject = contextMenuKNXObject;
            m_TreeViewDMXManager.cmenuKNXGrpAddr = contextMenuStripDmxKNXGrpAddr;
        }
        /* ================================================================================================ */
        /* Setup                                                                                            */
        /* ================================================================================================ */
        private void Set2stufig( )
        {
            // The menu item and the toolbar button both mirror the loaded project's two-level
            // group address flag, so this must run again after every project change, since the
            // flag comes from the project data.
            menuGa2Stufig.Checked = m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;
            tstripGa2Stufig.Checked = m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;
        }
        /* ================================================================================================ */
        /* zuletzt benutzte Projekte                                                                        */
        /* ================================================================================================ */
        private void m_LastProjects_LastProjecEvent( object sender, LastProjectArgs e )
        {
            // If the user cancels the check for unsaved changes, nothing is loaded and the current
            // project stays.
            if ( !CheckForDirtyAndGgfSaveProject( ) )
                return;
            string sFile = e.LastProject;
            // The path is stored under Project/Last before loading, so it is remembered even when
            // the load then fails.
            m_Profile.setString( "Project", "Last", sFile);
            LoadProject( sFile );
            // Runs after LoadProject because m_DMX2Projekt has just been replaced and the flag
            // must be read from the new data.
            Set2stufig();
        }
        /* ================================================================================================ */
        /* DataGridViewManager gemeldete Events in sich selbst aktualisieren                                */
        /* ================================================================================================ */
        private void m_DataGridViewManager_EditKNXMainGroup(object sender, KNXMainGroupArgs e)
        {
            // Edit requests from the grid go through the same dialog path as edits started from
            // the group address tree, so both end in GrpAddrChangedEvent on OK.
            EditMainGroup(e.mainGroup);
        }
        private void m_DataGridViewManager_EditKNXMiddleGroup(object sender, KNXMiddleGroupArgs e)
        {
            EditMiddleGroup(e.middleGroup);
        }
        private void m_DataGridViewManager_EditKNXSubGroup(object sender, KNXSubGroupArgs e)
        {
            EditSubGroup(e.subGroup);
        }
        /* ================================================================================================ */
        /* TreeViewDMXManager, EventHandler                                                                 */
        /* ================================================================================================ */
        private void m_TreeViewDMXManager_AfterSelectEvent(object sender, EventArgs e)
        {
            // Selecting in the DMX tree clears the selection in the group address tree; the mirror
            // handler further down does the reverse, so the two trees do not both show a
            // selection.
            m_TreeViewGroupAddrsManager.Unselect();
        }
        private void m_TreeViewDMXManager_SelectDMXDeviceEvent(object sender, DMXDeviceArgs e)
        {
            // For a device node the grid shows the project-wide device parameters; the device
            // carried in the event arguments is not used.
            m_DataGridViewManager.Show(m_DMX2Projekt, m_DMX2Projekt.Daten.DeviceParameter);
        }
        private void m_TreeViewDMXManager_SelectDMXGruppeEvent(object sender, DMXGruppeArgs e)
        {
            m_DataGridViewManager.Show(m_DMX2Projekt, e.dmxGruppe);
        }
        private void m_TreeViewDMXManager_SelectDMXKanalEvent(object sender, DMXKanalArgs e)
        {
            m_DataGridViewManager.Show(m_DMX2Projekt, e.dmxKanal);
        }
        private void m_TreeViewDMXManager_SelectKNXObjectEvent(object sender, KNXObjectArgs e)
        {
            m_DataGridViewManager.Show(m_DMX2Projekt, e.knxObject);
        }
        private void m_TreeViewDMXManager_SelectSubGroupEvent(object sender, KNXBasics.SelectSubGroupArgs e)
        {
            m_DataGridViewManager.Show(m_DMX2Projekt, e.Group);
        }
        private void m_TreeViewDMXManager_DataChangedEvent(object sender, EventArgs e)
        {
            // Any change reported by the tree marks the project dirty (the status bar shows "*" on
            // the next timer tick) and redraws the grid so it matches the changed data.
            m_DMX2Projekt.IsDirty = true;
            m_DataGridViewManager.UpdateAnzeige();
        }
        private void m_TreeViewDMXManager_EditDMXDeviceEvent(object sender, DMXDeviceArgs e)
        {
        }
        private void m_TreeViewDMXManager_EditDMXGruppeEvent(object sender, DMXGruppeArgs e)
        {
            // Group, channel, KNX object and sub group edits are delegated to the form's edit
            // methods; the channel edit also needs its owning group.
            DMXGruppeEdit(e.dmxGruppe);
        }
        private void m_TreeViewDMXManager_EditDMXKanalEvent(object sender, DMXGruppeKanalArgs e)
        {
            DMXKanalEdit(e.dmxGruppe, e.dmxKanal);
        }
        private void m_TreeViewDMXManager_EditKNXObjectEvent(object sender, KNXObjectArgs e)
        {
            KNXObjectEdit(e.knxObject);
        }
        private void m_TreeViewDMXManager_EditKNXSubGroupEvent(object sender, KNXSubGroupArgs e)
        {
            EditSubGroup(e.subGroup);
        }
        private void m_TreeViewDMXManager_EnableAddKNXGAEvent(object sender, EnableArgs e)
        {
            // The tree decides whether adding a KNX group address is possible for the current
            // node; only the context menu item follows that decision.
            cmenuDmxKnxGAAdd.Enabled = e.Enable;
        }
        private void m_TreeViewDMXManager_GrpAddrUnrefEvent(object sender, GrpAddrUnrefArgs e)
        {
            // The object type is looked up from the DMX channels that still refer to this address
            // value; if none refer to it, the type becomes undefined.
            KNXBasics.KNXObjectType ot = GetDMXrefKNXType(e.gaValue);
            KNXBasics.SubGroup sg = m_DMX2Projekt.Daten.GrpAddr.GetSubGroupByValue(e.gaValue);
            // If no sub group carries the value, the type is not changed and the resource manager
            // is not told to release anything.
            if (sg != null)
            {
                sg.Type = ot;
                // The resource manager drops the object's use of this address, then the group
                // address tree is redrawn so the new sub group type is visible.
                m_KNXResourcenManager.Delete(e.knxObject, e.gaValue);
                m_TreeViewGroupAddrsManager.Update();
            }
        }
        private void m_TreeViewDMXManager_DeleteKNXObjectEvent(object sender, KNXObjectArgs e)
        {
            // Releases the resources the resource manager holds for the deleted KNX object.
            m_KNXResourcenManager.Delete(e.knxObject);
        }
        /* ================================================================================================ */
        /* TreeViewGroupAddrsManager, EventHandler                                                          */
        /* ================================================================================================ */
        private void m_TreeViewGroupAddrsManager_AfterSelectEvent(object sender, EventArgs e)
        {
            m_TreeViewDMXManager.Unselect();
        }
        private void GrpAddrChangedEvent()
        {
            // Shared by tree data changes and by every group address dialog that returns OK: mark
            // the project dirty, then update the KNX addresses shown everywhere.
            m_DMX2Projekt.IsDirty = true;
            UpdateAlleKNXAddrs();
        }
        private void m_TreeViewGroupAddrsManager_DataChangedEvent(object sender, EventArgs e)
        {
            GrpAddrChangedEvent();
        }
        private void m_TreeViewGroupAddrsManager_SelectRootEvent(object sender, KNXBasics.SelectRootArgs e)
        {
            // Selecting the root shows the project itself in the grid.
            m_DataGridViewManager.Show(m_DMX2Projekt);
        }
        private void m_TreeViewGroupAddrsManager_SelectMainGroupEvent(object sender, KNXBasics.SelectMainGroupArgs e)
        {
            // The event arguments are ignored; the node comes from the manager's tnSelected, and
            // its Tag is checked so a missing node or a node of another kind leaves the grid
            // unchanged.
            TreeNode tn = m_TreeViewGroupAddrsManager.tnSelected;
            if (tn == null)
                return;
            KNXBasics.MainGroup mainGroup = tn.Tag as KNXBasics.MainGroup;
            if (mainGroup == null)
                return;
            m_DataGridViewManager.Show(m_DMX2Projekt, mainGroup);
        }
        private void m_TreeViewGroupAddrsManager_SelectMiddleGroupEvent(object sender, KNXBasics.SelectMiddleGroupArgs e)
        {
            TreeNode tn = m_TreeViewGroupAddrsManager.tnSelected;
            if (tn == null)
                return;
            KNXBasics.MiddleGroup middleGroup = tn.Tag as KNXBasics.MiddleGroup;
            if (middleGroup == null)
                return;
            m_DataGridViewManager.Show(m_DMX2Projekt, middleGroup);
        }
        private void m_TreeViewGroupAddrsManager_SelectSubGroupEvent(object sender, KNXBasics.SelectSubGroupArgs e)
        {
            TreeNode tn = m_TreeViewGroupAddrsManager.tnSelected;
            if (tn == null)
                return;
            KNXBasics.SubGroup subGroup = tn.Tag as KNXBasics.SubGroup;
            if (subGroup == null)
                return;
            m_DataGridViewManager.Show(m_DMX2Projekt, subGroup);
        }
        private void m_TreeViewGroupAddrsManager_EditSubGroupEvent(object sender, KNXBasics.EditSubGroupArgs e)
        {
            // A sub group edit from the group address tree uses the same path as one from the DMX
            // tree, including rewriting channel references.
            EditSubGroup(e.Group);
        }
        /* ================================================================================================ */
        /* setup                                                                                            */
        /* ================================================================================================ */
        private void Translate()
        {
            // The caption is looked up under the form's name and the key "Caption".
            Text = m_Sprache.TranslateText(Name, "Caption");
            // Reflection collects every non-public instance and static field of the form, and each
            // field's value is handed to the language object, so the form's privately held
            // controls are passed without listing them by name.
            FieldInfo[] fis = GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
            foreach (FieldInfo fi in fis)
            {
                m_Sprache.TranslateObject(this, fi.GetValue(this));
            }
            // The caption was just replaced without the project name, so the title is rebuilt.
            ShowTitle();
            m_DMXBasisGruppen.Translate(m_Sprache);
            m_DMXBasisKanal.Translate(m_Sprache);
            // The text tables are reloaded before the tree title, the tree texts, the grid and the
            // recent projects label read from them.
            m_DMX2Texte.Load();
            m_DMXManagerTexte.Load();
            m_KNXObjectTexte.Load();
            m_TreeViewGroupAddrsManager.Title = m_DMX2Texte.TreeViewKNXRoot;
            m_TreeViewDMXManager.TexteChanged();
            m_DataGridViewManager.UpdateAnzeige();
            m_LastProjects.TextProjekt = m_DMX2Texte.Project;
        }
        /* ================================================================================================ */
        /* Event Statusanzeige                                                                              */
        /* ================================================================================================ */
        private void m_KNXResourcenManager_KNXRessourceObjectChangedEvent(object sender, KNXRessourceObjectChanged e)
        {
            // The status text shows used and free objects; for example maxKNXObject 255 and
            // cntKNXObject 40 give "<label>: 40/215". It is only cached here and reaches the
            // status bar on the next timer tick.
            int nFree = e.maxKNXObject - e.cntKNXObject;
            m_statusKNXObjects = m_DMX2Texte.StatusKNXObjects + ": " + e.cntKNXObject.ToString() + "/" + nFree.ToString();
        }
        private void m_KNXResourcenManager_KNXRessourceVerbindungChangedEvent(object sender, KNXRessourceVerbindungChanged e)
        {
            // Same scheme for connections: a maximum of 10 with 3 used yields "<label>: 3/7".
            int nFree = e.maxKNXVerbindungen - e.cntKNXVerbindungen;
            m_statusKNXVerbindungen = m_DMX2Texte.StatusKNXVerbindungen + ": " + e.cntKNXVerbindungen.ToString() + "/" + nFree.ToString();
        }
        /* ================================================================================================ */
        /* Statusanzeige, Timer                                                                             */
        /* ================================================================================================ */
        private void timerStatus_Tick(object sender, EventArgs e)
        {
            // The status is polled on each tick instead of being pushed by events. Save needs an
            // existing file, so it stays disabled while the project is new, for example right
            // after NewProject.
            menuProjectSave.Enabled = !m_DMX2Projekt.IsNew;
            tstripProjectSave.Enabled = !m_DMX2Projekt.IsNew;
            // A dirty project is marked with "*"; otherwise the field is emptied.
            statusDirty.Text = m_DMX2Projekt.IsDirty ? "*" : "";
            statusType.Text = m_DMX2Projekt.Daten.DeviceParameter.IsMaster ? m_DMX2Texte.Master : m_DMX2Texte.Slave;
            // With two-level addressing only main and sub group counts are shown, such as
            // "<label>: 3/12"; three-level adds the middle group count, such as "<label>: 3/5/12".
            if (m_DMX2Projekt.Daten.GrpAddr.Is2Stufig)
            {
                statusKNXGrpAddr.Text = m_DMX2Texte.KnxGrp2Stufig
                    + ": "
                    + m_DMX2Projekt.Daten.GrpAddr.liMainGroup.Count.ToString()
                    + "/"
                    + m_DMX2Projekt.Daten.GrpAddr.liSubGroup.Count.ToString();
            }
            else
            {
                statusKNXGrpAddr.Text = m_DMX2Texte.KnxGrp3Stufig
                    + ": "
                    + m_DMX2Projekt.Daten.GrpAddr.liMainGroup.Count.ToString()
                    + "/"
                    + m_DMX2Projekt.Daten.GrpAddr.liMiddleGroup.Count.ToString()
                    + "/"
                    + m_DMX2Projekt.Daten.GrpAddr.liSubGroup.Count.ToString();
            }
            // The connection field shows address and port for an IP interface, or port name and
            // baud rate followed by " Bd" for a serial one.
            if (m_DMX2Projekt.Daten.IsInterfaceIP)
            {
                statusVerbindung.Text = String.Format("{0}:{1}",
                        m_DMX2Projekt.Daten.IPSetup.IPAddr,
                        m_DMX2Projekt.Daten.IPSetup.IPPort);
            }
            else
            {
                statusVerbindung.Text = String.Format("{0}: {1} Bd",
                        m_DMX2Projekt.Daten.ComSetup.PortName,
                        m_DMX2Projekt.Daten.ComSetup.Baudrate);
            }
            // These two strings come from the resource manager handlers above and stay as they
            // were until those events fire again.
            statusKNXObjects.Text = m_statusKNXObjects;
            statusKNXVerbindungen.Text = m_statusKNXVerbindungen;
        }
        /* ================================================================================================ */
        /* KNX Gruppenadressen                                                                              */
        /* ================================================================================================ */
        private void EditSelectedMainGroup()
        {
            // Acts on the node selected in the group address tree; a missing node or one that is
            // not a main group leaves everything unchanged.
            TreeNode tn = m_TreeViewGroupAddrsManager.tnSelected;
            if (tn == null)
                return;
            KNXBasics.MainGroup alt = tn.Tag as KNXBasics.MainGroup;
            if (alt == null)
                return;
            EditMainGroup(alt);
        }
        /* -------------------------------------------------------------------------------------------------- */
        /* EditGroupaddress                                                                                   */
        /* -------------------------------------------------------------------------------------------------- */
        private void EditMainGroup(KNXBasics.MainGroup alt)
        {
            if (alt == null)
                return;
            // The flag is always true here and is handed to the dialog unchanged.
            bool hilfsmittelGaKeineInterneAdresse = true;
            // The dialog edits a copy made from alt, so Cancel leaves the project untouched; on OK
            // the project swaps alt for the edited copy.
            KNXBasics.MainGroup neu = new KNXBasics.MainGroup(alt);
            KNX.FormEditGroupaddress fEdit = new FormEditGroupaddress(
                    m_Profile,
                    m_Sprache,
                    m_DMX2Texte,
                    m_DMX2Projekt,
                    neu,
                    hilfsmittelGaKeineInterneAdresse);
            DialogResult dr = fEdit.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // Only after the swap does GrpAddrChangedEvent mark the project dirty and refresh
                // the addresses.
                m_DMX2Projekt.Daten.GrpAddr.Change(alt, neu);
                GrpAddrChangedEvent();
            }
        }
        /* -------------------------------------------------------------------------------------------------- */
        /* EditGroupaddress                                                                                   */
        /* -------------------------------------------------------------------------------------------------- */
        private void EditSelectedMiddleGroup()
        {
            // Same as EditSelectedMainGroup, for a middle group node.
            TreeNode tn = m_TreeViewGroupAddrsManager.tnSelected;
            if (tn == null)
                return;
            KNXBasics.MiddleGroup alt = tn.Tag as KNXBasics.MiddleGroup;
            if (alt == null)
                return;
            EditMiddleGroup(alt);
        }
        /* -------------------------------------------------------------------------------------------------- */
        /* EditGroupaddress                                                                                   */
        /* -------------------------------------------------------------------------------------------------- */
        private void EditMiddleGroup(KNXBasics.MiddleGroup alt)
        {
            if (alt == null)
                return;
            bool hilfsmittelGaKeineInterneAdresse = true;
            // A copy is edited as for main groups; on OK the project swaps alt for the copy and
            // the change is propagated.
            KNXBasics.MiddleGroup neu = new KNXBasics.MiddleGroup(alt);
            KNX.FormEditGroupaddress fEdit = new FormEditGroupaddress(
                    m_Profile,
                    m_Sprache,
                    m_DMX2Texte,
                    m_DMX2Projekt,
                    neu,
                    hilfsmittelGaKeineInterneAdresse);
            DialogResult dr = fEdit.ShowDialog();
            if (dr == DialogResult.OK)
            {
                m_DMX2Projekt.Daten.GrpAddr.Change(alt, neu);
                GrpAddrChangedEvent();
            }
        }
        /* -------------------------------------------------------------------------------------------------- */
        /* EditGroupaddress                                                                                   */
        /* -------------------------------------------------------------------------------------------------- */
        private void EditSubGroup(KNXBasics.SubGroup _subGroup)
        {
            // A null sub group returns before any dialog is shown.
            KNXBasics.SubGroup alt = _subGroup;
            if (alt == null)
                return;
            bool hilfsmittelGaKeineInterneAdresse = true;
            KNXBasics.SubGroup neu = new KNXBasics.SubGroup(alt);
            KNX.FormEditGroupaddress fEdit = new FormEditGroupaddress(
                    m_Profile,
                    m_Sprache,
                    m_DMX2Texte,
                    m_DMX2Projekt,
                    neu,
                    hilfsmittelGaKeineInterneAdresse);
            // The dialog is told which object type the DMX channels currently referring to the old
            // value use, or undefined if none do.
            fEdit.DMXrefKNXType = GetDMXrefKNXType(alt.Value);
            DialogResult dr = fEdit.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // On OK the order is: resource manager, then channel references, then the group
                // address list, then refresh. The references are compared with alt.Value, so they
                // must be rewritten before the list swap. For example, with an old value of 2049
                // and a new one of 2050, every channel reference holding 2049 afterwards holds
                // 2050.
                m_KNXResourcenManager.Change(alt, neu);
                foreach (DMXGruppe dmxGruppe in m_DMX2Projekt.Daten.DMXGruppen)
                {
                    foreach (DMXKanal dmxKanal in dmxGruppe.liKanal)
                    {
                        foreach (KNXGrpAddrRef knxAddrRef in dmxKanal.knxAddrs)
                        {
                            if (knxAddrRef.Value == alt.Value)
                                knxAddrRef.Value = neu.Value;
                        }
                    }
                }
                m_DMX2Projekt.Daten.GrpAddr.Change(alt, neu);
                GrpAddrChangedEvent();
            }
        }
        /* ================================================================================================ */
        /* Toolbar, Menu                                                                                    */
        /* ================================================================================================ */
        private void NewProject(bool _IsMaster, bool _IsInterfaceIP)
        {
            // The project is cleared first, so Set2stufig reflects the cleared data.
            m_DMX2Projekt.Clear();
            Set2stufig();
            // A fresh project counts as unchanged and new, so the timer keeps Save disabled until
            // it is saved under a file name.
            m_DMX2Projekt.IsDirty = false;
            m_DMX2Projekt.IsNew = true;
            // The caller's choices for master mode and interface are written before the views are
            // re-bound, so the menus and the tree start out in the chosen mode.
            m_DMX2Projekt.Daten.DeviceParameter.IsMaster = _IsMaster;
            m_DMX2Projekt.Daten.IsInterfaceIP = _IsInterfaceIP;
            SetupNachProjektaustausch();
        }
        private void SaveProject(string sFile)
        {
            // On failure the project's own error text is appended to the message; on success the
            // path enters the recent projects list, which is written out at once.
            if (!m_DMX2Projekt.SaveToFile(sFile))
            {
                string s = m_DMX2Texte.ErrorSaveProject + "\r\n" + m_DMX2Projekt.ErrorText;
                string stitle = m_DMX2Texte.Error;
                MessageBox.Show(s, stitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                m_LastProjects.AddProject(sFile);
                m_LastProjects.Save();
            }
            // The title is rebuilt in both cases so it matches the project's current name.
            ShowTitle();
        }
        private void SaveProject()
        {
            // Saves to the file the project already holds; the recent list receives the project's
            // stored path instead of a passed one.
            if (!m_DMX2Projekt.SaveToFile())
            {
                string s = m_DMX2Texte.ErrorSaveProject + "\r\n" + m_DMX2Projekt.ErrorText;
                string stitle = m_DMX2Texte.Error;
                MessageBox.Show(s, stitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                m_LastProjects.AddProject(m_DMX2Projekt.Daten.Projekt);
                m_LastProjects.Save();
            }
            ShowTitle();
        }
        private void LoadProject(string sFile)
        {
            // A new project object replaces the current one before the file is read, so the
            // previous data is gone whether or not loading succeeds.
            m_DMX2Projekt = new DMX2Projekt(sFile);
            if (m_DMX2Projekt.LoadFromFile(sFile))
            {
                // Only a successful load adds the path to the recent projects list.
                m_LastProjects.AddProject(m_DMX2Projekt.Daten.Projekt);
                m_LastProjects.Save();
            }
            else
            {
                string s = m_DMX2Texte.ErrorLoadProject;
                string stitle = m_DMX2Texte.Error;
                MessageBox.Show(s, stitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The views are re-bound in both outcomes, so after a failed load they show the new
            // project object as it stands.
            SetupNachProjektaustausch();
        }
        private void SetupNachProjektaustausch()
        {
            // The managers hold the project's collections, so after m_DMX2Projekt is replaced each
            // one must be handed the new instances; otherwise they would keep showing and editing
            // the old ones.
            ShowTitle();
            EnabledMenu(m_DMX2Projekt.Daten.IsInterfaceIP);
            // The resource manager is initialised from the DMX groups before the addresses are
            // updated and the tree is redrawn.
            m_KNXResourcenManager.Init(m_DMX2Projekt.Daten.DMXGruppen);
            m_TreeViewGroupAddrsManager.GroupAddrs = m_DMX2Projekt.Daten.GrpAddr;
            m_TreeViewDMXManager.IsMaster = m_DMX2Projekt.Daten.DeviceParameter.IsMaster;
            m_TreeViewDMXManager.DMXGruppen = m_DMX2Projekt.Daten.DMXGruppen;
            m_TreeViewDMXManager.GroupAddrs = m_DMX2Projekt.Daten.GrpAddr;
            m_TreeViewDMXManager.DeviceParameter = m_DMX2Projekt.Daten.DeviceParameter;
            UpdateAlleKNXAddrs();
            // The DMX tree is rebuilt and then collapsed down to channel level.
            m_TreeViewDMXManager.Aktualisieren();
            m_TreeViewDMXManager.CollapseBisKanaele();
        }
        private void EnabledMenu( bool _IsInterfaceIP )
        {
            // Each RS232 item is enabled only for a serial interface and each IP item only for an
            // IP interface; device e-mail is IP only. Firmware download has menu items but no
            // toolbar buttons here.
            tstripIPorRS232.Checked = _IsInterfaceIP;
            menuSetupRS232.Enabled = !_IsInterfaceIP;
            menuSetupIP.Enabled = _IsInterfaceIP;
            tstripSetupRS232.Enabled = !_IsInterfaceIP;
            tstripSetupIP.Enabled = _IsInterfaceIP;
            menuSetupDeviceEMail.Enabled = _IsInterfaceIP;
            tstripSetupDeviceEMail.Enabled = _IsInterfaceIP;
            menuGatewayInfoRS232.Enabled = !_IsInterfaceIP;
            menuGatewayInfoIP.Enabled = _IsInterfaceIP;
            tstripGatewayInfoRS232.Enabled = !_IsInterfaceIP;
            tstripGatewayInfoIP.Enabled = _IsInterfaceIP;
            menuDownloadRS232.Enabled = !_IsInterfaceIP;
            menuDownloadIP.Enabled = _IsInterfaceIP;
            tstripDownloadRS232.Enabled = !_IsInterfaceIP;
            tstripDownloadIP.Enabled = _IsInterfaceIP;
            menuDownloadFirmwareRS232.Enabled = !_IsInterfaceIP;
            menuDownloadFirmwareIP.Enabled = _IsInterfaceIP;
            menuRekonstruktionRS232.Enabled = !_IsInterfaceIP;
            menuRekonstruktionIP.Enabled = _IsInterfaceIP;
            tstripRekonstruktionRS232.Enabled = !_IsInterfaceIP;
            tstripRekonstruktionIP.Enabled = _IsInterfaceIP;
        }
        private KNXBasics.KNXObjectType GetDMXrefKNXType(ushort _gaValue)
        {
            // Every channel of every group is scanned, and a matching reference overwrites ot, so
            // when several channels use the value the last channel in group and channel order
            // decides. Example: channels A (type X) and then B (type Y) both referring to 2049
            // return Y; with no reference the result stays undefined.
            KNXBasics.KNXObjectType ot = KNXBasics.KNXObjectType.undefined;
            foreach (DMXGruppe dmxGruppe in m_DMX2Projekt.Daten.DMXGruppen)
            {
                foreach (DMXKanal dmxKanal in dmxGruppe.liKanal)
                {
                    foreach (KNXGrpAddrRef knxRef in dmxKanal.knxAddrs)
                    {
                        if (knxRef.Value == _gaValue)
                            ot = dmxKanal.knxObject.Type;
                    }
                }
            }
            return ot;
        }
        private void ShowTitle()
        {
            // The title is the translated caption plus " - " and the project file name without
            // directory or extension, for example "<caption> - Halle" for "...\Halle.prj"; an
            // empty project string leaves the bare caption.
            string s = m_Sprache.TranslateText(Name, "Caption");
            if (m_DMX2Projekt.ToString() != string.Empty)
            {
                s += " - ";
                s += System.IO.Path.GetFileNameWithoutExtension(m_DMX2Projekt.ToString());
            }
            Text = s;
        }
        /* ================================================================================================ */
        /* Diverse Einstellungen                                                                            */
        /* ================================================================================================ */
        private void clickSetupLogLevel(object sender, EventArgs e)
        {
            // The five log level menu items share this handler and are told apart by their control
            // Name; a sender that is not a menu item is ignored, and an unknown name falls back to
            // Off.
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu == null)
                return;
            switch (menu.Name)
            {
                case "menuSetupLogLevelOff":
                    SetLogLevel(DMXGateway2.ALBEZO.Log.Log.enumLevel.Off);
                    break;
                case "menuSetupLogLevelError":
                    SetLogLevel(DMXGateway2.ALBEZO.Log.Log.enumLevel.Error);
                    break;
                case "menuSetupLogLevelWarning":
                    SetLogLevel(DMXGateway2.ALBEZO.Log.Log.enumLevel.Warning);
                    break;
                case "menuSetupLogLevelInfo":
                    SetLogLevel(DMXGateway2.ALBEZO.Log.Log.enumLevel.Info);
                    break;
                case "menuSetupLogLevelDebug":
                    SetLogLevel(DMXGateway2.ALBEZO.Log.Log.enumLevel.Debug);
                    break;
                default:
                    SetLogLevel(DMXGateway2.ALBEZO.Log.Log.enumLevel.Off);
                    break;
            }
        }
        private void SetLogLevel(DMXGateway2.ALBEZO.Log.Log.enumLevel _level)
        {
            // The level is applied to the log, stored as an integer under Log/Level, and exactly
            // one of the five menu items is checked.
            m_AppLog.Level = _level;
            m_Profile.setInt("Log", "Level", (int)_level);
            menuSetupLogLevelOff.Checked = (_level == DMXGateway2.ALBEZO.Log.Log.enumLevel.Off);
            menuSetupLogLevelError.Checked = (_level == DMXGateway2.ALBEZO.Log.Log.enumLevel.Error);
            menuSetupLogLevelWarning.Checked = (_level == DMXGateway2.ALBEZO.Log.Log.enumLevel.Warning);
            menuSetupLogLevelInfo.Checked = (_level == DMXGateway2.ALBEZO.Log.Log.enumLevel.Info);
            menuSetupLogLevelDebug.Checked = (_level == DMXGateway2.ALBEZO.Log.Log.enumLevel.Debug);
        }

        private void menuDebugAnzeigeGAs_Click(object sender, EventArgs e)
        {
            // Debug menu: writes the main, middle and sub group lists of the project to the debug
            // output.
            m_DMX2Projekt.Daten.GrpAddr.DebugAusgabeHauptgruppen();
            m_DMX2Projekt.Daten.GrpAddr.DebugAusgabeMittelgruppen();
            m_DMX2Projekt.Daten.GrpAddr.DebugAusgabeUntergruppen();
        }

        private void menuDebugCreateDMXBasisGruppen_Click(object sender, EventArgs e)
        {
            // Debug helpers built with fixed name arguments and run at once; they use no project
            // data.
            DMXGateway2.Debug.CreateDMXBasisGruppen cr = new DMXGateway2.Debug.CreateDMXBasisGruppen("dmxgw2base");
            cr.Execute();
        }

        private void menuDebugCreateDMXBasisKanaele_Click(object sender, EventArgs e)
        {
            DMXGateway2.Debug.CreateDMXBasisKanaele cr = new DMXGateway2.Debug.CreateDMXBasisKanaele("dmxgw2channel");
            cr.Execute();
        }

        private void menuDebugCompilerStart_Click(object sender, EventArgs e)
        {
            // Runs on the current device parameters, DMX groups and the resource manager, with log
            // output going to m_AppLog.
            DMXGateway2.Compiler.DMXCompiler cp = new DMXGateway2.Compiler.DMXCompiler(
                m_AppLog,
                m_DMX2Projekt.Daten.DeviceParameter, 
                m_DMX2Projekt.Daten.DMXGruppen, 
                m_KNXResourcenManager);
            cp.Execute();
        }

        private void menuDebugUnselectDMX_Click(object sender, EventArgs e)
        {
            // Debug actions that clear the selection of one tree without going through the other
            // tree's handler.
            m_TreeViewDMXManager.Unselect();
        }

        private void menuDebugUnselectKNX_Click(object sender, EventArgs e)
        {
            m_TreeViewGroupAddrsManager.Unselect();
        }

        /* ================================================================================================ */
        /* Menü File                                                                                        */
        /* ================================================================================================ */
        private void menuFile_Click( object sender, EventArgs e )
        {
            // The recent projects entries are rebuilt each time the File menu is clicked, so they
            // reflect the list saved by the last load or save.
            m_LastProjects.BuildNewMenuItems();
        }
        /* ------------------------------------------------------------------------------------------------ */
        /* Beenden                                                                                          */
        /* ------------------------------------------------------------------------------------------------ */
        private void clickBeenden( object sender, EventArgs e )
        {
            // Closing the form goes through the normal form closing path.
            Close( );
        }
        /* ================================================================================================ */
        /* Menü Einstellungen                                                                               */
        /* ================================================================================================ */
        private void clickSprache( object sender, EventArgs e )
        {
            // The dialog receives the current language object; only on OK is the form
            // retranslated, the language file name stored under Language/Selected, and the change
            // logged.
            DMXGateway2.ALBEZO.Sprache.FormSpracheAuswahl fSprache = new DMXGateway2.ALBEZO.Sprache.FormSpracheAuswahl( this.Icon, m_Sprache );
            if ( fSprache.ShowDialog() == DialogResult.OK)
            {
                Translate( );
                m_Profile.setString( "Language", "Selected", m_Sprache.DateiName );
                m_AppLog.putInfo( DMXGateway2.ALBEZO.Log.Log.enumLevel.Info, m_Sprache.DateiName );
            }
        }
        /* ================================================================================================ */
        /* Menü About                                                                                       */
        /* ================================================================================================ */
        private void clickAbout( object sender, EventArgs e )
        {
            // The about dialog gets the language object for its own texts.
            FormAbout fAbout = new FormAbout( m_Sprache );
            fAbout.ShowDialog( );
        }
        /* ================================================================================================ */
        /* öffnen der Doku                                                                                  */
        /* ================================================================================================ */
        private void clickDoc( object sender, EventArgs e )
        {
            try
            {
                // The PDF is expected in the executable's directory under a name taken from the
                // language texts, so the language can decide which document opens.
                string myLocation = Application.ExecutablePath;
                String s = System.IO.Path.GetDirectoryName( myLocation ) + System.IO.Path.DirectorySeparatorChar + m_DMX2Texte.PdfDocument;
                processDoc.StartInfo.FileName = s;
                processDoc.Start( );
            }
            catch ( Exception ex )
            {
                // Any failure to start the document, such as a missing file, is shown as an error
                // box instead of ending the program.
                MessageBox.Show( ex.Message, m_DMX2Texte.Error, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        /* ================================================================================================ */
        /* öffnen der ETS3 Gruppenadressen-Import-Anleitung                                                 */
        /* ================================================================================================ */
        private void menuDocEts3GaImport_Click(object sender, EventArgs e)
        {
            try
            {
                string myLocation = Application.ExecutablePath;
                // Same lookup as the main documentation, with the file name of the import guide.
                String s = System.IO.Path.GetDirectoryName(myLocation) + System.IO.Path.DirectorySeparatorChar + m_DMX2Texte.PdfEts3ImportHilfe;
                processHelp.StartInfo.FileName = s;
                processHelp.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_DMX2Texte.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /* ================================================================================================ */
        /* öffnen der logDatei                                                                                  */
        /* ================================================================================================ */
        private void menuShowLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The log is flushed first so the opened file holds the latest entries.
                m_AppLog.Flush();
                // The file path comes from the log object itself, so no path is built here.
                string sFileName = m_AppLog.getPath();
                processLog.StartInfo.FileName = sFileName;
                processLog.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, m_DMX2Texte.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /* ================================================================================================ */
        /* Menü Projekt                                                                                     */
        /* ================================================================================================ */
        private void clickProjectOpen( object sender, EventArgs e )
        {
            // Opening is abandoned if the user cancels the check for unsaved changes.
            if ( !CheckForDirtyAndGgfSaveProject( ) )
                return;
            // The dialog starts in the folder of the last opened project with its file name
            // preset; with no stored path the dialog keeps its current settings.
            string s = m_Profile.getString( "Project", "Last", "" );
            if ( s != string.Empty )
            {
                openFileDialogProject.InitialDirectory = System.IO.Path.GetDirectoryName( s );
                openFileDialogProject.FileName = System.IO.Path.GetFileName( s );
            }
            // Title, filter and default extension come from the language texts and are set anew on
            // every open.
            openFileDialogProject.Title = m_DMX2Texte.openFileDialogProjectTitle;
            openFileDialogProject.Filter = m_DMX2Texte.FileDialogProjectFilter;
            openFileDialogProject.DefaultExt = m_DMX2Texte.DefaultExt;
            DialogResult rc = openFileDialogProject.ShowDialog( );
            if ( rc == DialogResult.OK)
            {
                s = openFileDialogProject.FileName;
                // The chosen path is remembered under Project/Last before loading, then Set2stufig
                // runs against the freshly loaded project.
                m_Profile.setString( "Project", "Last", s );
                LoadProject( s );
                Set2stufig();
            }
        }
    }
}
