using System;

namespace Dot.StreamObject
{
	/// <summary>A row of a table; Verified while it stands in the database.</summary>
	public class EntityObject
	{
		public bool Verified = false;
	}

	/// <summary>Maps a property to a table's column.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string Name = "";
		public string TableName = "";
		public string ColumnName = "";
	}

	/// <summary>The trace, to standard error; Debug lines only while IXLELIN_DEBUG_LOG.</summary>
	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cText)
		{
			if (IXLELIN_DEBUG_LOG) Write("DEBUG", cFile, cText);
		}

		public static void Error(string cFile, string cText) { Write("ERROR", cFile, cText); }

		public static void Error(string cFile, Exception e) { Write("ERROR", cFile, e.ToString()); }

		private static void Write(string cLevel, string cFile, string cText)
		{
			Console.Error.WriteLine(DateTime.Now.ToString("s") + " " + cLevel + " " + cFile + ": " + cText);
		}
	}
}
