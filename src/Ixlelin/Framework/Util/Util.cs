/*
 * Small helpers for screen text. XConvert turns values into text and text into booleans. Spliter
 * parses separated NAME=value pieces, each optionally base64, into a dictionary. ZZGeneral reads
 * the configured database name and the current request's values, and base64-encodes UTF-8 text the
 * way Spliter with DecodeBase64 reads it back.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Text;
using System.Web;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.Util
{
	public class Util
	{
		public static bool IsNullOrEmpty(string cText) { return string.IsNullOrEmpty(cText); }
	}

	/// <summary>Conversions between the screen's text and the entities' values.</summary>
	public class XConvert : BLogic
	{
		private static string[] TRUE_TEXTS = { "True", "true", "1", "Y", "YES", "on" };

		public string ToString(object objValue) { return objValue == null ? "" : objValue.ToString(); }

		/// <summary>
		/// The match is exact and case-sensitive: "YES" and "on" are true, while "Yes", "ON", ""
		/// and null are false.
		/// </summary>
		public bool ToBoolean(string cText) { return Array.IndexOf(TRUE_TEXTS, cText) >= 0; }

		/// <summary>"" for no date.</summary>
		public string ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss");
		}
	}

	/// <summary>Reads "piece|piece", each piece NAME=value (or its base64); this[name] is "" when absent.</summary>
	public class Spliter
	{
		private string _Text;

		public char Separator = '|';
		public char Separatorb = '=';
		public bool DecodeBase64 = false;
		public Dictionary<string, string> Values = new Dictionary<string, string>();

		public Spliter(string cText)
		{
			_Text = cText ?? "";
		}

		public void Split()
		{
			foreach (string cPiece in _Text.Split(Separator))
			{
				if (cPiece == "") continue;
				string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPiece)) : cPiece;
				int i = cPair.IndexOf(Separatorb);
				// Requiring i > 0 drops pieces with no '=' or an empty name such as "=x". Only the
				// first '=' splits, so "A=b=c" stores A as "b=c". A repeated name keeps its last
				// value.
				if (i > 0) Values[cPair.Substring(0, i)] = cPair.Substring(i + 1);
			}
		}

		public string this[string cName]
		{
			get { string cValue; return Values.TryGetValue(cName, out cValue) ? cValue : ""; }
		}
	}

	public class ZZGeneral
	{
		/// <summary>appSettings DbName.</summary>
		public static string DbName() { return ConfigurationManager.AppSettings["DbName"] ?? ""; }

		/// <summary>The current request's value, or "".</summary>
		public static string XRequest(string cName)
		{
			HttpContext objContext = HttpContext.Current;
			return objContext == null ? "" : objContext.Request[cName] ?? "";
		}

		public static string Base64Encoder(string cText) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText)); }
	}
}
