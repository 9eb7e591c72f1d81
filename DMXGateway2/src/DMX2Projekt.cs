/*
 * Holds one project's data together with its file path and the IsNew/IsDirty flags. The data is
 * read from and written to XML through XmlSerializer. Loading and saving report failure by
 * returning false and putting the message in ErrorText. The parameterless overloads reuse the path
 * stored in Daten.Projekt.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using KNXBasics;
using DMXGateway2.DMX;

namespace DMXGateway2
{
	public class DMX2Projekt
	{
		public DMX2ProjektDaten Daten;
		public string ErrorText;
		public bool IsDirty;
		public bool IsNew;
		public DMX2Projekt(string _Projekt)
		{
			Daten = new DMX2ProjektDaten();
			Daten.Projekt = _Projekt;
			this.IsDirty = true;
			this.IsNew = true;
		}
		#region public standard function like ToString()
		public override string ToString()
		{
			return Daten.ToString();
		}
		#endregion
		public bool LoadFromFile(string _Projekt)
		{
			bool ret = false;
			XmlSerializer serializer = null;
			XmlTextReader reader = null;
			try
			{
				serializer = new XmlSerializer(typeof(DMX2ProjektDaten));
				reader = new XmlTextReader(_Projekt);
				reader.XmlResolver = null;
				// Daten is replaced only after deserialization succeeds, so a failed load keeps
				// the previous data.
				Daten = (DMX2ProjektDaten)serializer.Deserialize(reader);
				reader.Close();
				// The path the file was actually loaded from overrides any path stored inside it.
				Daten.Projekt = _Projekt;
				IsNew = false;
				IsDirty = false;
				ret = true;
			}
			catch(Exception ex)
			{
				this.ErrorText = ex.Message;
				ret = false;
			}
			return ret;
		}
		public bool LoadFromFile()
		{
			return LoadFromFile(Daten.Projekt);
		}
		public bool SaveToFile(string _Projekt)
		{
			bool ret = false;
			XmlTextWriter writer = null;
			XmlSerializer serializer = null;
			try
			{
				// The new path is stored before writing, so even a failed save changes the path
				// that later SaveToFile() calls use.
				Daten.Projekt = _Projekt;
				writer = new XmlTextWriter(Daten.Projekt, null);
				writer.Formatting = Formatting.Indented;
				serializer = new XmlSerializer(typeof(DMX2ProjektDaten));
				serializer.Serialize(writer, Daten);
				writer.Flush();
				writer.Close();
				writer = null;
				IsNew = false;
				IsDirty = false;
				ret = true;
			}
			catch (Exception ex)
			{
				if (serializer != null)
				{
					serializer = null;
				}
				if (writer != null)
				{
					writer.Close();
					writer = null;
				}
				this.ErrorText = ex.Message;
				ret = false;
			}
			return ret;
		}
		public bool SaveToFile()
		{
			return SaveToFile(Daten.Projekt);
		}
		public void Clear()
		{
			this.Daten.Clear();
			// Cleared data counts as a new, unsaved project.
			this.IsDirty = true;
			this.IsNew = true;
		}

	}
}
