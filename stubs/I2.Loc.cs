// Stand-in for I2 Localization, a paid editor asset no registry serves: the inspector attribute and the one
// lookup the game calls, reading the game's language source, I2Languages.csv, from the program's folder.
using System;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace I2.Loc
{
	/// <summary>
	/// An inspector hint that shows a list of terms; it has no behaviour.
	/// </summary>
	public class TermsPopupAttribute : Attribute
	{
	}

	public static class LocalizationManager
	{
		/// <summary>
		/// The term's text in the source's first language column, or null for a term the source lacks.
		/// </summary>
		public static string GetTranslation(string Term)
		{
			using (TextFieldParser parser = new TextFieldParser(Path.Combine(AppContext.BaseDirectory, "I2Languages.csv")))
			{
				parser.SetDelimiters(",");
				parser.ReadFields();
				while (!parser.EndOfData)
				{
					string[] fields = parser.ReadFields();
					if (fields[0] == Term)
					{
						return fields[1];
					}
				}
			}
			return null;
		}
	}
}
