using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lang. Gives the game's texts, read from the strings file in Resources, by key.
/// </summary>
public class Lang {
	private const string STRINGS_FILE = "strings";
	private const string ROOT_TAG = "strings";
	private Dictionary<string, string> texts = new Dictionary<string, string>();

	/// <summary>
	/// Reads each element of the strings file, its name the key and its content the text.
	/// </summary>
	public Lang(){
		TinyXmlReader reader = new TinyXmlReader(Resources.Load<TextAsset>(STRINGS_FILE).text);
		while(reader.Read(ROOT_TAG)){
			if(reader.isOpeningTag && reader.tagName != ROOT_TAG){
				texts[reader.tagName] = reader.content;
			}
		}
	}
	
	/// <summary>
	/// Gets the text for the key.
	/// </summary>
	/// <returns>The text.</returns>
	/// <param name="key">Key.</param>
	public string getString(string key){
		return texts[key];
	}
}
