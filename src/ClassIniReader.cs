/*
 * Parses an INI file once, when constructed, into parallel lists and answers section and key
 * lookups from them without reading the file again. Section and key names are lowered both when
 * read and when looked up, so matching ignores case.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace µLeechDotNet
{
	class ClassIniReader
	{
		/// <summary>
		/// Parallel by index: Sections[i] names the section whose key names are Keys[i] and whose
		/// values, in the same order, are Values[i].
		/// </summary>
		private List<string> Sections=new List<string>();
		private List<List<string>> Keys=new List<List<string>>();
		private List<List<string>> Values=new List<List<string>>();

		private string _FileName;

		private bool _FileExists=false;

		public bool FileExists
		{
			get{return _FileExists;}
		}

		public ClassIniReader(string FileName)
		{
			_FileName=FileName;
			if (File.Exists(FileName))
			{
				ReadIniFile();
				// Set only after ReadIniFile returns, so a read that throws leaves FileExists
				// false.
				_FileExists=true;
			}
		}

		/// <summary>
		/// Header lines start a section, lines beginning with ';' are skipped, and other lines
		/// yield a pair only if they contain '='. A section's lists are stored only when the next
		/// header or the end of the file is reached, so pairs above the first header end up in the
		/// first section's lists.
		/// </summary>
		private void ReadIniFile()
		{
			FileStream IniFile;
			StreamReader IniFileStream;

			string ligne;
			int LineCount=-1;

			string sectionTemp;

			int separator;

			string Value;

			List<string> valeurTemp=new List<string>();
			List<string> cleTemp=new List<string>();

			IniFile=File.OpenRead(_FileName);
			IniFileStream=new StreamReader(IniFile, Encoding.Default);

			try
			{
				while (!IniFileStream.EndOfStream)
				{
					ligne=IniFileStream.ReadLine();
					ligne=ligne.Trim();
					if (ligne!="")
					{
						if (ligne.Substring(0, 1)=="[")
						{
							LineCount=LineCount+1;
							// Drops the opening bracket, and the closing one where the header has it.
							sectionTemp=ligne.EndsWith("]") ? ligne.Substring(1, ligne.Length-2) : ligne.Substring(1);
							Sections.Add(sectionTemp.ToLower());
							if (LineCount>0)
							{
								Values.Add(valeurTemp);
								Keys.Add(cleTemp);
								valeurTemp=new List<string>();
								cleTemp=new List<string>();
							}
						}
						else if (ligne.Substring(0, 1)==";")
						{
							continue;
						}
						else
						{
							separator=ligne.IndexOf('=');
							if (separator!=-1)
							{
								cleTemp.Add(ligne.Substring(0, separator).ToLower().Trim());
	
								Value=ligne.Substring(separator+1, ligne.Length-(separator+1)).Trim();
								if (Value!="")
								{
									// A value between two like quotes loses them; a lone or unclosed
									// quote stays.
									if ((Value.Substring(0, 1)=="\"" | Value.Substring(0, 1)=="'") && Value.Length>1 && Value.EndsWith(Value.Substring(0, 1)))
									{
										Value=Value.Substring(1, Value.Length-2);
									}
								}
								valeurTemp.Add(Value);
							}
						}
					}
				}
				Values.Add(valeurTemp);
				Keys.Add(cleTemp);
			}
			finally
			{
				IniFileStream.Close();
			}
		}

		/// <summary>
		/// Uses the first matching section and first matching key, and returns Key itself when
		/// either is missing; with [Main] holding title="Hi", GetValue("main","TITLE") gives Hi and
		/// GetValue("main","x") gives x.
		/// </summary>
		public string GetValue(string Section, string Key)
		{
			int i, j;
			string valeurRetour=Key;
			List<string> cles;

			i=Sections.IndexOf(Section.ToLower());
			if (i!=-1)
			{
				cles=Keys[i];
				j=cles.IndexOf(Key.ToLower());
				if (j!=-1)
				{
					cles=Values[i];
					valeurRetour=cles[j];
				}
			}
			return valeurRetour;
		}
	}
}
