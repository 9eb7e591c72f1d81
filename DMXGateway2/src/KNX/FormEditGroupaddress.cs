/*
 * Edits or adds a single KNX group address, which may be a main, middle or sub group, in a small
 * fixed dialog. Each of the three constructors takes one group and keeps it as the live object,
 * plus a copy as the old state. It splits the group's value into main, middle and sub numbers,
 * using the project's two- or three-level scheme, and enables only the fields that belong to that
 * group level. On Load every private field is passed through the language object, and the type
 * box's lock state is worked out again. Add merges the fields into a new group and raises an Add
 * event. Edit writes the fields back into the live group, marks the project dirty, sets
 * DialogResult to OK and raises the matching Edit event with the copy and the live group.
 */
using System;
using System.Windows.Forms;
using KNXBasics;
using ProfileInfo;
using DMXGateway2.KNX;
using DMXGateway2.ALBEZO;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.KNX
{
	/// <summary>
	/// The handlers tell the group level by which group field is non-null, and m_IsEditor decides
	/// whether Add or Edit is the active button. A caller persists or reacts to results only
	/// through the six public events and through the live group objects it passed in.
	/// </summary>
	public class FormEditGroupaddress : Form
	{
		/// <summary>
		/// Exactly one of m_MainGroup, m_MiddleGroup and m_SubGroup is non-null, depending on which
		/// constructor ran. The click handlers branch on that.
		/// </summary>
		private ProfileInfo4 m_Profile;
		/// <summary>
		/// Language object used by Translate for the caption and for each private field of the
		/// form.
		/// </summary>
		private DMX2Sprache m_Sprache;
		/// <summary>
		/// Supplies the four type box labels and every warning and caption text the click handlers
		/// show.
		/// </summary>
		private DMX2Texte m_DMX2Texte;
		/// <summary>
		/// Project whose GrpAddr decides the address scheme and is searched for duplicate
		/// addresses. Its IsDirty flag is set after each successful Ok or Edit, but never by Add.
		/// </summary>
		private DMX2Projekt m_DMX2Projekt;

		private MainGroup m_MainGroup;
		private MainGroup mem_MainGroup;

		private MiddleGroup m_MiddleGroup;
		private MiddleGroup mem_MiddleGroup;

		private SubGroup m_SubGroup;
		private SubGroup mem_SubGroup;

		/// <summary>
		/// Main number split from the group's value. Only the constructors read it, to seed the
		/// main field, so changing the field later does not update it.
		/// </summary>
		private UInt16 m_vMain;

		/// <summary>
		/// Seeds the middle field. The two-level split has no middle output, so in that case it
		/// keeps the field default 0.
		/// </summary>
		private UInt16 m_vMiddle;

		/// <summary>
		/// Seeds the sub field. Its range is 0 to 255 in the three-level scheme and 0 to 2047 in
		/// the two-level one.
		/// </summary>
		private UInt16 m_vSub;

		/// <summary>
		/// Set by the Ok and Edit handlers by comparing the merged address with the group's current
		/// Value, before the duplicate check. A duplicate warning therefore leaves it true even
		/// though nothing was saved. Add never touches it, so after Add alone it stays false.
		/// </summary>
		private Boolean m_HasValueChanged = false;
        public Boolean HasValueChanged
        {
            get { return m_HasValueChanged; }
        }

		/// <summary>
		/// When true, only the Edit button is enabled; otherwise only Add is.
		/// </summary>
		private Boolean m_IsEditor = false;

        /// <summary>
        /// Any value other than undefined locks the type box. It is read when the form loads, so
        /// it has to be set before the dialog is shown.
        /// </summary>
        public KNXObjectType DMXrefKNXType
        {
            get { return m_DMXrefKNXType; }
            set { m_DMXrefKNXType = value; }
        }

        /// <summary>
        /// Backing delegate for AddMainGroup. The public event forwards add and remove here, so
        /// that ggfAddMainGroup can test it for null before raising it.
        /// </summary>
        private event EventHandler<AddKNXMainGroup> AddKNXMainGroupEvent;
        public event EventHandler<AddKNXMainGroup> AddMainGroup
        {
            add { AddKNXMainGroupEvent += value; }
            remove { AddKNXMainGroupEvent -= value; }
        }
        /// <summary>
        /// Add and edit notifications go only to subscribers. With no subscriber nothing happens,
        /// and the new group is stored nowhere by this form.
        /// </summary>
        private void ggfAddMainGroup(MainGroup _MainGrp)
        {
            if (AddKNXMainGroupEvent != null)
            {
                AddKNXMainGroupEvent(this, new AddKNXMainGroup(_MainGrp));
            }
        }

        /// <summary>
        /// Backing delegate for AddMiddleGroup, raised only by ggfAddMiddleGroup with the freshly
        /// built group.
        /// </summary>
        private event EventHandler<AddKNXMiddleGroup> AddKNXMiddleGroupEvent;
        public event EventHandler<AddKNXMiddleGroup> AddMiddleGroup
        {
            add { AddKNXMiddleGroupEvent += value; }
            remove { AddKNXMiddleGroupEvent -= value; }
        }
        /// <summary>
        /// Raised from buttonAdd_Click once the duplicate check has passed. The group is a new
        /// object, not the one given to the constructor.
        /// </summary>
        private void ggfAddMiddleGroup(MiddleGroup _MiddleGrp)
        {
            if (AddKNXMiddleGroupEvent != null)
            {
                AddKNXMiddleGroupEvent(this, new AddKNXMiddleGroup(_MiddleGrp));
            }
        }

        /// <summary>
        /// Backing delegate for AddSubGroup. Its argument carries the new sub group with the type
        /// already taken from the type box.
        /// </summary>
        private event EventHandler<AddKNXSubGroup> AddKNXSubGroupEvent;
        public event EventHandler<AddKNXSubGroup> AddSubGroup
        {
            add { AddKNXSubGroupEvent += value; }
            remove { AddKNXSubGroupEvent -= value; }
        }
        private void ggfAddSubGroup(SubGroup _SubGrp)
        {
            if (AddKNXSubGroupEvent != null)
            {
                AddKNXSubGroupEvent(this, new AddKNXSubGroup(_SubGrp));
            }
        }

        /// <summary>
        /// Backing delegate for EditMainGroup. It is raised only from buttonEdit_Click, never from
        /// buttonOk_Click.
        /// </summary>
        private event EventHandler<EditKNXMainGroup> EditKNXMainGroupEvent;
        public event EventHandler<EditKNXMainGroup> EditMainGroup
        {
            add { EditKNXMainGroupEvent += value; }
            remove { EditKNXMainGroupEvent -= value; }
        }
        /// <summary>
        /// The first argument is the copy made in the constructor and the second is the live group,
        /// which already holds the new name and value.
        /// </summary>
        private void ggfEditMainGroup(MainGroup _alt, MainGroup _neu)
        {
            if (EditKNXMainGroupEvent != null)
            {
                EditKNXMainGroupEvent(this, new EditKNXMainGroup(_alt, _neu));
            }
        }

        /// <summary>
        /// Backing delegate for EditMiddleGroup, raised after a successful middle-group edit.
        /// </summary>
        private event EventHandler<EditKNXMiddleGroup> EditKNXMiddleGroupEvent;
        public event EventHandler<EditKNXMiddleGroup> EditMiddleGroup
        {
            add { EditKNXMiddleGroupEvent += value; }
            remove { EditKNXMiddleGroupEvent -= value; }
        }
        private void ggfEditMiddleGroup(MiddleGroup _alt, MiddleGroup _neu)
        {
            if (EditKNXMiddleGroupEvent != null)
            {
                EditKNXMiddleGroupEvent(this, new EditKNXMiddleGroup(_alt, _neu));
            }
        }

        /// <summary>
        /// Backing delegate for EditSubGroup. It is raised after the address and, unless the type
        /// is Master, the type of the sub group have been updated.
        /// </summary>
        private event EventHandler<EditKNXSubGroup> EditKNXSubGroupEvent;
        public event EventHandler<EditKNXSubGroup> EditSubGroup
        {
            add { EditKNXSubGroupEvent += value; }
            remove { EditKNXSubGroupEvent -= value; }
        }
        private void ggfEditSubGroup(SubGroup _alt, SubGroup _neu)
        {
            if (EditKNXSubGroupEvent != null)
            {
                EditKNXSubGroupEvent(this, new EditKNXSubGroup(_alt, _neu));
            }
        }
        /// <summary>
        /// Undefined leaves the type box free. Each constructor assigns undefined again, so only
        /// the DMXrefKNXType setter can put another value here.
        /// </summary>
        private KNXObjectType m_DMXrefKNXType = KNXObjectType.undefined;

        #region Constructor

        /// <summary>
        /// Main-group form: only the main number and the name can be edited. _MainGroup is
        /// dereferenced for its Value and Name, so a null group throws NullReferenceException here.
        /// </summary>
        public FormEditGroupaddress(ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMX2Texte _DMX2Texte, DMX2Projekt _DMX2Projekt, MainGroup _MainGroup, Boolean _IsEditor)
        {

            m_DMXrefKNXType = KNXObjectType.undefined;

            m_Profile = _Profile;
            m_MainGroup = _MainGroup;
            m_MiddleGroup = null;
            m_SubGroup = null;

            // These are built from the groups as they are before any edit. They are passed to the
            // edit listeners as the old state, next to the edited live object.
            mem_MainGroup = new MainGroup(m_MainGroup);
            // In this constructor m_MiddleGroup and m_SubGroup are null, so these two copies are
            // built from null. Only mem_MainGroup is ever passed on from a main-group form.
            mem_MiddleGroup = new MiddleGroup(m_MiddleGroup);
            mem_SubGroup = new SubGroup(m_SubGroup);

            m_Sprache = _Sprache;
            m_DMX2Texte = _DMX2Texte;
            m_DMX2Projekt = _DMX2Projekt;

            // Must be set before SetupButtons runs, because that method reads it to choose between
            // Add and Edit.
            m_IsEditor = _IsEditor;

            //
            // Der Designer von Windows Forms benötigt diesen Aufruf.
            //
            InitializeComponent();

            // Needs the buttons that InitializeComponent creates and m_IsEditor set above, so it
            // has to stay after both.
            SetupButtons();

            // Is2Stufig being true means two levels, so the flag is inverted here to read as the
            // three-level case.
            Boolean bo3stufig = !m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;

            if (bo3stufig)
            {
                // The split depends on the project's address scheme. The three-level form fills
                // main, middle and sub; the two-level form leaves m_vMiddle at its default of 0.
                GroupAddrs.SplitSubgroupValue(_MainGroup.Value, out m_vMain, out m_vMiddle, out m_vSub);
            }
            else
            {
                GroupAddrs.SplitSubgroupValue(_MainGroup.Value, out m_vMain, out m_vSub);
            }

            labelMain.Enabled = true;
            numericUpDownMain.Enabled = true;
            // Minimum and Maximum are set before Value, because NumericUpDown throws when Value
            // lies outside the current range.
            numericUpDownMain.Minimum = 0;
            numericUpDownMain.Maximum = 15;
            numericUpDownMain.Value = m_vMain;


            // The middle field is hidden in the two-level scheme, but it keeps its value. The
            // click handlers always read it and pass it on only in the three-level merge.
            labelMiddle.Visible = bo3stufig;
            // This only hides the middle field and changes no value. The three-level merge in the
            // handlers still reads it.
            numericUpDownMiddle.Visible = bo3stufig;
            // For a main group only the main number can change. Middle and sub stay at the values
            // split from the existing address.
            labelMiddle.Enabled = false;
            numericUpDownMiddle.Enabled = false;
            numericUpDownMiddle.Minimum = 0;
            numericUpDownMiddle.Maximum = 7;
            numericUpDownMiddle.Value = m_vMiddle;

            // The sub field is disabled as well, so a main group keeps the sub number that the
            // split produced.
            labelSub.Enabled = false;
            numericUpDownSub.Enabled = false;
            numericUpDownSub.Minimum = 0;
            // The sub field takes up what the middle field would hold. Three levels give 16 * 8 *
            // 256 = 32768 addresses, and two levels give 16 * 2048 = 32768.
            numericUpDownSub.Maximum = bo3stufig ? 255 : 2047;
            numericUpDownSub.Value = m_vSub;

            // A main group has no type, so the type box is hidden, disabled and cleared. The Load
            // handler may enable it again, but it stays hidden.
            labelTyp.Visible = false;
            comboBoxTyp.Visible = false;
            labelTyp.Enabled = false;
            comboBoxTyp.Enabled = false;
            comboBoxTyp.Text = String.Empty;

            // The handlers copy the text box back into Name, so an unchanged box writes back the
            // same name.
            textBoxName.Text = _MainGroup.Name;
        }

        /// <summary>
        /// Middle-group form: the main and middle numbers and the name can be edited, and the sub
        /// number stays at the split value. _MiddleGroup must not be null, since its Value and Name
        /// are read.
        /// </summary>
        public FormEditGroupaddress(ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMX2Texte _DMX2Texte, DMX2Projekt _DMX2Projekt, MiddleGroup _MiddleGroup, Boolean _IsEditor)
        {

            m_DMXrefKNXType = KNXObjectType.undefined;

            m_Profile = _Profile;
            m_MainGroup = null;
            m_MiddleGroup = _MiddleGroup;
            m_SubGroup = null;

            mem_MainGroup    = new MainGroup(m_MainGroup);
            mem_MiddleGroup  = new MiddleGroup(m_MiddleGroup);
            mem_SubGroup     = new SubGroup(m_SubGroup);

            m_Sprache = _Sprache;
			m_DMX2Texte = _DMX2Texte;
            m_DMX2Projekt = _DMX2Projekt;

            m_IsEditor = _IsEditor;

            //
            // Der Designer von Windows Forms benötigt diesen Aufruf.
            //
            InitializeComponent();

            SetupButtons();

            // Here the flag decides only whether the middle field is visible and what range the
            // sub field has. It does not decide the split.
            Boolean bo3stufig = !m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;

			// Unlike the other two constructors, this one always uses the three-level split,
			// whatever the project's scheme is.
			GroupAddrs.SplitSubgroupValue(_MiddleGroup.Value, out m_vMain, out m_vMiddle, out m_vSub);


            labelMain.Enabled = true;
            numericUpDownMain.Enabled = true;
            numericUpDownMain.Minimum = 0;
            numericUpDownMain.Maximum = 15;
            numericUpDownMain.Value = m_vMain;


            labelMiddle.Visible = bo3stufig;
            numericUpDownMiddle.Visible = bo3stufig;
            // Enabled in both schemes, but in the two-level scheme the field is hidden above, so
            // the user cannot reach it.
            labelMiddle.Enabled = true;
            numericUpDownMiddle.Enabled = true;
            numericUpDownMiddle.Minimum = 0;
            numericUpDownMiddle.Maximum = 7;
            numericUpDownMiddle.Value = m_vMiddle;

            labelSub.Enabled = false;
            numericUpDownSub.Enabled = false;
            numericUpDownSub.Minimum = 0;
            // The sub range follows the project's scheme, even though the split above always
            // produced a three-level sub number.
            numericUpDownSub.Maximum = bo3stufig ? 255 : 2047;
            numericUpDownSub.Value = m_vSub;

            labelTyp.Visible = false;
            comboBoxTyp.Visible = false;
            labelTyp.Enabled = false;
            comboBoxTyp.Enabled = false;
            comboBoxTyp.Text = String.Empty;

            textBoxName.Text = _MiddleGroup.Name;
        }

        /// <summary>
        /// Sub-group form: all three numbers, the name and the type can be edited. It is the only
        /// form that fills the type box.
        /// </summary>
        public FormEditGroupaddress(ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMX2Texte _DMX2Texte, DMX2Projekt _DMX2Projekt, SubGroup _SubGroup, Boolean _IsEditor)
        {

            m_DMXrefKNXType = KNXObjectType.undefined;

            m_Profile = _Profile;
            m_MainGroup = null;
            m_MiddleGroup = null;
            m_SubGroup = _SubGroup;

            mem_MainGroup = new MainGroup(m_MainGroup);
            mem_MiddleGroup = new MiddleGroup(m_MiddleGroup);
            mem_SubGroup = new SubGroup(m_SubGroup);

            m_Sprache = _Sprache;
			m_DMX2Texte = _DMX2Texte;
            m_DMX2Projekt = _DMX2Projekt;

            m_IsEditor = _IsEditor;
 
            //
            // Der Designer von Windows Forms benötigt diesen Aufruf.
            //
            InitializeComponent();

            SetupButtons();

            Boolean bo3stufig = !m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;

            if (bo3stufig)
            {
                GroupAddrs.SplitSubgroupValue(_SubGroup.Value, out m_vMain, out m_vMiddle, out m_vSub);
            }
            else
            {
                GroupAddrs.SplitSubgroupValue(_SubGroup.Value, out m_vMain, out m_vSub);
            }

            labelMain.Enabled = true;
            numericUpDownMain.Enabled = true;
            numericUpDownMain.Minimum = 0;
            numericUpDownMain.Maximum = 15;
            numericUpDownMain.Value = m_vMain;


            labelMiddle.Visible = bo3stufig;
            numericUpDownMiddle.Visible = bo3stufig;
            labelMiddle.Enabled = true;
            numericUpDownMiddle.Enabled = true;
            numericUpDownMiddle.Minimum = 0;
            numericUpDownMiddle.Maximum = 7;
            numericUpDownMiddle.Value = m_vMiddle;

            labelSub.Enabled = true;
            numericUpDownSub.Enabled = true;
            numericUpDownSub.Minimum = 0;
            numericUpDownSub.Maximum = bo3stufig ? 255 : 2047;
            numericUpDownSub.Value = m_vSub;

            // The label is enabled directly. Whether the box itself is enabled is decided by
            // GetEnableComboBoxTyp at the end of the constructor and again on Load.
            labelTyp.Visible = true;
            comboBoxTyp.Visible = true;
            labelTyp.Enabled = true;

            // The order of these items must match the SelectedIndex values used below and in the
            // click handlers: 0 undefined, 1 Schalter, 2 Dimmer, 3 Wert.
            comboBoxTyp.Items.Clear();
            // Each item pairs a KNXObjectType with its display text from m_DMX2Texte. The handlers
            // map only the SelectedIndex back to a type, not the item object.
            comboBoxTyp.Items.Add(new ALBEZO.KNX.DMXGroupType(KNXObjectType.undefined, m_DMX2Texte.KNXGaTypeUndefined));
            comboBoxTyp.Items.Add(new ALBEZO.KNX.DMXGroupType(KNXObjectType.Schalter,     m_DMX2Texte.KNXGaTypeSchalter));
            comboBoxTyp.Items.Add(new ALBEZO.KNX.DMXGroupType(KNXObjectType.Dimmer,     m_DMX2Texte.KNXGaTypeDimmer));
            comboBoxTyp.Items.Add(new ALBEZO.KNX.DMXGroupType(KNXObjectType.Wert,      m_DMX2Texte.KNXGaTypeWert));

            // Selects the item for the group's current type. Any type not handled here falls to
            // index 0, the undefined item.
            switch (_SubGroup.Type)
            {
                case KNXObjectType.undefined:
                    comboBoxTyp.SelectedIndex = 0;
                    break;
                case KNXObjectType.Schalter:
                    comboBoxTyp.SelectedIndex = 1;
                    break;
                case KNXObjectType.Dimmer:
                    comboBoxTyp.SelectedIndex = 2;
                    break;
                case KNXObjectType.Wert:
                    comboBoxTyp.SelectedIndex = 3;
                    break;
                // Master has no item of its own, so it is shown as Wert. The click handlers
                // never overwrite a Master type, so this display does not change it.
                case KNXObjectType.Master:
                    comboBoxTyp.SelectedIndex = 3;
                    break;
                default:
                    comboBoxTyp.SelectedIndex = 0;
                    break;
            }

            // At construction DMXrefKNXType is still undefined, so this call only checks for
            // Master. Load repeats it once a caller may have set the property.
            comboBoxTyp.Enabled = GetEnableComboBoxTyp();
            textBoxName.Text = _SubGroup.Name;
        }

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// No code here ever assigns it, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBoxAddr;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelSub;
		private System.Windows.Forms.NumericUpDown numericUpDownSub;
		private System.Windows.Forms.Label labelMiddle;
		private System.Windows.Forms.NumericUpDown numericUpDownMiddle;
		private System.Windows.Forms.Label labelMain;
		private System.Windows.Forms.NumericUpDown numericUpDownMain;
		private System.Windows.Forms.GroupBox groupBoxName;
		private System.Windows.Forms.Label labelTyp;
		private System.Windows.Forms.ComboBox comboBoxTyp;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonEdit;
		#endregion

		/// <summary>
		/// Runs after the constructor, so the type box's enabled state is computed again here after
		/// Translate has gone over every control.
		/// </summary>
		private void FormEditGroupaddress_Load(object sender, EventArgs e)
		{
            Translate();
            // A caller may have set DMXrefKNXType between construction and showing the dialog, so
            // this call is where a fixed reference type actually locks the box. Example: with
            // DMXrefKNXType set to Dimmer, the box opens disabled whatever the sub group's type
            // is.
            comboBoxTyp.Enabled = GetEnableComboBoxTyp();
        }
        /// <summary>
        /// The type box is locked when the dialog was given a fixed reference type through
        /// DMXrefKNXType, or when the sub group's type is Master. With no sub group it returns
        /// true, but the box is hidden then anyway.
        /// </summary>
        private Boolean GetEnableComboBoxTyp()
        {
            // A fixed reference type takes priority over everything else, including a null sub
            // group or a Master sub group.
            if (m_DMXrefKNXType != KNXObjectType.undefined)
            {
                return false;
            }

            if (m_SubGroup == null)
            {
                return true;
            }
            else
            {
                // A Master sub group is shown as Wert, because the box has no Master item. Locking
                // the box keeps the user from choosing a type the handlers would then ignore.
                if (m_SubGroup.Type == KNXObjectType.Master)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Translates every non-public instance field through the language object, which includes
        /// all designer controls.
        /// </summary>
        private void Translate()
        {
            // The caption key is the form's Name, which InitializeComponent sets, together with
            // the fixed text Caption.
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");

            // replace system controls with language controls

            System.Reflection.FieldInfo[] fieldInfos = this.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);

            foreach (System.Reflection.FieldInfo fi in fieldInfos)
            {
                // Field values can be null, for example m_SubGroup in a main-group form or an
                // event that has no subscriber, and they are passed on as they are.
                m_Sprache.TranslateObject(this, fi.GetValue(this));
            }
        }

        /// <summary>
        /// OK and Cancel are hidden and disabled, so the dialog is only ever used through Add or
        /// Edit.
        /// </summary>
        private void SetupButtons()
        {
            buttonOk.Enabled = false;
            buttonOk.Visible = false;

            buttonCancel.Enabled = false;
            buttonCancel.Visible = false;

            // Exactly one of Add and Edit is enabled, and both stay visible.
            buttonAdd.Enabled = (!m_IsEditor);
            buttonEdit.Enabled = (m_IsEditor);
        }

        /// <summary>
        /// Writes straight into the group that was passed in. It sets DialogResult to OK but raises
        /// no edit event.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            UInt16 uiAddr = 0;
            String sMsg;
            String sCpt;

            // NumericUpDown.Value is a decimal. The Minimum and Maximum set in the constructors
            // keep each part far inside the UInt16 range.
            UInt16 uiMain = System.Convert.ToUInt16(numericUpDownMain.Value);
            UInt16 uiMiddle = 0;
            UInt16 uiSub = System.Convert.ToUInt16(numericUpDownSub.Value);

            Boolean bo3stufig = !m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;

            // The middle field is read even when it is hidden, but only the three-level merge
            // below uses it.
            uiMiddle = System.Convert.ToUInt16(numericUpDownMiddle.Value);

            // Both merge forms have to match the split used in the constructor. Otherwise a group
            // reopened without changes would show up as changed.
            if (bo3stufig)
            {
                GroupAddrs.MergeSubgroupValue(out uiAddr, uiMain, uiMiddle, uiSub);
            }
            else
            {
                GroupAddrs.MergeSubgroupValue(out uiAddr, uiMain, uiSub);
            }

            if (m_MainGroup != null)
            {
                // The name is assigned before validation, so it stays changed even when a
                // duplicate or zero-address warning cancels the save.
                m_MainGroup.Name = textBoxName.Text;
                // The duplicate check runs only when the address has changed. Otherwise the group
                // itself would be found as a duplicate of its own address.
                m_HasValueChanged = (m_MainGroup.Value != uiAddr);
                if (HasValueChanged)
                {
                    // If this warning returns, the name has already changed and HasValueChanged is
                    // already true, but Value still holds the old address.
                    if (m_DMX2Projekt.Daten.GrpAddr.GetMainGroupByValue(uiAddr) != null)
                    {
                        sMsg = m_DMX2Texte.MainGroupIstVorhanden;
                        sCpt = m_DMX2Texte.Error;
                        MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                // Value is written only after every check has passed, so a failed check leaves the
                // stored address as it was.
                m_MainGroup.Value = uiAddr;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                m_DMX2Projekt.IsDirty = true;
                return;
            }

            // Same steps as the main-group branch, but the duplicate search runs over middle
            // groups.
            if (m_MiddleGroup != null)
            {
                m_MiddleGroup.Name = textBoxName.Text;
                m_HasValueChanged = (m_MiddleGroup.Value != uiAddr);
                if (HasValueChanged)
                {
                    if (m_DMX2Projekt.Daten.GrpAddr.GetMiddleGroupByValue(uiAddr) != null)
                    {
                        sMsg = m_DMX2Texte.MiddleGroupIstVorhanden;
                        sCpt = m_DMX2Texte.Error;
                        MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                m_MiddleGroup.Value = uiAddr;
                m_DMX2Projekt.IsDirty = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                return;
            }

			// The sub branch has one check that the other levels lack, and it also updates the
			// type.
			if (m_SubGroup != null)
            {
                m_SubGroup.Name = textBoxName.Text;

                // Sub group address 0 is rejected. Main and middle groups accept 0.
                if (uiAddr == 0)
                {
                    sMsg = m_DMX2Texte.SubGroup0IstUnzulaessig;
                    sCpt = m_DMX2Texte.Error;
                    MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The zero check runs before the change test, so even an unchanged address of 0 is
                // refused and the dialog cannot be confirmed with it.
                m_HasValueChanged = (m_SubGroup.Value != uiAddr);
                if (HasValueChanged)
                {
                    if (m_DMX2Projekt.Daten.GrpAddr.GetSubGroupByValue(uiAddr) != null)
                    {
                        sMsg = m_DMX2Texte.SubGroupIstVorhanden;
                        sCpt = m_DMX2Texte.Error;
                        MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

				m_SubGroup.Value = uiAddr;

				// A Master type is kept no matter what the type box shows.
				if (m_SubGroup.Type != KNXObjectType.Master)
                {

                    // Index 0 to 3 maps back to undefined, Schalter, Dimmer and Wert in the order
                    // the sub-group constructor added them. Index -1, meaning no selection, falls
                    // to default and becomes undefined.
                    switch (comboBoxTyp.SelectedIndex)
                    {
                        case 0:
                            m_SubGroup.Type = KNXObjectType.undefined;
                            break;
                        case 1:
                            m_SubGroup.Type = KNXObjectType.Schalter;
                            break;
                        case 2:
                            m_SubGroup.Type = KNXObjectType.Dimmer;
                            break;
                        case 3:
                            m_SubGroup.Type = KNXObjectType.Wert;
                            break;
                        default:
                            m_SubGroup.Type = KNXObjectType.undefined;
                            break;
                    }
                }
                m_DMX2Projekt.IsDirty = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Add never closes the dialog or sets DialogResult. After each success the relevant field
        /// moves up by one, so several groups can be entered in a row.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            UInt16 uiAddr = 0;
            String sMsg;
            String sCpt;

            // Add reads the same fields as Edit but leaves m_HasValueChanged alone and does not
            // touch the group passed in.
            UInt16 uiMain = System.Convert.ToUInt16(numericUpDownMain.Value);
            UInt16 uiMiddle=0;
            UInt16 uiSub = System.Convert.ToUInt16(numericUpDownSub.Value);

            Boolean bo3stufig = !m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;

            uiMiddle = System.Convert.ToUInt16(numericUpDownMiddle.Value);

            if (bo3stufig)
            {
                GroupAddrs.MergeSubgroupValue(out uiAddr, uiMain, uiMiddle, uiSub);
            }
            else
            {
                GroupAddrs.MergeSubgroupValue(out uiAddr, uiMain, uiSub);
            }

            if (m_MainGroup != null)
            {
                // With no old value to compare against, every add checks for a duplicate.
                if (m_DMX2Projekt.Daten.GrpAddr.GetMainGroupByValue(uiAddr) != null)
                {
                    sMsg = m_DMX2Texte.MainGroupIstVorhanden;
                    sCpt = m_DMX2Texte.Error;
                    MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The name and merged address go into a new object. The group given to the
                // constructor only decided which branch runs.
                MainGroup _mainGrp = new MainGroup(textBoxName.Text, uiAddr);
                ggfAddMainGroup(_mainGrp);

                try
                {
                    // Stepping past Maximum throws ArgumentOutOfRangeException. The empty catch
                    // then leaves the field at its highest value, for example 15 for main.
                    numericUpDownMain.Value++;
                }
                catch { }                
                return;
            }
            
            // Builds a new middle group from the current fields when no middle group with that
            // address exists yet.
            if (m_MiddleGroup != null)
            {
                if (m_DMX2Projekt.Daten.GrpAddr.GetMiddleGroupByValue(uiAddr) != null)
                {
                    sMsg = m_DMX2Texte.MiddleGroupIstVorhanden;
                    sCpt = m_DMX2Texte.Error;
                    MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                MiddleGroup _middleGrp = new MiddleGroup(textBoxName.Text, uiAddr);
                ggfAddMiddleGroup(_middleGrp);

                try
                {
                    // Moves the middle number up by one, for example from 3 to 4, so the next
                    // click proposes the next address. At 7 it stays at 7, and if a subscriber
                    // stored the first group, the next Add with the same fields fails the
                    // duplicate check.
                    numericUpDownMiddle.Value++;
                }
                catch { }

                return;
            }

			if (m_SubGroup != null)
            {
                // Checked first, so address 0 is refused before any duplicate search.
                if (uiAddr == 0)
                {
                    sMsg = m_DMX2Texte.SubGroup0IstUnzulaessig;
                    sCpt = m_DMX2Texte.Error;
                    MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The search only finds groups that a subscriber has already put into the
                // project's GrpAddr. Two quick adds with no such subscriber would both pass.
                if (m_DMX2Projekt.Daten.GrpAddr.GetSubGroupByValue(uiAddr) != null)
                {
                    sMsg = m_DMX2Texte.SubGroupIstVorhanden;
                    sCpt = m_DMX2Texte.Error;
                    MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Unlike edit, a new sub group takes its type from the box every time, and
                // Master cannot be chosen.
                SubGroup _subGrp = new SubGroup(textBoxName.Text, uiAddr);

                // Index -1 falls to default and gives undefined, the same as the first item.
                switch (comboBoxTyp.SelectedIndex)
                {
                    case 0:
                        _subGrp.Type = KNXObjectType.undefined;
                        break;
                    case 1:
                        _subGrp.Type = KNXObjectType.Schalter;
                        break;
                    case 2:
                        _subGrp.Type = KNXObjectType.Dimmer;
                        break;
                    case 3:
                        _subGrp.Type = KNXObjectType.Wert;
                        break;
                    default:
                        _subGrp.Type = KNXObjectType.undefined;
                        break;
                }

                // The type is set before the event is raised, so subscribers receive the complete
                // group.
                ggfAddSubGroup(_subGrp);

				try
				{
					// Moves the sub number up by one, for example from main 1, middle 2, sub 10 to
					// sub 11. The limit is 255 in the three-level scheme and 2047 in the two-level
					// one, and the empty catch leaves the field at that limit.
					numericUpDownSub.Value++;
				}
				catch{}
            }
        }

        /// <summary>
        /// This is the same as buttonOk_Click, except that after a successful save it raises the
        /// matching edit event with the old state and the edited group.
        /// </summary>
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            UInt16 uiAddr = 0;
            String sMsg;
            String sCpt;

            // Reads and merges the fields exactly as the Ok and Add handlers do, so all three
            // handlers produce the same address from the same field values.
            UInt16 uiMain = System.Convert.ToUInt16(numericUpDownMain.Value);
            UInt16 uiMiddle = 0;
            UInt16 uiSub = System.Convert.ToUInt16(numericUpDownSub.Value);

            Boolean bo3stufig = !m_DMX2Projekt.Daten.GrpAddr.Is2Stufig;

            uiMiddle = System.Convert.ToUInt16(numericUpDownMiddle.Value);

            if (bo3stufig)
            {
                GroupAddrs.MergeSubgroupValue(out uiAddr, uiMain, uiMiddle, uiSub);
            }
            else
            {
                GroupAddrs.MergeSubgroupValue(out uiAddr, uiMain, uiSub);
            }

            if (m_MainGroup != null)
            {
                m_MainGroup.Name = textBoxName.Text;
                // After a first successful Edit the live group already holds the new address. A
                // second click with the same fields then sees no change and skips the duplicate
                // check, while mem_MainGroup still holds the state from construction.
                m_HasValueChanged = (m_MainGroup.Value != uiAddr);
                if (HasValueChanged)
                {
                    if (m_DMX2Projekt.Daten.GrpAddr.GetMainGroupByValue(uiAddr) != null)
                    {
                        sMsg = m_DMX2Texte.MainGroupIstVorhanden;
                        sCpt = m_DMX2Texte.Error;
                        MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                m_MainGroup.Value = uiAddr;
                
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                m_DMX2Projekt.IsDirty = true;
                // This is raised after the value, dirty flag and DialogResult are set, so
                // listeners see the finished edit.
                ggfEditMainGroup(mem_MainGroup, m_MainGroup);
                return;
            }

            if (m_MiddleGroup != null)
            {
                // The name is taken over before the duplicate check, as in the main-group branch.
                m_MiddleGroup.Name = textBoxName.Text;
                m_HasValueChanged = (m_MiddleGroup.Value != uiAddr);
                if (HasValueChanged)
                {
                    if (m_DMX2Projekt.Daten.GrpAddr.GetMiddleGroupByValue(uiAddr) != null)
                    {
                        sMsg = m_DMX2Texte.MiddleGroupIstVorhanden;
                        sCpt = m_DMX2Texte.Error;
                        MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                m_MiddleGroup.Value = uiAddr;
                m_DMX2Projekt.IsDirty = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // Raised only after Value, IsDirty and DialogResult have all been set.
                ggfEditMiddleGroup(mem_MiddleGroup, m_MiddleGroup);
                return;
            }

			if (m_SubGroup != null)
            {
                // Name first, then the zero check, then the duplicate check. A refusal at either
                // check still leaves the new name on the live group.
                m_SubGroup.Name = textBoxName.Text;

                if (uiAddr == 0)
                {
                    sMsg = m_DMX2Texte.SubGroup0IstUnzulaessig;
                    sCpt = m_DMX2Texte.Error;
                    MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The duplicate search runs only for a changed address, so the group is not
                // reported as a duplicate of itself.
                m_HasValueChanged = (m_SubGroup.Value != uiAddr);
                if (HasValueChanged)
                {
                    if (m_DMX2Projekt.Daten.GrpAddr.GetSubGroupByValue(uiAddr) != null)
                    {
                        sMsg = m_DMX2Texte.SubGroupIstVorhanden;
                        sCpt = m_DMX2Texte.Error;
                        MessageBox.Show(sMsg, sCpt, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

				m_SubGroup.Value = uiAddr;

				// Same Master rule as in buttonOk_Click. The type is updated only for non-Master
				// groups.
				if (m_SubGroup.Type != KNXObjectType.Master)
                {

                    switch (comboBoxTyp.SelectedIndex)
                    {
                        case 0:
                            m_SubGroup.Type = KNXObjectType.undefined;
                            break;
                        case 1:
                            m_SubGroup.Type = KNXObjectType.Schalter;
                            break;
                        case 2:
                            m_SubGroup.Type = KNXObjectType.Dimmer;
                            break;
                        case 3:
                            m_SubGroup.Type = KNXObjectType.Wert;
                            break;
                        default:
                            m_SubGroup.Type = KNXObjectType.undefined;
                            break;
                    }
                }
                m_DMX2Projekt.IsDirty = true;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // The old-state argument is the copy made in the constructor. It does not change
                // between repeated Edit clicks.
                ggfEditSubGroup(mem_SubGroup, m_SubGroup);
            }
        }

        /// <summary>
        /// Bereinigen, was verwendet wird.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null in this form, so the only disposal done here is the base call,
            // which releases the controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designercode
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.groupBoxAddr = new System.Windows.Forms.GroupBox();
			this.labelTyp = new System.Windows.Forms.Label();
			this.comboBoxTyp = new System.Windows.Forms.ComboBox();
			this.labelSub = new System.Windows.Forms.Label();
			this.numericUpDownSub = new System.Windows.Forms.NumericUpDown();
			this.labelMiddle = new System.Windows.Forms.Label();
			this.numericUpDownMiddle = new System.Windows.Forms.NumericUpDown();
			this.labelMain = new System.Windows.Forms.Label();
			this.numericUpDownMain = new System.Windows.Forms.NumericUpDown();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.groupBoxName = new System.Windows.Forms.GroupBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.groupBoxAddr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSub)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMiddle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMain)).BeginInit();
			this.groupBoxName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxAddr
			// 
			this.groupBoxAddr.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			this.groupBoxAddr.Controls.Add(this.labelTyp);
			this.groupBoxAddr.Controls.Add(this.comboBoxTyp);
			this.groupBoxAddr.Controls.Add(this.labelSub);
			this.groupBoxAddr.Controls.Add(this.numericUpDownSub);
			this.groupBoxAddr.Controls.Add(this.labelMiddle);
			this.groupBoxAddr.Controls.Add(this.numericUpDownMiddle);
			this.groupBoxAddr.Controls.Add(this.labelMain);
			this.groupBoxAddr.Controls.Add(this.numericUpDownMain);
			this.groupBoxAddr.Location = new System.Drawing.Point(12, 12);
			this.groupBoxAddr.Name = "groupBoxAddr";
			this.groupBoxAddr.Size = new System.Drawing.Size(337, 64);
			this.groupBoxAddr.TabIndex = 2;
			this.groupBoxAddr.TabStop = false;
			this.groupBoxAddr.Text = "groupBoxAddr";
            // 
            // labelTyp
			// 
			this.labelTyp.AutoSize = true;
			this.labelTyp.Location = new System.Drawing.Point(208, 18);
			this.labelTyp.Name = "labelTyp";
			this.labelTyp.Size = new System.Drawing.Size(47, 13);
			this.labelTyp.TabIndex = 6;
			this.labelTyp.Text = "labelTyp";
			// 
			// comboBoxTyp
			// 
			this.comboBoxTyp.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			this.comboBoxTyp.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxTyp.FormattingEnabled = true;
			this.comboBoxTyp.Location = new System.Drawing.Point(211, 33);
			this.comboBoxTyp.Name = "comboBoxTyp";
			this.comboBoxTyp.Size = new System.Drawing.Size(120, 21);
			this.comboBoxTyp.TabIndex = 7;
			// 
			// labelSub
			// 
			this.labelSub.AutoSize = true;
			this.labelSub.Location = new System.Drawing.Point(130, 18);
			this.labelSub.Name = "labelSub";
			this.labelSub.Size = new System.Drawing.Size(48, 13);
			this.labelSub.TabIndex = 4;
			this.labelSub.Text = "labelSub";
			// 
			// numericUpDownSub
			// 
			this.numericUpDownSub.Location = new System.Drawing.Point(130, 34);
			this.numericUpDownSub.Name = "numericUpDownSub";
			this.numericUpDownSub.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownSub.TabIndex = 5;
			// 
			// labelMiddle
			// 
			this.labelMiddle.AutoSize = true;
			this.labelMiddle.Location = new System.Drawing.Point(68, 18);
			this.labelMiddle.Name = "labelMiddle";
			this.labelMiddle.Size = new System.Drawing.Size(60, 13);
			this.labelMiddle.TabIndex = 2;
			this.labelMiddle.Text = "labelMiddle";
			// 
			// numericUpDownMiddle
			// 
			this.numericUpDownMiddle.Location = new System.Drawing.Point(68, 34);
			this.numericUpDownMiddle.Name = "numericUpDownMiddle";
			this.numericUpDownMiddle.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMiddle.TabIndex = 3;
			// 
			// labelMain
			// 
			this.labelMain.AutoSize = true;
			this.labelMain.Location = new System.Drawing.Point(6, 18);
			this.labelMain.Name = "labelMain";
			this.labelMain.Size = new System.Drawing.Size(52, 13);
			this.labelMain.TabIndex = 0;
			this.labelMain.Text = "labelMain";
			// 
			// numericUpDownMain
			// 
			this.numericUpDownMain.Location = new System.Drawing.Point(6, 34);
			this.numericUpDownMain.Name = "numericUpDownMain";
			this.numericUpDownMain.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMain.TabIndex = 1;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
			this.buttonOk.Location = new System.Drawing.Point(12, 139);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(93, 139);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// groupBoxName
			// 
			this.groupBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			this.groupBoxName.Controls.Add(this.textBoxName);
			this.groupBoxName.Location = new System.Drawing.Point(12, 82);
			this.groupBoxName.Name = "groupBoxName";
			this.groupBoxName.Size = new System.Drawing.Size(337, 49);
			this.groupBoxName.TabIndex = 3;
			this.groupBoxName.TabStop = false;
			this.groupBoxName.Text = "groupBoxName";
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			this.textBoxName.Location = new System.Drawing.Point(6, 19);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(325, 20);
			this.textBoxName.TabIndex = 0;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			this.buttonAdd.Location = new System.Drawing.Point(274, 139);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "buttonAdd";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonEdit.Location = new System.Drawing.Point(193, 139);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(75, 23);
			this.buttonEdit.TabIndex = 4;
			this.buttonEdit.Text = "buttonEdit";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// FormEditGroupaddress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(361, 174);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.groupBoxName);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.groupBoxAddr);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormEditGroupaddress";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "FormEditGroupaddress";
			this.Load += new System.EventHandler(this.FormEditGroupaddress_Load);
			this.groupBoxAddr.ResumeLayout(false);
			this.groupBoxAddr.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSub)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMiddle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMain)).EndInit();
			this.groupBoxName.ResumeLayout(false);
			this.groupBoxName.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
