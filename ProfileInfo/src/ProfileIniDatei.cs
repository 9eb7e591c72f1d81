/*
 * Manages one INI file for ProfileInfo: it keeps the path and a read/write flag, creates a missing
 * writable file with its folders on Open, and forwards reads, writes, flush and close to a
 * ProfileIniArray loaded from that file. Open must come before any access, since the array exists
 * only after New.
 */
using System;

namespace ProfileInfo
{
    public class ProfileIniDatei
    {
        private string m_sPath;
        public string Pfad
        {
            get { return m_sPath; }
        }

        private bool m_fOpen = false;

        private bool m_fReadWrite = false;
        public bool ReadWrite
        {
            get { return m_fReadWrite; }
            set { m_fReadWrite = value; }
        }

        private ProfileIniArray m_IniArray = null;

        public ProfileIniDatei(string _sPath)
        {
            m_sPath = _sPath;
            m_fReadWrite = false;
            m_fOpen = false;
            m_IniArray = null;
        }
        /// <summary>
        /// Loads the file afresh into a new array and marks it open; a missing file gives an empty
        /// profile.
        /// </summary>
        public void New()
        {
            this.m_IniArray = null;
            m_IniArray = new ProfileIniArray();
            m_IniArray.Open(m_sPath);
            m_fOpen = true;
        }
        public void Open()
        {
            String sExcept = "";
            String sDir = "";
            // An open file is closed first, which saves it when writable.
            if (m_fOpen) Close();
            try
            {
                if (m_fReadWrite)     //read/write
                {
                    if (!System.IO.File.Exists(m_sPath))
                    {
                        try
                        {
                            sDir = System.IO.Path.GetDirectoryName(m_sPath);
                            // A bare file name such as Tool.ini has an empty directory part, so no
                            // folder is created and the file is made relative to the current
                            // directory.
                            if (!String.IsNullOrEmpty(sDir)) System.IO.Directory.CreateDirectory(sDir);
                        }
                        catch
                        {
                            sExcept = "Cannot create Dir '" + sDir + "'!";
                            throw new Exception(sExcept);
                        }
                        try
                        {
                            //	CreateCompleteFile
                            using (System.IO.StreamWriter Writer = new System.IO.StreamWriter(m_sPath))
                            {
                                Writer.Flush();
                                Writer.Close();
                            }
                        }
                        catch
                        {
                            sExcept = "Cannot create File '" + m_sPath + "'!";
                            throw new Exception(sExcept);
                        }
                    }
                }
                New();
            }
            catch
            {
                throw;
            }
        }
        public void Flush()
        {
            m_IniArray.Flush();
        }
        /// <summary>
        /// Saves only when ReadWrite is true and data changed; a second call does nothing.
        /// </summary>
        public void Close()
        {
            if (!m_fOpen) return;

            if ((m_IniArray) != null)
            {
                m_IniArray.Close(m_fReadWrite);
            }
            m_fOpen = false;
        }

        public String getString(String _sMajor, String _sMinor, String _sDefault)
        {
            return m_IniArray.Read(_sMajor, _sMinor, _sDefault);
        }

        public Boolean putString(String _sMajor, String _sMinor, String _sData)
        {
            return m_IniArray.Write(_sMajor, _sMinor, _sData);
        }
    }
}
