/*
 * Lets the user pick master or slave and IP or RS232 with two radio-button pairs, exposed as
 * IsMaster and IsInterfaceIP. Both the constructor and the property setters go through the two
 * helpers that tick one button of a pair.
 */
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace DMXGateway2
{
    public partial class FormMasterSlave : Form
    {
        DMXGateway2.ALBEZO.Sprache.DMX2Sprache m_Sprache;

        public bool IsMaster
        {
            get
            {
                return radioButtonMaster.Checked;
            }
            set
            {
                SetRadioButtonsMasterSlave(value);
            }
        }

        public bool IsInterfaceIP
        {
            get
            {
                return radioButtonIP.Checked;
            }
            set
            {
                SetRadioButtonsRS232IP(value);
            }
        }


        /// <summary>
        /// Translate needs m_Sprache and the controls from InitializeComponent, so the initial
        /// choices are applied only afterwards.
        /// </summary>
        public FormMasterSlave(DMXGateway2.ALBEZO.Sprache.DMX2Sprache _Sprache,
            bool _InitMaster,
            bool _InitIP)
        {
            m_Sprache = _Sprache;
            InitializeComponent();
            Translate();
            SetRadioButtonsMasterSlave(_InitMaster);
            SetRadioButtonsRS232IP(_InitIP);
        }

        /// <summary>
        /// Defaults to master over RS232.
        /// </summary>
        public FormMasterSlave(DMXGateway2.ALBEZO.Sprache.DMX2Sprache _Sprache)
            : this(_Sprache, true, false)
        {}

        /// <summary>
        /// Only one button is checked; WinForms clears its partner in the same group box.
        /// </summary>
        private void SetRadioButtonsMasterSlave(bool _IsMAster)
        {
            if (_IsMAster)
                radioButtonMaster.Checked = true;
            else
                radioButtonSlave.Checked = true;
        }

        private void SetRadioButtonsRS232IP(bool _IsIP)
        {
            if (_IsIP)
                radioButtonIP.Checked = true;
            else
                radioButtonRS232.Checked = true;
        }

        private void Translate()
        {
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");
            // Hands every private field of this form, controls and others alike, to
            // TranslateObject.
            FieldInfo[] fields = this.GetType().GetFields(
            BindingFlags.NonPublic |
            BindingFlags.Static |
            BindingFlags.Instance);

            foreach (FieldInfo fi in fields)
                m_Sprache.TranslateObject(this, fi.GetValue(this));
        }
    }
}
