using System;

namespace DMXGateway2
{
    /// <summary>
    /// Argumente für den LastProjectEvent
    /// </summary>
    public class LastProjectArgs : System.EventArgs
    {
        /// <summary>Der zuletzt geöffnete Projektpfad</summary>
        public string LastProject;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_LastProject">der zuletzt geöffnete Projektpfad</param>
        public LastProjectArgs(string _LastProject)
        {
            // Stored as given; no check for null or empty paths.
            this.LastProject = _LastProject;
        }
    }

    /// <summary>
    /// Zuletzt geöffnetes Projekt
    /// Nur zur Darstellung in der Liste zuletzt geöffneter Projekte im Menü.
    /// Nutzen der ToString Methode der Klasse Projektpfad
    /// </summary>
    public class LastProject
    {
        /// <summary>Pfad des Projektes</summary>
        public string Pfad;
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_Pfad">Pfad des Projektes</param>
        public LastProject(string _Pfad)
        {
            // The full path is kept for reopening; only ToString shortens it.
            Pfad = _Pfad;
        }

        /// <summary>
        /// Gebe den aufbereiten Pfad zurück.
        /// </summary>
        /// <returns>Namen des Projektdatei ohne Erweiterung</returns>
        public override string ToString()
        {
            // Menu shows only the file name without extension, so two projects with the same name
            // in different folders look alike.
            return System.IO.Path.GetFileNameWithoutExtension(Pfad);
        }
    }
}
