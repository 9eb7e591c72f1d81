/*
 * Dialog that edits one DMXGruppe: value range, dim speeds, name, start channel and channel count.
 * On Load it translates its texts, copies the group's values into the controls, and disables the
 * value and dim boxes unless the group is a master. The start channel is shown one-based and
 * stored zero-based. BestimmeAnzahlKanalMaximum keeps the limits of the start and count controls
 * in step each time the start changes. OK writes back only the values that differ.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using ProfileInfo;

using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.DMX
{
    public partial class FormEditDmxGruppenParameter : Form
    {
        private ProfileInfo4 m_Profile;
        private DMX2Sprache m_Sprache;

        /// <summary>
        /// The group is edited in place: the OK handler writes straight into it, and CopyDataToForm
        /// may already raise its AnzahlKanal before the user confirms.
        /// </summary>
        private DMXGruppe m_DMXGruppe;
        /// <summary>
        /// Decides whether the value and dim settings can be edited.
        /// </summary>
        private bool m_IsMaster;

        public FormEditDmxGruppenParameter(ProfileInfo4 _Profile, DMX2Sprache _Sprache, DMXGruppe _DMXGruppe, bool _IsMaster)
        {
            // Parameter merken
            m_Profile = _Profile;
            m_Sprache = _Sprache;
            m_DMXGruppe = _DMXGruppe;
            m_IsMaster = _IsMaster;

            // das Formular initialisieren
            InitializeComponent();
        }

        //==========================================================
        // Laden des Formulars.
        //==========================================================

        private void FormEditDmxGruppenParameter_Load(object sender, EventArgs e)
        {
            // Sprachanpassung
            this.Translate();

            // Daten von der Datenbasis in das Fenster uebertragen
            this.CopyDataToForm();

            // wenn die DMXGruppe keine Master ist, die Einstellungen "Wert" und "Dimmen" sperren
            this.groupBoxWert.Enabled = this.m_IsMaster;
            this.groupBoxDimmen.Enabled = this.m_IsMaster;
        }

        //==========================================================
        // anpassen der Bezeichnungen in der Sprache der Anwendung
        //==========================================================

        private void Translate()
        {
            // The caption is looked up under the form's Name.
            this.Text = this.m_Sprache.TranslateText(this.Name, "Caption");

            //----------------------------------------------------------
            FieldInfo[] fieldInfo = this.GetType().GetFields(
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);

            // Every non-public field declared on this form is handed to TranslateObject together
            // with the form. That covers the designer's controls, but also components, m_Profile,
            // m_Sprache, m_DMXGruppe and m_IsMaster.
            foreach (FieldInfo fi in fieldInfo)
            {
                this.m_Sprache.TranslateObject(this, fi.GetValue(this));
            }
        }
        
        //==========================================================
        private void CopyDataToForm()
        {
            // Limits are set before Value because NumericUpDown throws when Value lies outside
            // Minimum..Maximum, so a stored value outside 0..255 throws here.
            this.numericUpDownMin.Minimum = 0;
            this.numericUpDownMin.Maximum = 255;
            this.numericUpDownMin.Value = this.m_DMXGruppe.Parameter.MinWert;

            this.numericUpDownMax.Minimum = 0;
            this.numericUpDownMax.Maximum = 255;
            this.numericUpDownMax.Value = this.m_DMXGruppe.Parameter.MaxWert;

            this.numericUpDownAuf.Minimum = 0;
            this.numericUpDownAuf.Maximum = 255;
            this.numericUpDownAuf.Value = this.m_DMXGruppe.Parameter.DimGeschwAuf;

            this.numericUpDownAb.Minimum = 0;
            this.numericUpDownAb.Maximum = 255;
            this.numericUpDownAb.Value = this.m_DMXGruppe.Parameter.DimGeschwAb;

            //----------------------------------------------------------
            this.textBoxName.Text = this.m_DMXGruppe.Name;

            this.numericUpDownStartKanal.Minimum = 1;
            // This runs before the start value is set, so the start control already has its upper
            // limit; the count limit computed here uses the start control's current value.
            this.BestimmeAnzahlKanalMaximum();
            // A negative stored start is shown as channel 1; otherwise the zero-based value is
            // shifted, so 0 shows as 1 and 9 as 10.
            if (this.m_DMXGruppe.StartKanal < 0)
                this.numericUpDownStartKanal.Value = 1;
            else 
                this.numericUpDownStartKanal.Value = this.m_DMXGruppe.StartKanal + 1;

            // die Anzahl der Kanaele fuer die Dimmung kann nicht kleiner sein
            // als die Anzahl der Kanaele auf der Verbindung
            int devKanaele = this.m_DMXGruppe.cntDMXChannel;
            int devMaxKanaele = this.m_DMXGruppe.maxDMXChannel;
            // The larger of the two device channel counts becomes the lower bound; for example, 3
            // and 5 give 5.
            int minKanaele = (devKanaele > devMaxKanaele) ? devKanaele : devMaxKanaele;

            this.numericUpDownAnzahlKanal.Minimum = minKanaele;
            this.numericUpDownAnzahlKanal.Maximum = Festwerte.AnzahlSendekanalMAX;
            // A stored count below that bound is raised in the group itself, even if the dialog is
            // later cancelled.
            if (this.m_DMXGruppe.AnzahlKanal < minKanaele)
                this.m_DMXGruppe.AnzahlKanal = minKanaele;

            this.numericUpDownAnzahlKanal.Value = this.m_DMXGruppe.AnzahlKanal;
            // This runs again because the count's Maximum was just reset to AnzahlSendekanalMAX;
            // it restores the limit for the actual start, and NumericUpDown lowers a count that
            // lies above the new Maximum.
            this.BestimmeAnzahlKanalMaximum();
        }

        //==========================================================
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // isChanged decides the result: OK if any field was written, otherwise Abort, so the
            // caller can tell an OK without changes from Cancel. Setting DialogResult also closes
            // the modal dialog.
            bool isChanged = false;

            // Each value is written back only when it differs from the group's value.
            int iTmpMin = Convert.ToInt32(this.numericUpDownMin.Value);
            if (this.m_DMXGruppe.Parameter.MinWert != iTmpMin)
            {
                this.m_DMXGruppe.Parameter.MinWert = iTmpMin;
                isChanged = true;
            }

            int iTmpMax = Convert.ToInt32(this.numericUpDownMax.Value);
            if (this.m_DMXGruppe.Parameter.MaxWert != iTmpMax)
            {
                this.m_DMXGruppe.Parameter.MaxWert = iTmpMax;
                isChanged = true;
            }

            int iTmpAuf = Convert.ToInt32(this.numericUpDownAuf.Value);
            if (this.m_DMXGruppe.Parameter.DimGeschwAuf != iTmpAuf)
            {
                this.m_DMXGruppe.Parameter.DimGeschwAuf = iTmpAuf;
                isChanged = true;
            }

            int iTmpAb = Convert.ToInt32(this.numericUpDownAb.Value);
            if (this.m_DMXGruppe.Parameter.DimGeschwAb != iTmpAb)
            {
                this.m_DMXGruppe.Parameter.DimGeschwAb = iTmpAb;
                isChanged = true;
            }

            //----------------------------------------------------------
            if (this.m_DMXGruppe.Name != this.textBoxName.Text)
            {
                this.m_DMXGruppe.Name = this.textBoxName.Text;
                isChanged = true;
            }

            // The one-based channel in the control is stored zero-based, so 1 becomes 0.
            int iStartKanal = Convert.ToInt32(this.numericUpDownStartKanal.Value) - 1;
            if (this.m_DMXGruppe.StartKanal != iStartKanal)
            {
                this.m_DMXGruppe.StartKanal = iStartKanal;
                isChanged = true;
            }

            int iAnzahlKanal = Convert.ToInt32(this.numericUpDownAnzahlKanal.Value);
            if (this.m_DMXGruppe.AnzahlKanal != iAnzahlKanal)
            {
                this.m_DMXGruppe.AnzahlKanal = iAnzahlKanal;
                isChanged = true;
            }

            //----------------------------------------------------------
            if (isChanged)
                this.DialogResult = DialogResult.OK;
            else
                this.DialogResult = DialogResult.Abort;
        }

        //==========================================================
        private void numericUpDownAnzahlKanal_ValueChanged(object sender, EventArgs e)
        {
        }

        //==========================================================
        private void numericUpDownStartKanal_ValueChanged(object sender, EventArgs e)
        {
            // A new start changes how many channels may follow it.
            this.BestimmeAnzahlKanalMaximum();
        }

        //==========================================================
        private void BestimmeAnzahlKanalMaximum()
        {
            // die Anzahl der Kanaele fuer die Dimmung kann nicht kleiner sein
            // als die Anzahl der Kanaele auf der Verbindung
            int devKanaele = this.m_DMXGruppe.cntDMXChannel;
            int devMaxKanaele = this.m_DMXGruppe.maxDMXChannel;
            int minKanaele = (devKanaele > devMaxKanaele) ? devKanaele : devMaxKanaele;

            // The highest allowed start still leaves room for the minimum channel count, because
            // start MAX - min + 1 plus min channels ends exactly at MAX.
            this.numericUpDownStartKanal.Maximum = Festwerte.AnzahlSendekanalMAX - minKanaele + 1;

            // the group must end at the last channel: start S allows at most MAX - S + 1 channels
            int startKanal = Convert.ToInt32(this.numericUpDownStartKanal.Value);
            // For example, start 10 allows AnzahlSendekanalMAX - 9 channels.
            this.numericUpDownAnzahlKanal.Maximum = Festwerte.AnzahlSendekanalMAX - startKanal + 1;
        }
    }
}
