/*
 * Keeps best scores and times in a text file with one line per mode, each line holding a key, a
 * score and a time separated by spaces. Instantiate writes the lines L1–L20, T1–T20 and F, each
 * set to -1 -1. UpdateResults picks the key from the mode flags, finds its line and builds an
 * improved line. It then replaces every occurrence of the old line in the file text.
 */
using UnityEngine;
using System;

namespace TapTrisHigh
{		
	public class Highscore
	{
		private const string FILE_LOCATION = "Highscores.txt";
		public Highscore ()
		{
		}		
		public static void Instantiate()
		{
			WriteData write = new WriteData();			
			string result = string.Empty;
			for (int i = 1; i <= 20; i++) 
			{
				result += "L" + i + " -1 -1\n";
				result += "T" + i + " -1 -1\n";
			}
			result += "F -1 -1";
			write.writeStringToFile(result, FILE_LOCATION);			
		}
		
		public static void UpdateResults(int score, int time, int level, bool toTime, bool meter)
		{
			WriteData write = new WriteData();
			string result = write.readStringFromFile(FILE_LOCATION);
			string typeOfResult = string.Empty;
			if (meter) {
				typeOfResult += "F";
			} else if (toTime) {
				typeOfResult += "T" + level;
			} else {
				typeOfResult += "L" + level;
			}
			string currResult = Findstring(result, typeOfResult);
			string replaceResult = Replace (currResult, toTime, score, time);
			FullReplace(result, currResult, replaceResult);
		}
		
		private static string Findstring(string data, string type)
		{
			string result = string.Empty;
			string[] split = data.Split('\n');
			foreach (var str in split) 
			{
				if(str.Split(' ')[0].Equals(type))
				{
					result = str;
					break;
				}
			}
			return result;		
		}
		
		private static string Replace(string result, bool toTime, int score, int time)
		{	
			if(toTime)
			{
				// In timed mode the stored value is 500 minus the given time; for example, 120 is
				// stored as 380.
				time = 500 - time;
			}			
			string[] split =  result.Split(' ');
			int currScore = Int32.Parse(split[1]);
			int currTime = Int32.Parse(split[2]);
			
			if (score >= currScore) 
			{
				split[1] = (score + string.Empty);
			}
			
			// A negative stored time means there is no record yet, so any time replaces it.
			if(time <= currTime || currTime < 0)
			{
				split[2] = time + string.Empty;
			}
			string replaced = string.Empty;
			for (int i = 0; i < 3; i++) 
			{
				replaced += split[i] + " "; 
			}
			return replaced;
		}
		
		private static void FullReplace(string data, string original, string newS)
		{
			WriteData write = new WriteData();
			data = data.Replace(original, newS);
			write.writeStringToFile(data, FILE_LOCATION);
		}
	}
}
