using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>One row of names and values; a name never set reads "".</summary>
	public class VContexts
	{
		internal Dictionary<string, string> Items = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string this[string cName]
		{
			get { string cValue; return Items.TryGetValue(cName, out cValue) ? cValue : ""; }
			set { Items[cName] = value ?? ""; }
		}

		public string getValue(string cName) { return this[cName]; }

		public int getInteger(string cName)
		{
			int nValue;
			return int.TryParse(this[cName], out nValue) ? nValue : 0;
		}

		public bool getBoolean(string cName) { return new XConvert().ToBoolean(this[cName]); }

		/// <summary>The pieces that Spliter reads: base64 of NAME=value, joined by '|'.</summary>
		internal string Encode()
		{
			List<string> objPieces = new List<string>();
			foreach (KeyValuePair<string, string> objItem in Items) objPieces.Add(ZZGeneral.Base64Encoder(objItem.Key + "=" + objItem.Value));
			return string.Join("|", objPieces);
		}

		internal static VContexts Decode(string cText)
		{
			Spliter s = new Spliter(cText);
			s.DecodeBase64 = true;
			s.Split();
			VContexts objContexts = new VContexts();
			foreach (KeyValuePair<string, string> objItem in s.Values) objContexts[objItem.Key] = objItem.Value;
			return objContexts;
		}

		/// <summary>The rows of a query, each a VContexts.</summary>
		internal static List<VContexts> Load(StreamContext Trans, string cSQL, params object[] objArgs)
		{
			List<string> objNames = new List<string>();
			List<VContexts> objRows = new List<VContexts>();
			foreach (object[] objRow in Trans.Read(cSQL, objNames, objArgs))
			{
				VContexts objContexts = new VContexts();
				for (int i = 0; i < objRow.Length; i++) objContexts[objNames[i]] = Convert.ToString(objRow[i]);
				objRows.Add(objContexts);
			}
			return objRows;
		}
	}

	/// <summary>The signed-in users, by live block (table ZZLIVEBLOCK).</summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();

		public string DbName = "";

		public static XLiveManagement getInstance() { return _Instance; }

		/// <summary>LOGON_ID and LOGON_LANG of the live block; empty for an unknown one.</summary>
		public VContexts this[string cLiveBlock]
		{
			get
			{
				List<VContexts> objRows = VContexts.Load(new StreamContext(DbName),
					"SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock);
				return objRows.Count > 0 ? objRows[0] : new VContexts();
			}
		}
	}
}
