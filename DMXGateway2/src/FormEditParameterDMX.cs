/*
 * A dialog that shows the DMX settings of a DMX2DeviceParameter, lets the user change them and
 * writes the changes back into that same object. The constructor enables either the master
 * controls or the DMX-to-KNX group, depending on IsMaster. Load translates the texts and then
 * fills the controls from the parameter. OK copies every control back and reports through
 * DialogResult whether anything changed, and closing the form stores the start byte settings in
 * the profile.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using ProfileInfo;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2
{
    public partial class FormEditParameterDMX : Form
    {
        private DMX2Sprache m_Sprache;
        private ProfileInfo4 m_Profile;
        private DMX2DeviceParameter m_Parameter;

        #region Properties
        public DMX2DeviceParameter Parameter {
            set {
                m_Parameter = value;
            }
            get {
                return m_Parameter;
            }
        }
        #endregion

        #region Constructor
        public FormEditParameterDMX(DMX2Sprache _Sprache, ProfileInfo4 _Profile, DMX2DeviceParameter _Parameter) {
            m_Sprache = _Sprache;
            m_Profile = _Profile;
            m_Parameter = _Parameter;
            InitializeComponent();

            // The enabled state comes from the profile and is written back on close, so it carries
            // over between openings without being editable here.
            numericUpDownStartByte.Enabled = m_Profile.getBool("DMX.StartByte", "Enabled", false);
            if (_Parameter.IsMaster) {
                groupBoxDMXtoKNX.Enabled = false;
                numericUpDownDelay.Enabled = true;
                labelDelay.Enabled = true;
                numericUpDownCntTxChannel.Enabled = true;
                labelCntTxChannel.Enabled = true;
            }
            else {
                groupBoxDMXtoKNX.Enabled = true;
                numericUpDownDelay.Enabled = false;
                labelDelay.Enabled = false;
                numericUpDownCntTxChannel.Enabled = false;
                labelCntTxChannel.Enabled = false;
            }
        }
        #endregion

        #region Eventhandling
        private void FormEditParameterDMX_Load(object sender, EventArgs e) {
            Translate();
            CopyParameterToForm();
        }

        /// <summary>
        /// Runs on every close, Cancel included. The stored value is the parameter's start byte as
        /// it stands then, which OK may have changed.
        /// </summary>
        private void FormEditParameterDMX_FormClosing(object sender, FormClosingEventArgs e) {
            m_Profile.setBool("DMX.StartByte", "Enabled", numericUpDownStartByte.Enabled);
            m_Profile.setInt("DMX.StartByte", "Value", m_Parameter.StartByte);
        }

        private void numericUpDownStartByte_ValueChanged(object sender, EventArgs e) {
            ShowStartByteHexValue();
        }

        /// <summary>
        /// Every control is read, disabled ones too. Setting DialogResult closes a modally shown
        /// dialog, with OK when at least one value differed and Abort when none did.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e) {
            bool doFollow = false;
            Int32 v; // Int32 = System.Int32

            v = Convert.ToInt32(numericUpDownUpdateCounter.Value);
            if(m_Parameter.UpdateCounter != v) {
                m_Parameter.UpdateCounter = v;
                doFollow = true;
            }

            v = Convert.ToInt32(numericUpDownDelay.Value);
            if(m_Parameter.Delay != v) {
                m_Parameter.Delay = v;
                doFollow = true;
            }

            v = Convert.ToInt32(numericUpDownCntTxChannel.Value);
            if(m_Parameter.AnzahlSendekanal != v) {
                m_Parameter.AnzahlSendekanal = v;
                doFollow = true;
            }

            v = Convert.ToInt32(numericUpDownStartByte.Value);
            if(m_Parameter.StartByte != v) {
                m_Parameter.StartByte = v;
                doFollow = true;
            }

            if(doFollow) {
                DialogResult = DialogResult.OK;
            }
            else {
                DialogResult = DialogResult.Abort;
            }
        }
        #endregion
        #region Diverse
        private void Translate() {
            Text = m_Sprache.TranslateText(Name, "Caption");

            // Every instance and static non-public field is handed over, the language, profile and
            // parameter fields as well as the controls. TranslateObject decides what to do with
            // each.
            FieldInfo[] FieldInfoArray = GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Static);
            foreach(FieldInfo FInfo in FieldInfoArray) {
                m_Sprache.TranslateObject(this, FInfo.GetValue(this));
            }
        }

        private void ShowStartByteHexValue() {
            int v = Convert.ToInt32(numericUpDownStartByte.Value);
            // Shows two-digit uppercase hex, so 10 appears as 0x0A.
            labelStartByteHEX.Text = String.Format("0x{0:X2}", v);
        }

        private void CopyParameterToForm() {
            // Bounds are set before each Value, because NumericUpDown throws when a value lies
            // outside Minimum and Maximum.
            numericUpDownUpdateCounter.Maximum = Festwerte.UpdateCounterMAX;
            numericUpDownUpdateCounter.Minimum = Festwerte.UpdateCounterMIN;
            numericUpDownUpdateCounter.Value = m_Parameter.UpdateCounter;

            numericUpDownDelay.Maximum = Festwerte.DelayMAX;
            numericUpDownDelay.Minimum = Festwerte.DelayMIN;
            numericUpDownDelay.Value = m_Parameter.Delay;

            numericUpDownCntTxChannel.Maximum = Festwerte.AnzahlSendekanalMAX;
            numericUpDownCntTxChannel.Minimum = Festwerte.AnzahlSendekanalMIN;
            numericUpDownCntTxChannel.Value = m_Parameter.AnzahlSendekanal;

            numericUpDownStartByte.Maximum = Festwerte.StartByteMAX;
            numericUpDownStartByte.Minimum = Festwerte.StartByteMIN;
            numericUpDownStartByte.Value = m_Parameter.StartByte;
            // Setting Value raises ValueChanged only when the value actually changes, so the label
            // is also updated explicitly here.
            ShowStartByteHexValue();
        }
        #endregion
    }
}
