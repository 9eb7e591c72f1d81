/*
 * Loads DMX channel definitions from the channel files in one folder and can swap their display
 * names for translated text. ReadFromDir empties the list, calls LoadFromFile for each matching
 * file and appends each non-null result. Translate walks that same list.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DMXGateway2.ALBEZO.Sprache;

namespace DMXGateway2.DMX
{
	public class DMXBasisKanal
	{
		private List<DMXKanal> m_liKanal;
		
		public List<DMXKanal> Kanaele
		{
			get
			{
				return m_liKanal;
			}
		}

		public DMXBasisKanal()
		{
			m_liKanal = new List<DMXKanal>();
			this.Clear();
		}
		/// <summary>
		/// Leaves _Item unchanged when the region or the key is null or empty.
		/// </summary>
		private void TranslateItem(DMX2Sprache _Sprache, ref string _Item, string _Region, string _ItemName)
		{
			if (string.IsNullOrEmpty(_Region) == true)
			{
				return;
			}
			if (string.IsNullOrEmpty(_ItemName) == true)
			{
				return;
			}
			_Item = _Sprache.TranslateText(_Region, _ItemName);
		}
		public void Translate(DMX2Sprache _Sprache)
		{
			foreach (DMXKanal dmxKanal in this.m_liKanal)
			{
				// KanalName is the lookup key and the result goes into Name, so the key stays
				// unchanged for later translations.
				this.TranslateItem(_Sprache, ref dmxKanal.Name, "DMXKanal", dmxKanal.KanalName);
			}
		}


		public void Clear()
		{
			this.m_liKanal.Clear();
		}
		public DMXKanal LoadFromFile(string _Datei)
		{
			DMXKanal DMXKanal = null;
			XmlSerializer xmlSerializer = null;
			XmlTextReader xmlTextReader = null;
			try
			{
				xmlSerializer = new XmlSerializer(typeof(DMXKanal));
				xmlTextReader = new XmlTextReader(_Datei);
				// With no resolver, external DTDs or entities named in the file are not fetched.
				xmlTextReader.XmlResolver = null;
				DMXKanal = (DMXKanal)xmlSerializer.Deserialize(xmlTextReader);
			}
			finally
			{
				if (xmlTextReader != null)
				{
					xmlTextReader.Close();
				}
			}
			return DMXKanal;
		}
		public bool ReadFromDir(string _RootDir)
		{
			bool ret = false;
			DMXKanal DMXKanal= null;
			try
			{
				this.m_liKanal.Clear();
				string[] Dateien = Directory.GetFiles(_RootDir, DMXBasisKanal.SuchMuster);
				foreach(string strDatei in Dateien)
				{
					// LoadFromFile has no catch, so a bad file jumps to the catch below. Channels
					// read before it stay in the list and the remaining files are skipped.
					DMXKanal = this.LoadFromFile(strDatei);
					if (DMXKanal != null)
					{
						this.m_liKanal.Add(DMXKanal);
					}
				}
				ret = true;
			} 
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "DMXBasisKanal.ReadFromFile()");
				ret = false;
			}
			return ret;
		}
		
		private static readonly string SuchMuster = "*.dmxgw2channel";

	}
}
