/*
 * Handles the main form's menu and context-menu actions for a DMX/KNX gateway project: saving,
 * creating and importing projects, importing and exporting ETS3 group addresses, setting up the
 * RS232 and IP interfaces and device parameters, editing the KNX group-address tree, and editing
 * the DMX/KNX tree. Most handlers follow one pattern. They open a modal dialog on the project data
 * in m_DMX2Projekt.Daten, or on a copy of it, and on OK they write the result back, mark the
 * project dirty and tell the tree or grid managers to refresh. m_Profile remembers the last values
 * the user entered, keyed by section strings taken from parent group values. Dragging a sub group
 * from the group-address tree onto a KNX object in the DMX tree links the two, after checks on
 * type, duplicates and master/slave mode.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DMXGateway2.RS232;
using DMXGateway2.IP;
using DMXGateway2.KNX;
using DMXGateway2.DMX;
using DMXGateway2.DMXGate;
using DMXGateway2.ALBEZO.Log;
using DMXGateway2.ALBEZO.Sprache;
using KNXBasics;
using ProfileInfo;

#endregion

namespace DMXGateway2 {
  public partial class FormMain :Form {

    #region FormMain

    /// <summary>
    /// Calls the parameterless SaveProject overload; Save As below passes an explicit path instead.
    /// </summary>
    private void clickProjectSave (object sender, EventArgs e) {
      SaveProject();
    }
    private void clickProjectSaveAs (object sender, EventArgs e) {
      // Starts from the current project path; when it is empty the dialog keeps whatever directory
      // and file name it last had.
      string path2File = m_DMX2Projekt.Daten.Projekt;
      if (!string.IsNullOrEmpty(path2File)) {
        // Dialog soll im gleichen Pfad aufgehen
        this.saveFileDialogProject.InitialDirectory = Path.GetDirectoryName(path2File);
        this.saveFileDialogProject.FileName = Path.GetFileName(path2File);
      }
      this.saveFileDialogProject.Title = m_DMX2Texte.saveFileDialogProjectTitle;
      this.saveFileDialogProject.Filter = m_DMX2Texte.FileDialogProjectFilter;
      this.saveFileDialogProject.DefaultExt = m_DMX2Texte.DefaultExt;
      // Nothing changes unless the user confirms with OK.
      DialogResult _DialogResult = this.saveFileDialogProject.ShowDialog();
      if (_DialogResult == DialogResult.OK) {
        path2File = saveFileDialogProject.FileName;
        // The chosen path is stored in the profile as the last project before SaveProject runs, so
        // the profile entry is written even if saving then fails.
        m_Profile.setString("Project", "Last", path2File);
        SaveProject(path2File);
      }//if
    }

    private void clickProjectNew (object sender, EventArgs e) {
      AskForNewProject();
    }



    /// <summary>
    /// The dirty check returns false when the user cancels, and nothing else happens then. If the
    /// master/slave dialog is cancelled afterwards, the old project stays loaded, though the dirty
    /// check may already have saved it.
    /// </summary>
    private void AskForNewProject () {
      if (!CheckForDirtyAndGgfSaveProject()) {
        return;//User hat 'Abbrechen' gewählt
      }//if
      // alte Einstelungen retten
      RS232Setup rs232Comm = m_DMX2Projekt.Daten.ComSetup.Clone();
      TCPSetup tcpsetup = m_DMX2Projekt.Daten.IPSetup.Clone();
      //
      FormMasterSlave form = new FormMasterSlave(m_Sprache);
      // The dialog is prefilled with the current project's master and interface flags.
      form.IsMaster = m_DMX2Projekt.Daten.DeviceParameter.IsMaster;
      form.IsInterfaceIP = m_DMX2Projekt.Daten.IsInterfaceIP;
      if (form.ShowDialog() == DialogResult.OK) {
        // The KNX status texts are reset before the new project is built.
        m_statusKNXObjects = string.Empty;
        m_statusKNXVerbindungen = string.Empty;
        NewProject(form.IsMaster, form.IsInterfaceIP);
        // alte Einstelungen wieder holen
        m_DMX2Projekt.Daten.ComSetup = rs232Comm.Clone();
        m_DMX2Projekt.Daten.IPSetup = tcpsetup.Clone();
        // Refreshes the resource display after the restored settings are in place.
        m_KNXResourcenManager.UpdateAnzeige();
      }//if
    }



    private void menuImportDMXGateProject_Click (object sender, EventArgs e) {
      if (!CheckForDirtyAndGgfSaveProject()) {
        return;//User hat 'Abbrechen' gewählt
      }//if
      // Takes the same dirty-check and cancel path as a new project before the import dialog
      // opens.
      FormDMXGateImport _FormDMXProjectInport =
          new FormDMXGateImport(
              m_Profile,
              m_Sprache,
              this.m_DMX2Texte,
              this.m_DMX2Projekt);
      // Subscribed before ShowDialog so that an Importiert event raised while the modal dialog
      // runs reaches form_Importiert.
      _FormDMXProjectInport.Importiert += new EventHandler<DMXGateImport> (form_Importiert);
      _FormDMXProjectInport.ShowDialog();
    }//method

    // nachdem die Projektdaten reingelesen wurden der Anzeigebaum aktualisiert
    private void form_Importiert (object sender, DMXGateImport e) {
      // Rebuilds the form state from the newly imported project data.
      SetupNachProjektaustausch();
    }

    #endregion FormMain



    #region KNX-Stuff

    /// <summary>
    /// The profile and project fields are passed by ref, so the import dialog is able to assign new
    /// instances to them; no refresh follows the dialog here.
    /// </summary>
    private void clickImportETS3GrpAddr (object sender, EventArgs e) {
      // Form Import
      FormEts3GrpAddrImport _FormETS3GroupAddrImport =
          new FormEts3GrpAddrImport(
            ref this.m_Profile,
            this.m_Sprache,
            this.m_DMX2Texte,
            ref this.m_DMX2Projekt);
      _FormETS3GroupAddrImport.ShowDialog();

    }//clickImportETS3GrpAddr


    /// <summary>
    /// Only the profile goes by ref here; the project is passed as an ordinary reference for
    /// export.
    /// </summary>
    private void menuExportETS3GrpAddr_Click (object sender, EventArgs e) {
      FormEts3GrpAddrExport _FormETS3GroupAddrExport =
          new FormEts3GrpAddrExport(
              ref this.m_Profile,
              this.m_Sprache,
              this.m_DMX2Texte,
              this.m_DMX2Projekt);
      _FormETS3GroupAddrExport.ShowDialog();
    }//menuExportETS3GrpAddr_Click




    // GA's
    private void clickGa2Stufig (object sender, EventArgs e) {
      // Flips the menu check and copies the new state into the project, logging which addressing
      // mode is now active.
      menuGa2Stufig.Checked = !menuGa2Stufig.Checked;
      m_DMX2Projekt.Daten.GrpAddr.Is2Stufig = menuGa2Stufig.Checked;
      m_AppLog.putInfo(Log.enumLevel.Info,
                       (m_DMX2Projekt.Daten.GrpAddr.Is2Stufig)
                           ? "2-stufig"
                           : "3-stufig");
      // After the mode switch the project is marked dirty, the grid is cleared and every view
      // reformats its addresses through UpdateAlleKNXAddrs.
      Set2stufig();
      m_DMX2Projekt.IsDirty = true;
      m_DataGridViewManager.Clear();
      UpdateAlleKNXAddrs();

    }//method



    private void clickIPorRS232 (object sender, EventArgs e) {
      // Toggles between IP and RS232 and enables the menu entries that match the new interface.
      this.m_DMX2Projekt.Daten.IsInterfaceIP = !this.m_DMX2Projekt.Daten.IsInterfaceIP;
      this.EnabledMenu(this.m_DMX2Projekt.Daten.IsInterfaceIP);
    }



    /// <summary>
    /// Each manager gets the current two- or three-level flag before its UpdateKNXAddrs call, so it
    /// formats addresses in the active mode.
    /// </summary>
    private void UpdateAlleKNXAddrs () {
      m_TreeViewDMXManager.Is2Stufig = m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;
      m_TreeViewDMXManager.UpdateKNXAddrs();
      m_DataGridViewManager.Is2Stufig = m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;
      m_DataGridViewManager.UpdateKNXAddrs();
      m_TreeViewGroupAddrsManager.Is2Stufig = m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;
      m_TreeViewGroupAddrsManager.UpdateKNXAddrs();
    }


    #endregion KNX-Stuff





    #region COM-Port

    private void clickSetupRS232 (object sender, EventArgs e) {
      SetupInterfaceRS232();
    }//clickSetupRS232


    /// <summary>
    /// The dialog edits a copy of the COM setup. Only OK copies it back, so Cancel leaves the
    /// project untouched.
    /// </summary>
    private void SetupInterfaceRS232 () {
      var setup = new RS232Setup();
      this.m_DMX2Projekt.Daten.ComSetup.CopyTo(setup);
      var dlg = new FormRS232Setup(this.m_Sprache,
                               setup);
      // Überschreiben READONLY - Setting aus App-Profile holen
      dlg.EditBaudrateEnabled = this.m_Profile.getBool("FormRS232Setup", "EditBaudrateEnabled", false);
      DialogResult _DialogResult = dlg.ShowDialog();
      if (_DialogResult == DialogResult.OK) {
        setup.CopyTo(this.m_DMX2Projekt.Daten.ComSetup);
        this.m_DMX2Projekt.IsDirty = true;
        // Logs the accepted COM settings.
        this.m_AppLog.putInfo(Log.enumLevel.Info, this.m_DMX2Projekt.Daten.ComSetup.ToString());
        this.m_Profile.setBool("FormRS232Setup", "EditBaudrateEnabled", dlg.EditBaudrateEnabled);
      }//if
    }//SetupInterfaceRS232


    private void clickSetupIP (object sender, EventArgs e) {
      SetupInterfaceIP();
    }//clickSetupIP


    /// <summary>
    /// Uses the same copy-then-commit pattern as the RS232 setup: the dialog works on a copy, and
    /// only OK writes it into the project and marks it dirty.
    /// </summary>
    private void SetupInterfaceIP () {
      var setup = new TCPSetup();
      this.m_DMX2Projekt.Daten.IPSetup.CopyTo(setup);
      var _FormSetupIP =
          new FormIPSetup(this.m_Sprache, setup);
      DialogResult _DialogResult = _FormSetupIP.ShowDialog();
      if (_DialogResult == DialogResult.OK) {
        setup.CopyTo(this.m_DMX2Projekt.Daten.IPSetup);
        this.m_DMX2Projekt.IsDirty = true;
      }//if
    }//SetupInterfaceIP


    /// <summary>
    /// The information dialog gets the project's COM setup object itself, not a copy.
    /// </summary>
    private void clickGatewayInfoRS232 (object sender, EventArgs e) {
      var _FormGatewInfo = new FormGatewayInformation(this.m_Sprache,
                                                      this.m_DMX2Projekt.Daten.ComSetup);
      _FormGatewInfo.ShowDialog();
    }//clickGatewayInfoRS232(object sender, EventArgs e)

    /// <summary>
    /// Like the RS232 variant, but shows the project's IP setup.
    /// </summary>
    private void clickGatewayInfoIP (object sender, EventArgs e) {
      var _FormGatewInfo =  new FormGatewayInformationIP(this.m_Sprache,
                                                         this.m_DMX2Projekt.Daten.IPSetup);
      _FormGatewInfo.ShowDialog();
    }//clickGatewayInfoIP(object sender, EventArgs e)

    #endregion COM-Port




    #region treeViewObjects

    /// <summary>
    /// Raised by the group-address dialog when it adds a main group. The value is remembered as the
    /// next default, the group is added and the views are refreshed.
    /// </summary>
    private void FormGA_AddMainGroup (object sender, AddKNXMainGroup e) {
      this.m_Profile.setInt("LastMainGroup", "LastMainValue", e.MainGrp.Value);
      m_DMX2Projekt.Daten.GrpAddr.Add(e.MainGrp);
      GrpAddrChangedEvent();
    }


    private void FormGA_AddMiddleGroup (object sender, AddKNXMiddleGroup e) {
      // The profile section is the middle group's value masked with MainGroup.MASKE, as a decimal
      // string. It matches the key cmenuMainMiddleAdd_Click reads as long as the parent main
      // group's Value equals those masked bits.
      string section = (e.MiddleGrp.Value & MainGroup.MASKE).ToString();
      this.m_Profile.setInt("LastMiddleGroup", section, e.MiddleGrp.Value);
      m_DMX2Projekt.Daten.GrpAddr.Add(e.MiddleGrp);
      GrpAddrChangedEvent();
    }


    private void FormGA_AddSubGroup (object sender, AddKNXSubGroup e) {
      // Sub groups are keyed the way the add menus read them: by middle group (0x7F00) in
      // 3-level mode, by main group (0x7800) in 2-level mode.
      string section = (e.SubGrp.Value & (m_DMX2Projekt.Daten.GrpAddr.Is2Stufig ? MainGroup.MASKE : MiddleGroup.MASKE)).ToString();
      this.m_Profile.setInt("LastSubGroup", section, e.SubGrp.Value);
      m_DMX2Projekt.Daten.GrpAddr.Add(e.SubGrp);
      GrpAddrChangedEvent();
    }



    #region contextMenuStripKNXAddrRoot

    /// <summary>
    /// Runs each time the main-group menu opens. It disables the delete entries of both the
    /// three-level and the two-level menu while the DMX tree uses the selected main group.
    /// </summary>
    private void contextMenuStripMain3stufig_Opening (object sender, CancelEventArgs e) {
      // Einträge im ContextMenu sperren/entsperren
      TreeNode _knxAddr = m_TreeViewGroupAddrsManager.tnSelected;
      // With no selection, or a node that is not a main group, the handler returns and the delete
      // entries keep whatever state they had from the previous opening.
      if (_knxAddr == null) {
        return;
      }
      MainGroup _mainKNXAddr = _knxAddr.Tag as MainGroup;
      if (_mainKNXAddr == null) {
        return;
      }
      bool _IsUsed = m_TreeViewDMXManager.IsInUse(_mainKNXAddr);
      this.cmenuMainMainDel3stufig.Enabled = !_IsUsed;
      this.cmenuMainMainDel2stufig.Enabled = !_IsUsed;
    }//contextMenuStripMain3stufig_Opening


    /// <summary>
    /// Same rule for middle groups: deletion is offered only while no DMX entry uses the group.
    /// </summary>
    private void contextMenuStripMiddle_Opening (object sender, CancelEventArgs e) {
      // Einträge im ContextMenu sperren/entsperren
      TreeNode _knxAddr = m_TreeViewGroupAddrsManager.tnSelected;
      if (_knxAddr == null) {
        return;
      }
      MiddleGroup middle = _knxAddr.Tag as MiddleGroup;
      if (middle == null) {
        return;
      }
      bool _IsUsed = m_TreeViewDMXManager.IsInUse(middle);
      this.cmenuMiddleMiddleDel.Enabled = !_IsUsed;
    }//contextMenuStripMiddle_Opening


    /// <summary>
    /// Same rule for sub groups: deletion is offered only while no DMX entry uses the group.
    /// </summary>
    private void contextMenuStripSub_Opening (object sender, CancelEventArgs e) {
      // Einträge im ContextMenu sperren/entsperren
      TreeNode _knxAddr = m_TreeViewGroupAddrsManager.tnSelected;
      if (_knxAddr == null) {
        return;
      }//if
      SubGroup _subGroup = _knxAddr.Tag as SubGroup;
      if (_subGroup == null) {
        return;
      }
      bool _IsUsed = m_TreeViewDMXManager.IsInUse(_subGroup);
      this.cmenuSubSubDel.Enabled = !_IsUsed;
    }//contextMenuStripSub_Opening





    /// <summary>
    /// Rebuilds the group-address tree from the project data.
    /// </summary>
    private void cmenuRootAktualisierenToolStripMenuItem_Click (object sender, EventArgs e) {
      m_TreeViewGroupAddrsManager.Update();
    }//cmenuRootAktualisierenToolStripMenuItem_Click




    /// <summary>
    /// Proposes the last used main-group value from the profile, or 0 when none is stored.
    /// </summary>
    private void cmenuRootMainAdd_Click (object sender, EventArgs e) {
      MainGroup newGroup = new MainGroup();
      newGroup.Value = (ushort) this.m_Profile.getInt("LastMainGroup", "LastMainValue", 0);

      bool IsGroupNameUsedForIP = false;
      FormEditGroupaddress _FormNewGrpAddr = new FormEditGroupaddress(
          this.m_Profile,
          this.m_Sprache,
          this.m_DMX2Texte,
          this.m_DMX2Projekt,
          newGroup,
          IsGroupNameUsedForIP);
      // The dialog can add groups itself through this event while it is open. Those groups go
      // through FormGA_AddMainGroup, separately from the OK path below.
      _FormNewGrpAddr.AddMainGroup += FormGA_AddMainGroup;
      DialogResult _newGrpGaDialogResult = _FormNewGrpAddr.ShowDialog();

      if (_newGrpGaDialogResult == DialogResult.OK) {
        // The profile default is updated only when Add returns true, but the views are refreshed
        // either way.
        if (m_DMX2Projekt.Daten.GrpAddr.Add(newGroup)) {
          this.m_Profile.setInt("LastMainGroup", "LastMainValue",
                                newGroup.Value);
        }//if

        GrpAddrChangedEvent();
      }//if
    }//cmenuRootMainAdd_Click


    /// <summary>
    /// The three-level and two-level edit entries share one implementation.
    /// </summary>
    private void cmenuMainMainEdit3stufig_Click (object sender, EventArgs e) {
      EditSelectedMainGroup();
    }

    private void cmenuMainMainEdit2stufig_Click (object sender, EventArgs e) {
      EditSelectedMainGroup();
    }

    private void cmenuMainMiddleAdd_Click (object sender, EventArgs e) {
      TreeNode _selectedEntry = m_TreeViewGroupAddrsManager.tnSelected;
      if (_selectedEntry == null) {
        return;
      }
      MainGroup _mainGroup = _selectedEntry.Tag as MainGroup;
      if (_mainGroup == null) {
        return;
      }
      // The profile lookup key is the parent main group's Value. When no entry exists, the default
      // is that same Value, so the first proposed middle group starts at the parent's address.
      string section = _mainGroup.Value.ToString();
      MiddleGroup newMiddleGrp = new MiddleGroup();
      // Werte aus Profile holen
      newMiddleGrp.Value =
          (ushort)
          this.m_Profile.getInt("LastMiddleGroup", section, _mainGroup.Value);
      // Form zusammen stellen
      bool IsGroupNameUsedForIP = false;
      FormEditGroupaddress _FormNewGrpAddr = new FormEditGroupaddress(
          this.m_Profile,
          this.m_Sprache,
          this.m_DMX2Texte,
          this.m_DMX2Projekt,
          newMiddleGrp,
          IsGroupNameUsedForIP);
      _FormNewGrpAddr.AddMiddleGroup += FormGA_AddMiddleGroup;
      DialogResult _dialogResult = _FormNewGrpAddr.ShowDialog();
      // wenn OK gedrückt
      if (_dialogResult == DialogResult.OK) {
        // The stored key is recomputed from the middle group the user confirmed, since the dialog
        // may have moved it under a different main group.
        section = (newMiddleGrp.Value & MainGroup.MASKE).ToString();
        this.m_Profile.setInt("LastMiddleGroup", section, newMiddleGrp.Value);
        //  'newMiddleGrp' eintragen
        m_DMX2Projekt.Daten.GrpAddr.Add(newMiddleGrp);
        // und Aktualisieren
        GrpAddrChangedEvent();
      }//if
    }//cmenuMainMiddleAdd_Click

    /// <summary>
    /// Removes the selected main group from the project. The Opening handler disables this entry
    /// while the group is in use in the DMX tree.
    /// </summary>
    private void cmenuMainMainDel_Click (object sender, EventArgs e) {
      TreeNode _knxAddr = m_TreeViewGroupAddrsManager.tnSelected;
      MainGroup _mainKNXAddr = _knxAddr.Tag as MainGroup;
      if (_mainKNXAddr != null) {
        this.m_DMX2Projekt.Daten.GrpAddr.Del(_mainKNXAddr);
      }//if
    }//cmenuMainMainDel_Click



    #endregion contextMenuStripKNXAddrRoot



    #region contextMenuStripKNXAddrSuperSuper

    /// <summary>
    /// Editing the middle group goes through the shared EditSelectedMiddleGroup helper.
    /// </summary>
    private void cmenuMiddleMiddleEdit_Click (object sender, EventArgs e) {
      EditSelectedMiddleGroup();
    }//cmenuMiddleMiddleEdit_Click



    private void cmenuMiddleSubAdd_Click (object sender, EventArgs e) {
      TreeNode _selectedEntry = m_TreeViewGroupAddrsManager.tnSelected;
      if (_selectedEntry == null) {
        return;
      }
      MiddleGroup _middleGroup = _selectedEntry.Tag as MiddleGroup;
      if (_middleGroup == null) {
        return;
      }
      // In three-level mode the sub-group default is keyed by the parent middle group's Value, and
      // that Value is also the fallback when nothing is stored.
      string section = _middleGroup.Value.ToString();
      SubGroup newSubGrp = new SubGroup();
      // Werte aus Profile holen
      newSubGrp.Value =
          (ushort)
          this.m_Profile.getInt("LastSubGroup", section, _middleGroup.Value);

      // Form zusammen stellen
      bool IsGroupNameUsedForIP = false;
      FormEditGroupaddress _FormNewGrpAddr =
          new FormEditGroupaddress(
              this.m_Profile,
              this.m_Sprache,
              m_DMX2Texte,
              this.m_DMX2Projekt,
              newSubGrp,
              IsGroupNameUsedForIP );
      _FormNewGrpAddr.AddSubGroup += FormGA_AddSubGroup;
      DialogResult _dialogResult = _FormNewGrpAddr.ShowDialog();
      // wenn OK gedrückt
      if (_dialogResult == DialogResult.OK) {
        // Re-keyed by the confirmed sub group's middle-group bits, the same rule
        // FormGA_AddSubGroup uses in three-level mode.
        section = (newSubGrp.Value & MiddleGroup.MASKE).ToString();
        this.m_Profile.setInt("LastSubGroup", section, newSubGrp.Value);
        //  'newSubGrp' eintragen
        m_DMX2Projekt.Daten.GrpAddr.Add(newSubGrp);
        // und Aktualisieren
        GrpAddrChangedEvent();
      }//if
    }//cmenuMiddleSubAdd_Click

    /// <summary>
    /// Removes the selected middle group from the project. The Opening handler disables this entry
    /// while the group is in use.
    /// </summary>
    private void cmenuMiddleMiddleDel_Click (object sender, EventArgs e) {
      TreeNode _knxAddr = m_TreeViewGroupAddrsManager.tnSelected;
      MiddleGroup _middleKNXAddr = _knxAddr.Tag as MiddleGroup;
      if (_middleKNXAddr != null) {
        m_DMX2Projekt.Daten.GrpAddr.Del(_middleKNXAddr);
      }//if
    }//cmenuMiddleMiddleDel_Click

    #endregion contextMenuStripKNXAddrSuperSuper



    #region contextMenuStripKNXAddrSub

    /// <summary>
    /// Edits the sub group only when the selected node actually carries one.
    /// </summary>
    private void cmenuSubSubEdit_Click (object sender, EventArgs e) {
      TreeNode _knxAddr = m_TreeViewGroupAddrsManager.tnSelected;
      if (_knxAddr == null) {
        return;
      }
      SubGroup _subGroup = _knxAddr.Tag as SubGroup;
      if (_subGroup == null) {
        return;
      }
      EditSubGroup(_subGroup);
    }//cmenuSubSubEdit_Click


    /// <summary>
    /// Removes the selected sub group from the project. The Opening handler disables this entry
    /// while the group is in use.
    /// </summary>
    private void cmenuSubSubDel_Click (object sender, EventArgs e) {
      TreeNode _knxAddr = m_TreeViewGroupAddrsManager.tnSelected;
      SubGroup _subKNXAddr = _knxAddr.Tag as SubGroup;
      if (_subKNXAddr != null) {
        m_DMX2Projekt.Daten.GrpAddr.Del(_subKNXAddr);
      }//if
    }//cmenuSubSubDel_Click

    #endregion contextMenuStripKNXAddrSub



    #region contextMenuStripKNXAddrToplevels2stufig

    /// <summary>
    /// Two-level counterpart of cmenuMainMainDel_Click, with the same behaviour.
    /// </summary>
    private void cmenuMainMainDel2stufig_Click (object sender, EventArgs e) {
      TreeNode _knxAddr = m_TreeViewGroupAddrsManager.tnSelected;
      MainGroup _mainKNXAddr = _knxAddr.Tag as MainGroup;
      if (_mainKNXAddr != null) {
        this.m_DMX2Projekt.Daten.GrpAddr.Del(_mainKNXAddr);
      }//if
    }//cmenuMainMainDel2stufig_Click



    private void cmenuMainSubAdd2stufig_Click (object sender, EventArgs e) {
      TreeNode _selectedEntry = m_TreeViewGroupAddrsManager.tnSelected;
      if (_selectedEntry == null) {
        return;
      }
      MainGroup _mainGroup = _selectedEntry.Tag as MainGroup;
      if (_mainGroup == null) {
        return;
      }
      // In two-level mode sub groups hang directly under a main group, so the key and the fallback
      // are the main group's Value.
      string section = (_mainGroup.Value).ToString();
      SubGroup newSubGrp = new SubGroup();
      // Werte aus Profile holen
      newSubGrp.Value = (ushort) this.m_Profile.getInt("LastSubGroup", section, _mainGroup.Value);

      // Form zusammen stellen
      bool IsGroupNameUsedForIP = false;
      FormEditGroupaddress _FormNewGrpAddr =
          new FormEditGroupaddress(
              this.m_Profile,
              this.m_Sprache,
              this.m_DMX2Texte,
              this.m_DMX2Projekt, newSubGrp,
              IsGroupNameUsedForIP);
      _FormNewGrpAddr.AddSubGroup += FormGA_AddSubGroup;
      DialogResult _dialogResult = _FormNewGrpAddr.ShowDialog();
      // wenn OK gedrückt
      if (_dialogResult == DialogResult.OK) {
        // Stored under the main-group bits, matching FormGA_AddSubGroup's two-level key.
        section = (newSubGrp.Value & MainGroup.MASKE).ToString();
        this.m_Profile.setInt("LastSubGroup", section, newSubGrp.Value);
        //  'newSubGrp' eintragen
        m_DMX2Projekt.Daten.GrpAddr.Add(newSubGrp);
        // und Aktualisieren
        GrpAddrChangedEvent();
      }//if
    }//cmenuMainSubAdd2stufig_Click

    #endregion contextMenuStripKNXAddrToplevels2stufig



    #endregion KNX-Adressen TreeView



    #region treeViewObjects-DragAndDrop

    /// <summary>
    /// Only sub-group nodes can be dragged out of the group-address tree. Main and middle groups
    /// never start a drag.
    /// </summary>
    private void treeViewKnx_ItemDrag (object sender, ItemDragEventArgs e) {
      if (!(e.Item is TreeNode)) {
        return;
      }
      TreeNode _item = (TreeNode) e.Item;
      if ((_item.Tag is SubGroup)) {
        this.DoDragDrop(e.Item, DragDropEffects.Move | DragDropEffects.Link);
      }
    }


    /// <summary>
    /// Accepts the drag on entry; DragOver then narrows the effect to Link or None depending on the
    /// node under the cursor.
    /// </summary>
    private void treeViewDmx_DragEnter (object sender, DragEventArgs e) {
      e.Effect = DragDropEffects.Move;
    }


    private void treeViewDmx_DragOver (object sender, DragEventArgs e) {
      // The effect starts as None, so every early return below refuses the drop.
      e.Effect = DragDropEffects.None;
      TreeNode dragNode = (TreeNode) e.Data.GetData(typeof (TreeNode));
      if (dragNode == null || !(dragNode.Tag is SubGroup)) {
        return;
      }
      // The drag coordinates are screen coordinates and must be converted before hit-testing the
      // tree.
      Point point = new Point(e.X, e.Y);
      point = treeViewDmx.PointToClient(point);
      TreeNode destNode = treeViewDmx.GetNodeAt(point);
      if (destNode == null) {
        return;
      }
      object _tag = destNode.Tag;
      DMXKanal _dmxKanal = _tag as DMXKanal;
      // Hovering over a DMX channel whose first child is a KNX object retargets that object, so a
      // drop on a channel links to the channel's KNX object.
      if (_dmxKanal != null) {
        TreeNode _firstNode = destNode.FirstNode;
        if (_firstNode != null && _firstNode.Tag is KNXObject) {
          destNode = _firstNode;
        }//if
      }//if
      if (!(destNode.Tag is KNXObject)) {
        return;
      }
      // In slave mode a KNX object that already has a child node accepts no further sub group.
      if (!m_DMX2Projekt.Daten.DeviceParameter.IsMaster) {
        // Slave und bereits ein Objekt
        if (destNode.FirstNode != null) {
          return;
        }
      }
      SubGroup _subGroup = dragNode.Tag as SubGroup;
      if (_subGroup == null) {
        return;
      }
      KNXObject _KnxObject = destNode.Tag as KNXObject;
      if (_KnxObject == null) {
        return;
      }
      if (!pruefeKnxObjectForDragAndDrop(_subGroup, _KnxObject)) {
        return;
      }
      // Link is the only effect granted when every check passes.
      e.Effect = DragDropEffects.Link;
    } //method




    /// <summary>
    /// Returns true only if the types fit and the object does not already hold this sub group. An
    /// undefined sub group fits any object. For example, an undefined sub group over a Wert object
    /// is accepted, a Wert sub group over an object of another type is refused, and a matching sub
    /// group already under that object is refused as a duplicate.
    /// </summary>
    private bool pruefeKnxObjectForDragAndDrop (SubGroup _SubGroup, KNXObject _KnxObject) {
      // Null ist nicht definiert und kann also per DragAndDrop mit jedem knxObject kompatibel sein
      bool IsTypeCompatible = (_SubGroup.Type == _KnxObject.Type);
      if (_SubGroup.Type == KNXObjectType.undefined) {
        IsTypeCompatible = true;
      }//if
      if (!IsTypeCompatible) {
        // abweisen
        return false;
      }//if
      // Ist das zu greifende Objekt bereits im Baum vorhanden
      if (m_TreeViewDMXManager.IsSubGroupInKNXObject(_KnxObject, _SubGroup)) {
        return false;
      }//if
      return true;
    }//pruefeKnxObjectForDragAndDrop







    /// <summary>
    /// Repeats DragOver's channel-to-object retargeting and type check on the drop position before
    /// linking.
    /// </summary>
    private void treeViewDmx_DragDrop (object sender, DragEventArgs e) {
      e.Effect = DragDropEffects.None;
      TreeNode dragNode = (TreeNode) e.Data.GetData(typeof (TreeNode));
      if (dragNode == null) {
        return;
      }
      SubGroup _subGroup = dragNode.Tag as SubGroup;
      if (_subGroup == null) {
        return;
      }
      Point pos = new Point(e.X, e.Y);
      pos = treeViewDmx.PointToClient(pos);
      TreeNode destNode = treeViewDmx.GetNodeAt(pos);
      if (destNode == null) {
        return;
      }
      if (destNode.Tag is DMXKanal) {
        TreeNode _firstNode = destNode.FirstNode;
        if (_firstNode != null && _firstNode.Tag is KNXObject) {
          destNode = _firstNode;
        }//if
      }//if
      KNXObject _KnxObject = destNode.Tag as KNXObject;
      if (_KnxObject != null) {
        bool IsTypeCompatible = (_subGroup.Type == _KnxObject.Type);
        if (_subGroup.Type == KNXObjectType.undefined) {
          IsTypeCompatible = true;
        }//if
        if (!IsTypeCompatible) {
          return;
        }//if
        // Selects the target node, then links the sub group to its KNX object.
        treeViewDmx.SelectedNode = destNode;
        SubGroupToKNXObject(_KnxObject, _subGroup);
      }//if
    }//method

    #endregion



    #region ContextMenu DMX-KNX TreeView

    /// <summary>
    /// The DMX tree manager enables or disables the menu entries for the node that is selected.
    /// </summary>
    private void contextMenuKNXObject_Opening (object sender, CancelEventArgs e) {
      DMXKontextMenuOpening(sender as ContextMenuStrip);
    }

    private void cmenuDmxGroupEdit_Click (object sender, EventArgs e) {
      if (m_TreeViewDMXManager.tnSelected == null) {
        return;
      }
      DMXGruppe _gruppe = m_TreeViewDMXManager.tnSelected.Tag as DMXGruppe;
      if (_gruppe == null) {
        return;
      }
      DMXGruppeEdit(_gruppe);
    }//cmenuDmxGroupEdit_Click


    /// <summary>
    /// A channel is edited together with its group, so the selected channel node needs a DMX group
    /// as its parent node, or nothing happens.
    /// </summary>
    private void cmenuDmxChannelEdit_Click (object sender, EventArgs e) {
      if (m_TreeViewDMXManager.tnSelected == null) {
        return;
      }
      DMXKanal _dmxkanal = m_TreeViewDMXManager.tnSelected.Tag as DMXKanal;
      if (_dmxkanal == null) {
        return;
      }
      TreeNode parentNode = m_TreeViewDMXManager.tnSelected.Parent;
      if (parentNode == null) {
        return;
      }
      DMXGruppe _dmxGruppe = parentNode.Tag as DMXGruppe;
      if (_dmxGruppe == null) {
        return;
      }
      DMXKanalEdit(_dmxGruppe,_dmxkanal);
    }//cmenuDmxChannelEdit_Click


    /// <summary>
    /// Opens the KNX object editor for the selected tree node.
    /// </summary>
    private void cmenuKNXObjectEdit_Click (object sender, EventArgs e) {
      KNXObject _knxObject = m_TreeViewDMXManager.tnSelected.Tag as KNXObject;
      if (_knxObject == null) {
        return;
      }
      KNXObjectEdit(_knxObject);
    }//cmenuKNXObjectEdit_Click


    /// <summary>
    /// Sub groups can also be edited from the DMX tree and share the group-address tree's edit
    /// dialog.
    /// </summary>
    private void cmenuDmxSubGrpEdit_Click (object sender, EventArgs e) {
      TreeNode _knxAddr = m_TreeViewDMXManager.tnSelected;
      if (_knxAddr == null) {
        return;
      }
      SubGroup _subGroup = _knxAddr.Tag as SubGroup;
      if (_subGroup == null) {
        return;
      }
      EditSubGroup(_subGroup);
    }//cmenuDmxSubGrpEdit_Click


    /// <summary>
    /// The manager switches the transmitting group address for its current selection.
    /// </summary>
    private void cmenuDmxSubGrpMakeTx_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.ChangeTxGrp();
    }//cmenuDmxSubGrpMakeTx_Click


    private void cmenuDmxRootGroupAdd_Click (object sender, EventArgs e) {
      // A new group is created from the base-group template m_DMXBasisGruppen.
      DMXGroupAdd(m_DMXBasisGruppen);
    }//cmenuDmxRootGroupAdd_Click


    private void cmenuDmxChannelAdd_Click (object sender, EventArgs e) {
      TreeNode _selectedEntry = treeViewDmx.SelectedNode;
      if (_selectedEntry == null) {
        return;
      }
      DMXGruppe _dmxGruppe = _selectedEntry.Tag as DMXGruppe;
      if (_dmxGruppe == null) {
        return;
      }
      // A Master channel may be added only when every existing channel in the group is a Wert
      // (8-bit) channel; an empty group allows it too.
      bool darfAddMaster = true;
      foreach (DMXKanal _kanal in _dmxGruppe.liKanal) {
        if (_kanal.knxObject.Type != KNXObjectType.Wert) {
          darfAddMaster = false;
        }//if
      }//foreach
      // neuer DMXKanal:
      // - anhängen
      // - mit Undefined KNX verknüpfen
      // - TreeView-Eintrag erzeugen
      DMXKanalAdd(m_DMXBasisKanal, darfAddMaster);
      // After the channel is added, overlapping DMX channel ranges are checked and the grid is
      // reshown for the group.
      m_TreeViewDMXManager.CheckForOverlappingDMXKanaele();

      m_DataGridViewManager.Show(m_DMX2Projekt, _dmxGruppe);
    }//cmenuDmxChannelAdd_Click


    private void cmenuDmxKnxGAAdd_Click (object sender, EventArgs e) {
      TreeNode selNode = m_TreeViewDMXManager.tnSelected;
      if (selNode == null) {
        return;
      }
      KNXObject _knxObject = selNode.Tag as KNXObject;
      if (_knxObject == null) {
        return;
      }
      // Adds a group address to the selected KNX object.
      KNXObjektAddGA(_knxObject);
    }//cmenuDmxKnxGAAdd_Click


    private void cmenuDmxRootExpandAllToolStripMenuItem_Click (object sender,
                                                               EventArgs e) {
      // Expand, collapse and expand-all all act on the DMX tree manager's own selection or tree.
      m_TreeViewDMXManager.ExpandAll();
    }//cmenuDmxRootExpandAllToolStripMenuItem_Click


    private void cmenuDmxGroupExpandAll_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.ExpandAll();
    }//cmenuDmxGroupExpandAll_Click


    private void cmenuDmxRootCollapse_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.Collapse();
    }//cmenuDmxRootCollapse_Click


    private void cmenuDmxRootExpand_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.Expand();
    }//cmenuDmxRootExpand_Click


    private void cmenuDmxGroupExpand_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.Expand();
    }//cmenuDmxGroupExpand_Click


    private void cmenuDmxGroupCollapse_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.Collapse();
    }//cmenuDmxGroupCollapse_Click


    private void cmenuDmxChannelDel_Click (object sender, EventArgs e) {
      // The channel, group and sub-group delete entries all call the same manager Delete, which
      // acts on whatever node is selected.
      m_TreeViewDMXManager.Delete();
    }//cmenuDmxChannelDel_Click


    private void cmenuDmxGroupDel_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.Delete();
    }//cmenuDmxGroupDel_Click


    private void cmenuDmxSubGrpDel_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.Delete();
    }//cmenuDmxSubGrpDel_Click

    #endregion ContextMenu DMX-KNX TreeView



    #region tslbDeviceEMail / tslbDeviceDmx / tslbDeviceKNX

    private void DMXKontextMenuOpening (ContextMenuStrip _ContextMenu) {
      m_TreeViewDMXManager.KontextMenuOpening(_ContextMenu);
    }//DMXKontextMenuOpening


    private void cmenuDmxRootAktualisieren_Click (object sender, EventArgs e) {
      m_TreeViewDMXManager.Aktualisieren();
    }//cmenuDmxRootAktualisieren_Click


    private void clickSetupDeviceEMail (object sender, EventArgs e) {
    }//clickSetupDeviceEMail




    /// <summary>
    /// The dialog edits the project's DeviceParameter object directly. On OK the interface choice
    /// is taken from the dialog, the matching menus are enabled and the tree is told the parameters
    /// changed.
    /// </summary>
    private void clickSetupDeviceIP (object sender, EventArgs e) {
      DMX2DeviceParameter _DeviceParameter =
          this.m_DMX2Projekt.Daten.DeviceParameter;
      FormEditParameterIP _ParameterIP =
          new FormEditParameterIP(this.m_Sprache, _DeviceParameter, this.m_DMX2Projekt.Daten.IsInterfaceIP);
      DialogResult dlgResult = _ParameterIP.ShowDialog();
      if (dlgResult == DialogResult.OK) {
        this.m_DMX2Projekt.Daten.IsInterfaceIP = _ParameterIP.IsInterfaceIP;
        this.EnabledMenu(this.m_DMX2Projekt.Daten.IsInterfaceIP);
        m_TreeViewDMXManager.HasChanged(_DeviceParameter);
      }//if
    }//clickSetupDeviceIP




    private void clickSetupDeviceDMX (object sender, EventArgs e) {
      DMX2DeviceParameter _DeviceParameter =
          this.m_DMX2Projekt.Daten.DeviceParameter;
      DialogResult dlgResult = DialogResult.Ignore;
      // The lowest channel offered to the master dialog is the next free DMX channel, raised to at
      // least 1. For example, a result of 0 or -1 becomes 1.
      int _NextDMX2Channel = m_TreeViewDMXManager.GetNextDMXChannel();
      if (_NextDMX2Channel < 1) {
        _NextDMX2Channel = 1;
      }//if
      // Master and slave use different dialogs; only the master dialog receives the minimum
      // channel.
      if (_DeviceParameter.IsMaster) {
        var dlgMaster = new FormEditParameterDMXMaster(this.m_Sprache, this.m_Profile, _DeviceParameter);
        dlgMaster.MinDMXKanal = _NextDMX2Channel;
        dlgResult = dlgMaster.ShowDialog();
      } else {
        var dlgSlave = new FormEditParameterDMXSlave(this.m_Sprache, this.m_Profile, _DeviceParameter);
        dlgResult = dlgSlave.ShowDialog();
      }//if
      if (dlgResult == DialogResult.OK) {
        m_TreeViewDMXManager.HasChanged(_DeviceParameter);
      }//if
    }//clickSetupDeviceDMX



    /// <summary>
    /// The KNX parameter dialog edits DeviceParameter in place, and OK only notifies the tree.
    /// </summary>
    private void clickSetupDeviceKNX (object sender, EventArgs e) {
      DMX2DeviceParameter _DeviceParameter =
          this.m_DMX2Projekt.Daten.DeviceParameter;
      FormEditParameterKNX _ParameterKNX =
          new FormEditParameterKNX(this.m_Sprache, _DeviceParameter);
      DialogResult dlgResult = _ParameterKNX.ShowDialog();
      if (dlgResult == DialogResult.OK) {
        m_TreeViewDMXManager.HasChanged(_DeviceParameter);
      }//if
    }//clickSetupDeviceKNX

    #endregion ToolStrip TreeView



    #region Aktionen Knx/Dmx

    /// <summary>
    /// Edits the group in place. On OK the tree refreshes and overlapping channels are checked.
    /// </summary>
    private void DMXGruppeEdit (DMXGruppe _Gruppe) {
      FormEditDmxGruppenParameter _FormEdit =
          new FormEditDmxGruppenParameter(
              this.m_Profile,
              this.m_Sprache,
              _Gruppe,
              this.m_DMX2Projekt.Daten.DeviceParameter.IsMaster);
      DialogResult _dlgDmxGroup = _FormEdit.ShowDialog();
      if (_dlgDmxGroup == DialogResult.OK) {
        this.m_TreeViewDMXManager.HasChanged(_Gruppe);
        this.m_TreeViewDMXManager.Aktualisieren();
        this.m_TreeViewDMXManager.CheckForOverlappingDMXKanaele();
      }//if
      // This overlap check runs after the dialog whether or not OK was chosen.
      this.m_TreeViewDMXManager.CheckForOverlappingDMXKanaele();
    }//DMXGruppeEdit




    /// <summary>
    /// Edits the channel together with its group, and only OK tells the tree that the channel
    /// changed.
    /// </summary>
    private void DMXKanalEdit (DMXGruppe _Gruppe, DMXKanal _Kanal) {
      FormEditDmxKanalParameter _FormEdit =
          new FormEditDmxKanalParameter(
              this.m_Profile,
              this.m_Sprache,
              _Gruppe,
              _Kanal);
      DialogResult _dlgDmxKanal = _FormEdit.ShowDialog();
      if (_dlgDmxKanal == DialogResult.OK) {
        this.m_TreeViewDMXManager.HasChanged(_Kanal);
      }//if
    }//DMXKanalEdit



    /// <summary>
    /// On OK both the tree node and the grid row of the edited KNX object are updated.
    /// </summary>
    private void KNXObjectEdit (KNXObject _knxObject) {
      FormEditKNXObject _FormEdit = new FormEditKNXObject(this.m_Sprache, _knxObject);
      DialogResult _dlgKNXObject = _FormEdit.ShowDialog();
      if (_dlgKNXObject == DialogResult.OK) {
        this.m_TreeViewDMXManager.HasChanged(_knxObject);
        this.m_DataGridViewManager.UpdateKNXObject(_knxObject);
      }//if
    }//KNXObjectEdit

    #endregion Aktionen Knx/Dmx

  }//class
}//namespace
