using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;

namespace DMXGateway2
{
    public partial class FormAbout : Form
    {
        DMXGateway2.ALBEZO.Sprache.DMX2Sprache m_Sprache;

        public FormAbout(DMXGateway2.ALBEZO.Sprache.DMX2Sprache _Sprache)
        {
            m_Sprache = _Sprache;

            InitializeComponent();
            // The label stays in the designer layout but is never shown.
            labelEntwicklung.Visible = false;
        }

        private void FormAbout_Load(object sender, EventArgs e)
        {
            // Runs before the labels are filled, so the values set below replace any translated
            // text.
            Translate();

            this.labelName.Text = Application.ProductName;
            string[] sVersion = Application.ProductVersion.Split('.');
            this.labelVersion.Text =
                sVersion[0] + "." + sVersion[1] +
                " (Build " + sVersion[3] + ")";
            this.labelCopyright.Text = Festwerte.COPY_RIGHT;
        }

        private void Translate()
        {
            this.Text = m_Sprache.TranslateText(this.Name, "Caption");
            // Reflection collects the private and static fields, which hold the designer controls,
            // so each control is passed to TranslateObject without being named.
            FieldInfo[] fields = this.GetType().GetFields(
            BindingFlags.NonPublic |
            BindingFlags.Static |
            BindingFlags.Instance);

            foreach (FieldInfo fi in fields)
                m_Sprache.TranslateObject(this, fi.GetValue(this));
        }
    }
}
