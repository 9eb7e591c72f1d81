/*
 * Writes timestamped text lines to a log file in the user's application-data folder, filtered by a
 * level that runs from Off through Debug. The constructor only fixes the file path. The file is
 * opened when Level leaves Off and closed when Level returns to Off, so nothing is written until a
 * non-Off level is assigned. The putInfo overloads check the level through doCheckLevel and then
 * format through the private writeInfo. That method hands the finished line to the public
 * writeInfo, which flushes each line at once.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DMXGateway2.ALBEZO.Log
{   
    public class Log {
        /// <summary>
        /// Order matters: doCheckLevel compares levels numerically, so a higher value means more
        /// detail.
        /// </summary>
        public enum enumLevel {
            Off     = 0,
            Error   = 1,
            Warning = 2,
            Info    = 3,
            Debug   = 4
        };
        
        /// <summary>
        /// Starts at Off, the enum's zero value, so the file stays closed until Level is set.
        /// </summary>
        private enumLevel m_Level;
        public enumLevel Level {
            get {
                return m_Level;
            }
            // The change message is written before Close and after Open, so it lands in the file
            // in both directions. Assigning the current level again writes nothing.
            set {
                if(value == enumLevel.Off) {
                    if(m_Level != value) {
                        LogLevelChanged(m_Level, value);
                        Close();
                    }
                }
                else if(m_Level == enumLevel.Off) {
                    Open();
                    // m_Level is still Off at this point, so the line reads for example 'o/o:
                    // LogLevel o -> i'.
                    LogLevelChanged(m_Level, value);
                }
                else {
                    if(m_Level != value) {
                        LogLevelChanged(m_Level, value);
                    }
                }
                m_Level = value;
            }
        }
        private string m_sPath = "";

        private StreamWriter m_swLog;
        /// <summary>
        /// Serves as the text for putInfo(level). Open overwrites it with its own startup lines,
        /// leaving the last of them here.
        /// </summary>
        public string sInfo = "";
        
        #region Basic Log Function

        public Log() {
            string path = Application.ExecutablePath;
            string name = System.IO.Path.GetFileNameWithoutExtension(path) + ".log";
            string sCompany = Application.CompanyName;
            string sProduct = Application.ProductName;
            string sAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Both names are part of the log path, so a missing one throws here rather than
            // producing a different path.
            if(string.IsNullOrEmpty(sCompany)) {
                throw new Exception("no 'Application.CompanyName' defined");
            }
            if(string.IsNullOrEmpty(sProduct)) {
                throw new Exception("no 'Application.ProductName' defined");
            }

            m_sPath = sAppData + Path.DirectorySeparatorChar + sCompany + Path.DirectorySeparatorChar + sProduct + Path.DirectorySeparatorChar + name;
        }

        private string getLevelText(enumLevel _Level) {
            switch(_Level) {
            case enumLevel.Off:   return "o";
            case enumLevel.Error: return "e";
            case enumLevel.Warning: return "w";
            case enumLevel.Info: return "i";
            case enumLevel.Debug: return "d";
            default:
                return "-";
            }
        }
        
        // don't use this internal directly: it doesn't check the loglevel!
        private void writeInfo(enumLevel _Level, string _sInfo) {
            // A line has the form 'time: message letter/current letter: text'. For example, an
            // Info message written while at Debug shows 'i/d'.
            DateTime now = DateTime.Now;
            string sTime = now.ToString("yyyy-MM-dd HH:mm:ss.ffff");
            string sLine = sTime + ": ";
            sLine += getLevelText(_Level) + "/" + getLevelText(m_Level) + ": ";
            sLine += _sInfo;

            writeInfo(sLine);
        }
        
        private void LogLevelChanged(enumLevel _altLevel, enumLevel _neuLevel) {
            string sMessage = string.Format("LogLevel {0} -> {1}", getLevelText(_altLevel), getLevelText(_neuLevel));
            writeInfo(enumLevel.Off, sMessage);
        }

        public void Open() {
            try {
                // The false argument overwrites any earlier file. If opening fails, the error is
                // swallowed, m_swLog stays null and every later write silently does nothing.
                m_swLog = new StreamWriter(m_sPath, false);
            }
            catch { }

            try {
                sInfo = "Application.Path = '" + System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "'";
                writeInfo(enumLevel.Off, sInfo);
                sInfo = "Application.Name = '" + System.IO.Path.GetFileName(Application.ExecutablePath) + "'";
                writeInfo(enumLevel.Off, sInfo);
            }
            catch { }
        }

        public void Flush() {
            if(m_swLog == null) {
                return;
            }

            m_swLog.Flush();
        }

        public void Close() {
            if(m_swLog == null) {
                return;
            }

            Flush();
            m_swLog.Close();
            m_swLog = null;
        }

        public string getPath() {
            return m_sPath;
        }

        public void writeInfo(string _sInfo) {
            if(m_swLog == null) {
                return;
            }
            // Writes without any level check. Flushing after each line keeps the file current at
            // the cost of one flush per line.
            m_swLog.WriteLine(_sInfo);
            m_swLog.Flush();
        }

        /// <summary>
        /// True only when logging is on, the message level is not Off, and it is no more detailed
        /// than the current level. For example, at Warning, Error passes and Info is dropped.
        /// </summary>
        public bool doCheckLevel(enumLevel _Level) {
            if(m_Level == enumLevel.Off) {
                return false;
            }

            if(_Level == enumLevel.Off) {
                return false;
            }

            if(_Level > m_Level) {
                return false;
            }
            return true;
        }
        #endregion
        #region Public Log Function
        #region putInfo
        #region putInfo
        public void putInfo(enumLevel _Level) {
            if(! doCheckLevel(_Level)) {
                return;
            }
            writeInfo(_Level, sInfo);
        }
        
        public void putInfo(enumLevel _Level, string _sInfo) {
            if(!doCheckLevel(_Level)) {
                return;
            }
            writeInfo(_Level, _sInfo);
        }
        
        /// <summary>
        /// Prefixes the text with the given function name and ': '.
        /// </summary>
        public void putInfo(enumLevel _Level, string _sFunc, string _sInfo) {
            if(!doCheckLevel(_Level)) {
                return;
            }
            writeInfo(_Level, _sFunc + ": " + _sInfo);
        }
        #endregion
        #endregion
        #endregion
    }
}
