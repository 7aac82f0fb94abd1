using System.IO;
using UnityEngine;

/// <summary>
/// Reads and writes the save files, which live in Application.persistentDataPath.
/// </summary>
public class WriteData
{
	public WriteData ()
	{
	}
	
	private string GetPath(string name)
	{
		return Path.Combine(Application.persistentDataPath, name);
	}
	
	public bool fileExist(string name)
	{
		return File.Exists(GetPath(name));
	}
	
	public void writeStringToFile(string text, string name)
	{
		File.WriteAllText(GetPath(name), text);
	}
	
	public string readStringFromFile(string name)
	{
		return File.ReadAllText(GetPath(name));
	}
	
	/// <summary>
	/// Reads the first line only, such as the board size that Puzzles.txt starts with.
	/// </summary>
	public string readOneStringFromFile(string name)
	{
		using (StreamReader reader = new StreamReader(GetPath(name)))
		{
			return reader.ReadLine();
		}
	}
}
