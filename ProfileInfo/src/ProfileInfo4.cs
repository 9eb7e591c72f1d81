/*
 * Layers two INI profiles with the same file name: a read-only one under the common
 * application-data folder and a writable one under the roaming application-data folder, both
 * inside <CompanyName>\<ProductName>. Reads look in the writable profile first, then the read-only
 * one, then the caller's default; writes go only to the writable profile. Open loads both and
 * wipes the writable profile when its Installation/ID differs from the read-only one, so Open must
 * precede any access, and Flush or Close persists changes. ProfileInfo4Treiber does the per-file
 * open, create, save and delete work over a ProfileIniArray.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace ProfileInfo
{
    public class ProfileInfo4
    {
        private ProfileInfo4Treiber m_ProfileInit = null;
        private ProfileInfo4Treiber m_ProfileData = null;

        public ProfileInfo4()
            : this(Application.ExecutablePath)
        {
        }

        /// <summary>
        /// Only the file name of _sAppDatei is used; its folder is replaced by the two special
        /// folders, so a path ending in Tool.exe yields Tool.ini in both profiles.
        /// </summary>
        public ProfileInfo4(String _sAppDatei)
        {
            String sIniName = Path.GetFileNameWithoutExtension(_sAppDatei) + ".ini";
            String sCompanyName = Application.CompanyName;
            String sProductName = Application.ProductName;

            //***File (CommonAppData)
            String sCommonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            //***File (ApplicationData = Roaming)
            String sRoamingPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            //*** Profil(s)
            if (sCompanyName == "") throw new Exception("no 'Application.CompanyName' defined");
            if (sProductName == "") throw new Exception("no 'Application.ProductName' defined");

            String sPfadInit;
            String sPfadData;
            sPfadInit = sCommonPath + Path.DirectorySeparatorChar + sCompanyName + Path.DirectorySeparatorChar + sProductName + Path.DirectorySeparatorChar + sIniName;
            m_ProfileInit = new ProfileInfo4Treiber(sPfadInit);
            // Read-only: Open does not create this file when missing, and Close never writes it
            // back.
            m_ProfileInit.ReadWrite = false;


            sPfadData = sRoamingPath + Path.DirectorySeparatorChar + sCompanyName + Path.DirectorySeparatorChar + sProductName + Path.DirectorySeparatorChar + sIniName;
            m_ProfileData = new ProfileInfo4Treiber(sPfadData);
            m_ProfileData.ReadWrite = true;
        }
        /// <summary>
        /// If the common profile has [Installation] ID=7 and the roaming one has no ID or ID=6, the
        /// roaming file is deleted and recreated holding only ID=7, discarding every user value. If
        /// both lack the key, both read as empty and nothing is reset.
        /// </summary>
        public void Open()
        {
            // * öffnen beider profile
            m_ProfileInit.Open();
            m_ProfileData.Open();


            // * vergleiche Init.ID mit Data.ID
            // * wenn ungleich dann mache RenewAll auf Data
            // * schreibe Init.ID nach Data.ID

            String sID1 = m_ProfileInit.getString("Installation", "ID", "");
            String sID2 = m_ProfileData.getString("Installation", "ID", "");
            if (sID1 != sID2)
            {
                m_ProfileData.RenewAll();
                m_ProfileData.putString("Installation", "ID", sID1);
                // Flushed at once so the new ID is on disk even if Close is never called.
                m_ProfileData.Flush();
            }

            return;
        }
        public void Flush()
        {
            m_ProfileData.Flush();

            return;
        }
        /// <summary>
        /// Only the writable profile is saved here, and only if it changed since its last load or
        /// save.
        /// </summary>
        public void Close()
        {
            // * schließen beider profile
            m_ProfileInit.Close();
            m_ProfileData.Close();

            return;
        }

        public String GetInitPath()
        {
            return m_ProfileInit.IniFile;
        }

        public String GetDataPath()
        {
            return m_ProfileData.IniFile;
        }


        /// <summary>
        /// The init value becomes the default for the data lookup: with init Color=Red and no data
        /// entry the result is Red, while a data entry Color=Blue wins.
        /// </summary>
        public String getString(String _sMajor, String _sMinor, String _sDefault)
        {
            String sTemp = m_ProfileInit.getString(_sMajor, _sMinor, _sDefault);
            sTemp = m_ProfileData.getString(_sMajor, _sMinor, sTemp);

            return sTemp;
        }
        /// <summary>
        /// Changes stay in memory until Flush or Close.
        /// </summary>
        public void setString(String _sMajor, String _sMinor, String _sData)
        {
            m_ProfileData.putString( _sMajor, _sMinor, _sData);
        }

        /// <summary>
        /// Absent or empty values count as missing; the default is then stored in the writable
        /// profile, where it shadows any later change to the same key in the read-only profile.
        /// </summary>
        public int getInt(String _sMajor, String _sMinor, int _nDefault)
        {
            String sTemp = this.getString(_sMajor, _sMinor, "");
            if (sTemp.Length == 0)
            {
                sTemp = String.Format("{0}", _nDefault);
                this.setString(_sMajor, _sMinor, sTemp);
                return _nDefault;
            }
            else
            {
                try
                {
                    int nVal = (int)Convert.ToInt64(sTemp);
                    return nVal;
                }
                catch
                {
                }
                return _nDefault;
            }
        }
        public void setInt(String _sMajor, String _sMinor, int _nData)
        {
            String sData = String.Format("{0}", _nData);
            this.setString(_sMajor, _sMinor, sData);
        }

        public Boolean getBool(String _sMajor, String _sMinor, Boolean _fDefault)
        {
            int nDefault = _fDefault ? 1 : 0;
            int nRet = this.getInt(_sMajor, _sMinor, nDefault);
            return (nRet != 0);
        }
        public void setBool(String _sMajor, String _sMinor, Boolean _fData)
        {
            this.setInt(_sMajor, _sMinor, _fData ? 1 : 0);
        }

        /// <summary>
        /// Formatting and parsing both use the current culture, so 1.5 may be stored as "1,5"; text
        /// that fails to parse under the current culture returns the default without being
        /// overwritten.
        /// </summary>
        public Double getFloat(String _sMajor, String _sMinor, Double _lftDefault)
        {
            String sTemp = this.getString(_sMajor, _sMinor, "");
            if (sTemp.Length == 0)
            {
                sTemp = String.Format("{0}", _lftDefault);
                this.setString(_sMajor, _sMinor, sTemp);
                return _lftDefault;
            }
            else
            {
                try
                {
                    Double lftVal = Convert.ToDouble(sTemp);
                    return lftVal;
                }
                catch
                {
                }
                return _lftDefault;
            }
        }
        public void setFloat(String _sMajor, String _sMinor, Double _lftData)
        {
            String sData = String.Format("{0}", _lftData);
            this.setString(_sMajor, _sMinor, sData);
        }
    }


    /// <summary>
    /// Owns one INI file path, its read/write flag and the in-memory ProfileIniArray. ReadWrite
    /// must be set before Open, which creates the file only when writable, and before Close, which
    /// saves only when writable.
    /// </summary>
    internal class ProfileInfo4Treiber
    {
        private string m_sFile;

        private bool m_fReadWrite;
        public bool ReadWrite
        {
            get { return m_fReadWrite; }
            set { m_fReadWrite = value; }
        }

        private bool m_fOpen;

        private ProfileIniArray m_IniArray;

        public string IniFile
        {
            get { return m_sFile; }
        }

        public ProfileInfo4Treiber(string _sFile)
        {
            m_sFile = _sFile;
            m_fReadWrite = false;
            m_fOpen = false;
            m_IniArray = new ProfileIniArray();
        }

        internal void NewDatabase()
        {
            m_IniArray = new ProfileIniArray();
            m_IniArray.Open(m_sFile);
            m_fOpen = true;
        }

        /// <summary>
        /// Deletes the file on disk, then loads from the now missing file, leaving an empty, open
        /// in-memory profile; a later Flush or Close writes a new file.
        /// </summary>
        internal void RenewAll()
        {
            m_IniArray.Delete();
            this.NewDatabase();
        }

        internal void Open()
        {
            System.Diagnostics.Trace.WriteLine(String.Format("ProfileInfo4Treiber.Open({0})", m_sFile));

            String sExcept = "";
            String sDir = "";
            // Reopening closes first, which saves pending changes of a writable profile.
            if (m_fOpen) Close();
            if (m_fReadWrite)     //read/write
            {
                // A missing writable file is created empty together with its folders so later
                // saves have a target; directory or file errors are rethrown as a plain Exception
                // naming the path.
                if (!System.IO.File.Exists(m_sFile))
                {
                    try
                    {
                        sDir = Path.GetDirectoryName(m_sFile);
                        System.IO.Directory.CreateDirectory(sDir);
                    }
                    catch
                    {
                        sExcept = "Cannot create Dir '" + sDir + "'!";
                        throw new Exception(sExcept);
                    }
                    try
                    {
                        //	CreateCompleteFile
                        using (System.IO.StreamWriter Writer = new System.IO.StreamWriter(m_sFile))
                        {
                            Writer.Flush();
                            Writer.Close();
                        }
                    }
                    catch
                    {
                        sExcept = "Cannot create File '" + m_sFile + "'!";
                        throw new Exception(sExcept);
                    }
                }
            }
            // A missing read-only file simply yields an empty profile.
            NewDatabase();
        }
        internal void Flush()
        {
            System.Diagnostics.Trace.WriteLine(String.Format("ProfileInfo4Treiber.Flush({0})", m_sFile));
            m_IniArray.Flush();
        }
        internal void Close()
        {
            System.Diagnostics.Trace.WriteLine(String.Format("ProfileInfo4Treiber.Close({0})", m_sFile));
            // Does nothing when not open, so a second Close writes nothing.
            if (!m_fOpen) return;

            if ((m_IniArray) != null)
            {
                m_IniArray.Close(m_fReadWrite);
            }
            m_fOpen = false;
        }

        internal String getString(String _sMajor, String _sMinor, String _sDefault)
        {
            return m_IniArray.Read(_sMajor, _sMinor, _sDefault);
        }

        internal Boolean putString(String _sMajor, String _sMinor, String _sData)
        {
            return m_IniArray.Write(_sMajor, _sMinor, _sData);
        }
    }    
}
