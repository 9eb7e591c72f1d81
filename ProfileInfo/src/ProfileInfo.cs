/*
 * Wraps one INI profile file for a Windows Forms application behind typed string, int and bool
 * accessors. One constructor builds the path from a special folder, the application's company and
 * product names and the executable name; the other takes an explicit path. Every call is then
 * forwarded to a ProfileIniDatei. Callers set ReadWrite, call Open, read and write values, then
 * Flush or Close to persist; int and bool values are stored as decimal text through the string
 * methods.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ProfileInfo
{
    public class ProfileInfo
    {
        #region Konstanten
        private const String constClassName = "ProfileInfo";

        public const String constHKEY_CURRENT_USER = "HKEY_CURRENT_USER";
        public const String constHKEY_LOCAL_MASHINE = "HKEY_LOCAL_MASHINE";
        public const String constHKEY_USERS = "HKEY_USERS\t";
        public const String constHKEY_CURRENT_CONFIG = "HKEY_CURRENT_CONFIG";
        public const String constHKEY_CLASS_ROOTE = "HKEY_CLASS_ROOTE";

        #endregion
        #region Variablen

        private ProfileIniDatei m_ProfileIniDatei = null;

        private enumPos m_Pos = enumPos.RoamingAppData;

        #endregion
        /// <summary>
        /// Forwarded to the underlying file object, whose default is false; it must be true before
        /// Open for a missing file to be created and before Close for changes to be saved.
        /// </summary>
        public bool ReadWrite
        {
            get
            {
                return m_ProfileIniDatei.ReadWrite;
            }
            set 
            {
                m_ProfileIniDatei.ReadWrite = value;
            }
        }
        #region Konstruktor / Init
        public ProfileInfo()
            : this(enumPos.RoamingAppData)
        {
        }
        public enum enumPos
        {
            File,
            CommonAppData,
            RoamingAppData,
            LocalAppData
        }
        /// <summary>
        /// Builds &lt;folder&gt;\&lt;CompanyName&gt;\&lt;ProductName&gt;\&lt;exe name&gt;.ini; for
        /// an executable Tool.exe and RoamingAppData this is the roaming application-data folder,
        /// then the two names, then Tool.ini. Empty company or product names throw before any path
        /// is built.
        /// </summary>
        public ProfileInfo(enumPos _Pos)
        {
            m_Pos = _Pos;
            String sPath = String.Empty;
            String sCompanyName = Application.CompanyName;
            String sProductName = Application.ProductName;
            String sIniName = System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".ini";

            if (sCompanyName == String.Empty) throw new Exception("'Application.CompanyName' is not defined!");
            if (sProductName == String.Empty) throw new Exception("'Application.ProductName' is not defined!");

            switch (m_Pos)
            {
                case enumPos.CommonAppData:
                    {
                        sPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    } break;
                case enumPos.RoamingAppData:
                    {
                        sPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    } break;
                case enumPos.LocalAppData:
                    {
                        sPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    } break;
                // enumPos.File has no folder, so it lands here; that position is set only by the
                // path constructor.
                default:
                    {
                        throw new Exception("internal error");
                    }
            }
            sPath = sPath + Path.DirectorySeparatorChar + sCompanyName + Path.DirectorySeparatorChar + sProductName + Path.DirectorySeparatorChar + sIniName;
            // Only the path is stored; nothing is read until Open.
            m_ProfileIniDatei = new ProfileIniDatei(sPath);
        }

        public ProfileInfo(String _sPath)
        {
            m_Pos = enumPos.File;
            m_ProfileIniDatei = new ProfileIniDatei(_sPath);
        }
        #endregion
        #region Open/Close
        public String getPath()
        {
            return m_ProfileIniDatei.Pfad;

        }
        public void New()
        {
            m_ProfileIniDatei.New();
        }
        public void Open()
        {
            m_ProfileIniDatei.Open();
        }
        public void Flush()
        {
            m_ProfileIniDatei.Flush();
        }
        public void Close()
        {
            m_ProfileIniDatei.Close();
        }
        #endregion
        #region String
        /// <summary>
        /// Any exception from the underlying file, for example when it was never opened and holds
        /// no data, is shown in a warning box titled with the class name, and the default is
        /// returned.
        /// </summary>
        public String getString(String _sMajor, String _sMinor, String _sDefault)
        {
            String sRet = _sDefault;

            try
            {
                sRet = m_ProfileIniDatei.getString(_sMajor, _sMinor, _sDefault);

            }
            catch (System.Exception sx)
            {
                sRet = _sDefault;
                System.Windows.Forms.MessageBox.Show(sx.Message, constClassName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

            }
            return sRet;

        }
        public void putString(String _sMajor, String _sMinor, String _sData)
        {
            try
            {
                m_ProfileIniDatei.putString(_sMajor, _sMinor, _sData);
            }
            catch (System.Exception sx)
            {
                System.Windows.Forms.MessageBox.Show(sx.Message, constClassName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        #endregion
        #region Int
        /// <summary>
        /// Reads through getString with an empty default, so an absent key and a key stored with an
        /// empty value both count as missing; then the default is written back as text, e.g.
        /// default 5 stores "5", and returned.
        /// </summary>
        public int getInt(String _sMajor, String _sMinor, int _nDefault)
        {
            String sTemp = getString(_sMajor, _sMinor, "");
            if (sTemp.Length == 0)
            {
                sTemp = String.Format("{0}", _nDefault);
                putString(_sMajor, _sMinor, sTemp);
                return _nDefault;
            }
            else
            {
                // Parsed as a 64-bit integer and narrowed to int; text such as "abc" or "1.5"
                // makes Convert throw and falls through to the default, leaving the stored text
                // unchanged.
                try
                {
                    Int32 nVal = (Int32)Convert.ToInt64(sTemp);
                    return nVal;
                }
                catch
                {
                }
                return _nDefault;
            }
        }
        public void putInt(String _sMajor, String _sMinor, int _nData)
        {
            String sData = String.Format("{0}", _nData);
            putString(_sMajor, _sMinor, sData);
        }
        #endregion
        #region Bool
        /// <summary>
        /// Stored as 1 or 0 through the int accessors; any stored nonzero integer such as "-3"
        /// reads as true, and unparsable text yields the default.
        /// </summary>
        public Boolean getBool(String _sMajor, String _sMinor, Boolean _fDefault)
        {
            int nDefault = _fDefault ? 1 : 0;
            int nRet = getInt(_sMajor, _sMinor, nDefault);
            return (nRet != 0);
        }
        public void putBool(String _sMajor, String _sMinor, Boolean _fData)
        {
            int nData = _fData ? 1 : 0;
            putInt(_sMajor, _sMinor, nData);
        }
        #endregion
    }
}
