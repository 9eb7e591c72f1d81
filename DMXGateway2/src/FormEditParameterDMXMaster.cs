/*
 * Edits two settings of a DMX2DeviceParameter, a delay and a count of transmit channels, in a
 * modal dialog. The constructor sets the spin box limits. On Load the form translates its texts
 * and then loads the parameter values. The OK handler writes changed values straight into the same
 * parameter object and closes with OK, or with Abort when nothing differed. Cancel closes with
 * Cancel and writes nothing.
 */
using System;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;
using ProfileInfo;

namespace DMXGateway2
{
    public partial class FormEditParameterDMXMaster : Form
    {
        private DMX2Sprache m_Sprache;
        private ProfileInfo4 m_Profile;
        private DMX2DeviceParameter m_Parameter;

        //--------------------------------------
        public DMX2DeviceParameter Parameter
        {
            get
            {
                return m_Parameter;
            }
            set
            {
                m_Parameter = value;
            }
        }
        /// <summary>
        /// Exposes the channel spin box's decimal Minimum as an int; if the control throws on a
        /// value, the limit falls back to 1.
        /// </summary>
        public int MinDMXKanal
        {
            get
            {
                return Convert.ToInt32(numericUpDownCntTxChannel.Minimum);
            }
            set
            {
                try
                {
                    numericUpDownCntTxChannel.Minimum = value;
                }
                catch
                {
                    numericUpDownCntTxChannel.Minimum = 1;
                }
            }
        }


        public FormEditParameterDMXMaster(DMX2Sprache _Sprache, ProfileInfo4 _Profile, DMX2DeviceParameter _Parameter)
        {
            m_Sprache = _Sprache;
            m_Profile = _Profile;
            m_Parameter = _Parameter;
            
            InitializeComponent();

            // Max/Min Werte
            numericUpDownCntTxChannel.Maximum = Festwerte.AnzahlSendekanalMAX;
            numericUpDownCntTxChannel.Minimum = Festwerte.AnzahlSendekanalMIN;
            numericUpDownDelay.Maximum        = Festwerte.DelayMAX;
            numericUpDownDelay.Minimum        = Festwerte.DelayMIN;
        }

        //---------------------------------------

        private void FormEditParameterDMXMaster_Load(object sender, EventArgs e)
        {
            Translate();
            CopyParameterToForm();
        }

        // ---------------------------------------

        private void Translate()
        {
            // Form
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");

            // Controls
            System.Reflection.FieldInfo[] f;
            // Collects every non-public instance and static field of the runtime type, the m_
            // fields and components as well as the designer controls, and hands each field's value
            // to TranslateObject.
            f = this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic |
                                         System.Reflection.BindingFlags.Instance |
                                         System.Reflection.BindingFlags.Static);
            foreach (System.Reflection.FieldInfo fi in f)
            {
                m_Sprache.TranslateObject(this, fi.GetValue(this));
            }
        }
        //---------------------------------------
        private void CopyParameterToForm()
        {
            try
            {
                // NumericUpDown throws when a value lies outside Minimum..Maximum; the empty catch
                // keeps the control's current value, which OK will then compare and may write
                // back.
                numericUpDownDelay.Value = m_Parameter.Delay;
            }
            catch
            {
            }
         
            try
            {
                numericUpDownCntTxChannel.Value = m_Parameter.AnzahlSendekanal;
            }
            catch
            {
            }
        }
        //---------------------------------------

        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool bWasChanged = false;

            int Variable = Convert.ToInt32(numericUpDownDelay.Value);
            if (m_Parameter.Delay != Variable)
            {
                m_Parameter.Delay = Variable;
                bWasChanged = true;
            }

            Variable = Convert.ToInt32(numericUpDownCntTxChannel.Value);
            if (m_Parameter.AnzahlSendekanal != Variable)
            {
                m_Parameter.AnzahlSendekanal = Variable;
                bWasChanged = true;
            }

            // Setting DialogResult closes the modal form; Abort means OK was pressed but both
            // values matched, e.g. delay 5 and 3 channels left as they were.
            DialogResult = bWasChanged ? DialogResult.OK : DialogResult.Abort;
        }
    }
}
