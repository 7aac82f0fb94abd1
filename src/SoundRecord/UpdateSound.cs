namespace SoundRecord
{
	/// <summary>
	/// The sound setting, kept as the first space-separated field of Data.txt: "true" or "false".
	/// </summary>
	public static class UpdateSound
	{
		private const string FILE_LOCATION = "Data.txt";
		
		public static string SoundRead()
		{
			WriteData write = new WriteData();
			return write.readStringFromFile(FILE_LOCATION).Split(' ')[0];
		}
		
		/// <summary>
		/// Flips the setting and writes Data.txt back with every other field as it was.
		/// </summary>
		public static void SoundWrite()
		{
			WriteData write = new WriteData();
			string[] fields = write.readStringFromFile(FILE_LOCATION).Split(' ');
			fields[0] = fields[0].Contains("true") ? "false" : "true";
			write.writeStringToFile(string.Join(" ", fields), FILE_LOCATION);
		}
	}
}
