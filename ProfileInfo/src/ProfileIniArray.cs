/*
 * Holds an INI file in memory as a singly linked list of sections, each heading a singly linked
 * list of name=value entries, and reads and writes it as text. Lookups and updates walk the lists
 * recursively and append a missing section or entry at the tail, so file order is kept and new
 * items go to the end. ProfileIniArray tracks the file path and a dirty flag. Open loads the file,
 * Write sets the flag only when something actually changed, and Flush or Close rewrite the whole
 * file only while the flag is set.
 */
using System;
using System.IO;

namespace ProfileInfo
{
    /// <summary>
    /// One section node: m_Minor heads its entry list and m_Next links to the following section.
    /// </summary>
    public class ProfileIniArrayMajor
    {
        public String m_sName;
        public ProfileIniArrayMinor m_Minor;
        public ProfileIniArrayMajor m_Next;
        public ProfileIniArrayMajor(String _sMajor)
        {
            m_sName = _sMajor;
            m_Next = null;
            m_Minor = null;
        }
        public ProfileIniArrayMajor(String _sMajor, String _sMinor, String _sValue)
        {
            m_sName = _sMajor;
            m_Next = null;
            m_Minor = new ProfileIniArrayMinor(_sMinor, _sValue);
        }
        //SimpleEntry
        public Boolean Update(string _sMajor, string _sMinor, string _sValue)
        {
            if (m_sName == _sMajor)
            {
                if (m_Minor != null)
                {
                    return m_Minor.Update(_sMinor, _sValue);
                }
                else
                {
                    m_Minor = new ProfileIniArrayMinor(_sMinor, _sValue);
                    return true;
                }
            }
            else
            {
                if (m_Next != null)
                {
                    return m_Next.Update(_sMajor, _sMinor, _sValue);
                }
                else
                {
                    m_Next = new ProfileIniArrayMajor(_sMajor, _sMinor, _sValue);
                    return true;
                }
            }
        }

        /// <summary>
        /// Writes this section's header and entries, then recurses into the following sections, so
        /// output order equals list order. A section with an empty name is written as [] and reads
        /// back as empty.
        /// </summary>
        public Boolean Write(StreamWriter _Writer)
        {
            Boolean fRet = false;
            _Writer.WriteLine("[" + m_sName + "]");
            if (m_Minor != null)
            {
                if (m_Minor.Write(_Writer))
                {
                    fRet = true;
                }
            }
            if (m_Next != null)
            {
                if (m_Next.Write(_Writer))
                {
                    fRet = true;
                }
            }
            return fRet;
        }

        /// <summary>
        /// Returns the default when either the section or the entry is absent; recursion depth
        /// grows with the number of sections before the match.
        /// </summary>
        public String Read(string _sMajor, string _sMinor, string _sDefault)
        {
            String sRet = _sDefault;
            if (m_sName == _sMajor)
            {
                if (m_Minor != null)
                {
                    return m_Minor.Read(_sMinor, _sDefault);
                }
                else
                {
                    return _sDefault;
                }
            }
            else
            {
                if (m_Next != null)
                {
                    return m_Next.Read(_sMajor, _sMinor, _sDefault);
                }
                else
                {
                    return _sDefault;
                }
            }
        }
    }

    public class ProfileIniArrayMinor
    {
        public String m_sName;
        public String m_sValue;
        public ProfileIniArrayMinor m_Next;
        public ProfileIniArrayMinor(String _sName, String _sValue)
        {
            m_sName = _sName;
            m_sValue = _sValue;
            m_Next = null;
        }
        /// <summary>
        /// Returns false when the entry exists with the same value, which keeps the owner's dirty
        /// flag unset; writing Color=Red over Color=Red changes nothing, and a later Flush skips
        /// the file.
        /// </summary>
        public bool Update(string _sName, string _sValue)
        {
            if (m_sName == _sName)
            {
                if (m_sValue != _sValue)
                {
                    m_sValue = _sValue;

                    return true;
                }
                else return false;
            }
            else
            {
                if (m_Next != null)
                {
                    return m_Next.Update(_sName, _sValue);
                }
                else
                {
                    m_Next = new ProfileIniArrayMinor(_sName, _sValue);
                    return true;
                }
            }
        }

        /// <summary>
        /// Writes name=value with no spaces, then continues with the following entries; the result
        /// is true because at least this entry was written.
        /// </summary>
        public Boolean Write(StreamWriter _Writer)
        {
            Boolean fRet = false;
            String sTemp = m_sName + "=" + m_sValue;
            _Writer.WriteLine(sTemp);
            fRet = true;
            if (m_Next != null)
            {
                if (m_Next.Write(_Writer))
                {
                    fRet = true;
                }
            }
            return fRet;
        }

        public String Read(string _sMinor, string _sDefault)
        {
            String sRet = _sDefault;
            if (m_sName == _sMinor)
            {
                sRet = m_sValue;
            }
            else
            {
                if (m_Next != null)
                {
                    sRet = m_Next.Read(_sMinor, _sDefault);
                }
                else
                {
                    sRet = _sDefault;
                }
            }
            return sRet;
        }
    }

    public class ProfileIniArray
    {
        private Boolean m_fDirty;

        private String m_sFile;

        private ProfileIniArrayMajor m_Majors = null;

        public ProfileIniArray()
        {
            m_Majors = null;
            m_fDirty = false;
        }

        /// <summary>
        /// Returns false for a missing file or when no entry was added or changed. Each line is
        /// trimmed and blank lines are skipped. A line starting with [ and ending with ] sets the
        /// current section. Any other line counts only if it contains =, so lines such as ;
        /// comments are dropped.
        /// </summary>
        private Boolean LoadFromFile(string _sFile)
        {
            Boolean fRet = false;

            if (!File.Exists(_sFile))
            {
                return false;
            }

            try
            {
                String sStr;
                String sMajor;
                String sMinor;
                String sName;
                String sValue;
                String sLeft1;
                String sRight1;
                int nIdx;

                using (StreamReader Reader = new StreamReader(_sFile))
                {
                    sStr = "";
                    sMajor = "";
                    sMinor = "";
                    sName = "";

                    while (Reader.Peek() >= 0)
                    {
                        //do while value
                        {
                            sStr = Reader.ReadLine();
                            sStr = sStr.Trim();
                            if (sStr != "")
                            {
                                sLeft1 = sStr.Substring(0, 1);
                                sRight1 = sStr.Substring(sStr.Length - 1, 1);
                                if ((sLeft1 == "[") && (sRight1 == "]"))
                                {
                                    sMajor = sStr.Substring(1, sStr.Length - 2);
                                }
                                else
                                {
                                    // Split at the first = without trimming the parts: "a = b=c"
                                    // gives name "a " and value " b=c". Entries before any section
                                    // header go into a section with an empty name.
                                    nIdx = sStr.IndexOf("=");
                                    if (nIdx != -1)
                                    {
                                        sName = sStr.Substring(0, nIdx);
                                        sValue = sStr.Substring(nIdx + 1);
                                        if (m_Majors != null)
                                        {
                                            // A repeated name within a section overwrites the
                                            // earlier value, so the last occurrence wins.
                                            if (m_Majors.Update(sMajor, sName, sValue))
                                            {
                                                fRet = true;
                                            }
                                        }
                                        else
                                        {
                                            m_Majors = new ProfileIniArrayMajor(sMajor, sName, sValue);
                                            fRet = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                m_fDirty = false;

            }
            catch
            {
                fRet = false;
            }
            return fRet;
        }
        /// <summary>
        /// Returns false without touching the file when nothing changed or nothing is held;
        /// otherwise the whole file is replaced, and the dirty flag is cleared only after the write
        /// succeeds.
        /// </summary>
        private bool SaveToFile(string _sFile)
        {
            Boolean fRet = false;
            try
            {
                if (m_fDirty == false)
                {
                    return false;
                }

                if (m_Majors == null)
                {
                    return false;
                }

                using (StreamWriter Writer = new StreamWriter(_sFile))
                {
                    fRet = m_Majors.Write(Writer);
                }

                m_fDirty = false;

            }
            catch
            {
                fRet = false;
            }
            return fRet;
        }
        public bool Flush()
        {
            return this.SaveToFile(this.m_sFile);
        }
        /// <summary>
        /// Discards the in-memory data before loading, so reopening reflects the current disk
        /// content; the freshly loaded data starts clean.
        /// </summary>
        public bool Open(string _sFile)
        {
            m_sFile = _sFile;

            Boolean fRet = false;
            m_Majors = null;
            fRet = LoadFromFile(this.m_sFile);
            m_fDirty = false;
            return fRet;
        }
        /// <summary>
        /// Saves only for a writable caller, then forgets both data and path, so reads return
        /// defaults until Open is called again.
        /// </summary>
        public bool Close(bool _fReadWrite)
        {
            Boolean fRet = false;
            if (_fReadWrite)
            {
                fRet = SaveToFile(this.m_sFile);
            }
            m_Majors = null;
            this.m_sFile = null;
            m_fDirty = false;
            return fRet;
        }

        /// <summary>
        /// Removes the file at the current path but leaves the in-memory entries and the dirty flag
        /// unchanged.
        /// </summary>
        public void Delete()
        {
            if (System.IO.File.Exists(this.m_sFile))
            {
                System.IO.File.Delete(this.m_sFile);
            }
        }

        /// <summary>
        /// The data is marked dirty only when the value is new or different.
        /// </summary>
        public Boolean Write(String _sMajor, String _sMinor, String _sValue)
        {
            Boolean fRet = false;
            if (m_Majors != null)
            {
                fRet = m_Majors.Update(_sMajor, _sMinor, _sValue);
            }
            else
            {
                m_Majors = new ProfileIniArrayMajor(_sMajor, _sMinor, _sValue);
                fRet = true;
            }
            if (fRet) m_fDirty = true;
            return fRet;
        }

        public String Read(String _sMajor, String _sMinor, String _sDefault)
        {
            String sRet = _sDefault;
            if (m_Majors != null)
            {
                sRet = m_Majors.Read(_sMajor, _sMinor, _sDefault);
            }
            else
            {
                sRet = _sDefault;
            }
            return sRet;
        }
    }
}
