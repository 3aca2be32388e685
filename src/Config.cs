/*
 * Fetches a configuration text over HTTP and answers lookups by section and key. Download is a
 * coroutine and needs StartCoroutine; on success it parses the text into keyPairs and sets
 * downloaded, which Downloaded exposes so callers can wait before calling GetValue.
 */
using UnityEngine;
using System;
using System.Collections;

using System.Collections.Generic;

public class Config : MonoBehaviour 
{
	public string iniPath;
	public bool downloaded;
	
	private string url = "http://downloads.example/RP3D/SRG/Android/";
	private string filename = "Config.txt";
	
	// 登録　：　keyPairs.Add(new SectionPair() { Section = "section", Key = "key" }, "value");
	// 取得　：　keyPairs[new SectionPair() { Section = "Physics", Key = "mu" }]
	private Hashtable keyPairs = new Hashtable();
	
	#region Down Load
		public bool Downloaded
		{
			get {
				return downloaded;
			}
		}
	
		public IEnumerator Download() 
		{
			string path = url +filename;
			WWW download = new WWW(path);
			yield return download;
			if(download.error == null)
			{
				print ("DwonLoaded : " + path);
				Parsing(download.text);
				downloaded = true; //flag to check if file has downloaded
			}
			else
			{
				print ("download.error : " +path+" - "+ download.error); 
			}
		}
	
	#endregion
	
	
	#region Parsing
        private void Parsing(string text)
        {
            const string DEFAULT_SECTION = "ROOT";	// DEFAULT Section name
            const string DEFAULT_COMMENT = "#";		// 주석 표시
			
			// 覆盖解析时currentSection
            string currentSection = null;
            string[] data = null;
			
            // 行単位で分解
            String [] lines = text.Split('\n');
            // Each line is trimmed, so a trailing carriage return from CRLF text is dropped; blank
            // lines, lines starting with # and [name] headers never become entries.
            for (int i = 0; i < lines.Length; ++i)
            {
				string line = lines[i].Trim();
				if(0 != string.Compare(line,string.Empty))			// 空白行をスキップ
				{
					if (line.StartsWith("[") && line.EndsWith("]"))
					{
						currentSection = line.Substring(1, line.Length - 2);
					}
					else if( !line.StartsWith(DEFAULT_COMMENT) )
					{
						// Only the first = splits, and no trimming is done around it: "mu = 0.5"
						// under [Physics] stores key "mu " with value " 0.5", while a line without
						// = stores a null value.
						data = line.Split(new char[] {'='}, 2);
						var pair = new SectionPair();
						if (currentSection == null)
							currentSection = DEFAULT_SECTION;
						pair.Section = currentSection;
						pair.Key = data[0];
						string value = null;
						if( data.Length > 1 )
							value = data[1];
						
						// Hashtable.Add throws when the key is already present, so a repeated
						// section and key stops parsing at that line.
						keyPairs.Add(pair, value);
						print ("parsing : ["+currentSection+"] " + pair.Key + "= " + value);
					}
				}
            }
        }

 	#endregion
	
	#region EasyParsing
    public string GetValue(string section, string key)
    {
        var pair = new SectionPair() { Section =  section, Key = key };
		// The struct key compares by its Section and Key values, so a freshly built pair finds the
		// stored entry; an absent entry yields null.
		return (string)keyPairs[pair];
    }
	#endregion
	
	#region Manager
	struct SectionPair
	{ 
		public string Section;
		public string Key;
	}
	#endregion

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
