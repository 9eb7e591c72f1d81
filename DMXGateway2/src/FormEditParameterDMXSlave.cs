/*
 * Lets the user edit the update counter of a DMX2DeviceParameter. On load, the dialog translates
 * its caption and controls through m_Sprache, then shows the counter in a numeric control limited
 * by the Festwerte bounds. OK writes a changed value straight into the parameter object given to
 * the constructor and sets the dialog result from whether it changed.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;
using ProfileInfo;

namespace DMXGateway2
{
    public partial class FormEditParameterDMXSlave : Form
    {
        DMX2Sprache m_Sprache;

        ProfileInfo4 m_Profile;
        DMX2DeviceParameter m_Parameter;

        public DMX2DeviceParameter Parameter
        {
            get
            {
                return this.m_Parameter;
            }
            set
            {
                m_Parameter = value;
            }
        }

        public FormEditParameterDMXSlave(DMXGateway2.ALBEZO.Sprache.DMX2Sprache _Sprache,
            ProfileInfo4 _Profile, DMX2DeviceParameter _Parameter)
        {
            m_Sprache = _Sprache;

            this.m_Profile = _Profile;
            // Only the reference is stored, so the OK handler changes the caller's object itself,
            // and the caller sees the new counter even without reading Parameter.
            this.m_Parameter = _Parameter;

            InitializeComponent();

        }

        private void FormEditParameterDMXSlave_Load(object sender, EventArgs e)
        {
            Translate();
            CopyParameterToForm();
        }

        /// <summary>
        /// Reflection over all non-public fields passes every designer control to TranslateObject.
        /// The caption uses the key "Caption" under the form's Name.
        /// </summary>
        private void Translate()
        {
            // Formtext
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");
            // Translate all views
            FieldInfo[] fields = this.GetType().GetFields(
                BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
            foreach (FieldInfo field in fields)
            {
                // Every non-public field is passed here, including m_Sprache, m_Profile and
                // m_Parameter, not only the controls.
                m_Sprache.TranslateObject(this, field.GetValue(this));
            }
        }

        private void CopyParameterToForm()
        {
            // DMX->KNX
            this.numericUpDownUpdateCounter.Maximum = Festwerte.UpdateCounterMAX;
            this.numericUpDownUpdateCounter.Minimum = Festwerte.UpdateCounterMIN;
            // Value is set only after both limits, because NumericUpDown throws when a value lies
            // outside Minimum..Maximum.
            this.numericUpDownUpdateCounter.Value = this.m_Parameter.UpdateCounter;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool fChanged = false;
            // DMX->KNX
            int tmp = Convert.ToInt32(numericUpDownUpdateCounter.Value);
            // The counter is written only when it differs, so an unchanged dialog leaves the
            // parameter untouched.
            if (this.m_Parameter.UpdateCounter != tmp)
            {
                this.m_Parameter.UpdateCounter = tmp;
                fChanged = true;
            }

            // OK only when the counter changed; an unchanged value closes with Abort, and the
            // cancel button gives Cancel.
            this.DialogResult = (fChanged ? DialogResult.OK : DialogResult.Abort);
        }
    }
}
