using System;

namespace ALBEZO.DMXGate
{
    /// <summary>
    /// Fehlerzustände des Datenstroms
    /// </summary>
    public class DMXGateDataError : EventArgs
    {
        /// <summary>Fehlercode</summary>
        public ErrorCode Code;
        /// <summary>Erläuterung des Fehlers</summary>
        public string Info;
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_Code">Fehlercode</param>
        /// <param name="_Info">Erläuterung des Fehlers</param>

        public DMXGateDataError(DMXGateDataError.ErrorCode _Code, string _Info)
        {
            // Code and Info are stored as given; no check is made, so Info may be null or empty.
            Code = _Code;
            Info = _Info;
        }


        /// <summary>
        /// Errors found while reading a project data stream; Exeption covers faults that are not
        /// one of the format checks.
        /// </summary>
        public enum ErrorCode
        {
            unerwartetesDateiEnde,
            DataKennung,
            DataVersion,
            DataProject,
            DataGruppe,
            Exeption
        }
    }
}
