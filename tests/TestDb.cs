using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>The test database (db/ loaded anew by scripts/test.sh), and UID02201A run as its host runs it.</summary>
	static class TestDb
	{
		public static string Scalar(string cSQL)
		{
			// Uses a connection of its own, outside any StreamContext, so each statement takes
			// effect at once.
			using (NpgsqlConnection c = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["IXLELIN"].ConnectionString))
			{
				c.Open();
				return Convert.ToString(new NpgsqlCommand(cSQL, c).ExecuteScalar());
			}
		}

		/// <summary>Runs the test with twelve more items, C3001..C3012 (right 0), in PARTBLM.</summary>
		public static void WithTwelveItems(Action objTest)
		{
			// lpad gives two digits: n = 1 becomes C3001, and n = 12 becomes C3012.
			Scalar("INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01) SELECT 'C30' || lpad(n::text, 2, '0'), 'Cable tie' FROM generate_series(1, 12) n");
			try
			{
				objTest();
			}
			finally
			{
				// Runs even when the test fails. It also removes any other item whose number
				// starts with C30.
				Scalar("DELETE FROM PARTBLM WHERE ITEM_NO LIKE 'C30%'");
			}
		}

		public static string SignIn(string cLOGON_ID)
		{
			// Each call makes a new live block for the user.
			string cBlock = Guid.NewGuid().ToString("N");
			Scalar("INSERT INTO ZZLIVEBLOCK VALUES ('" + cBlock + "', '" + cLOGON_ID + "', 'en')");
			return cBlock;
		}

		/// <summary>UID02201AM set up as UID02201AUI.Process sets it up, for the user of the live block.</summary>
		public static UID02201AM Model(string cLiveBlock)
		{
			XLiveManagement lmgt = XLiveManagement.getInstance();
			lmgt.DbName = ZZGeneral.DbName();
			UID02201AM m = new UID02201AM();
			m.Trans = new StreamContext(ZZGeneral.DbName());
			m.Trans.Writeable = true;
			m.ZZLiveBlock = cLiveBlock;
			m.ZZLOGON_ID = lmgt[cLiveBlock].getValue("LOGON_ID");
			m.Initialize();
			return m;
		}

		/// <summary>
		/// One request of the user with these posted names and values, to UID02201A.aspx of a site laid out
		/// as scripts/start.sh lays it out (web.config and bin/), hosted by ASP.NET in an application domain of its own.
		/// </summary>
		public static string Page(string cLOGON_ID, params string[] arrPosted)
		{
			string cQuery = "ZZLiveBlock=" + SignIn(cLOGON_ID);
			// arrPosted holds name, value pairs. Values are escaped but names are not, and an odd
			// count throws.
			for (int i = 0; i < arrPosted.Length; i += 2) cQuery += "&" + arrPosted[i] + "=" + Uri.EscapeDataString(arrPosted[i + 1]);
			// The site is built once and reused. The DLLs go to bin/ and web.config to the root of
			// a new temporary folder.
			if (_Site == null)
			{
				string cDir = Path.Combine(Path.GetTempPath(), "UID02201A-" + Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(Path.Combine(cDir, "bin"));
				foreach (string cFile in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll")) File.Copy(cFile, Path.Combine(cDir, "bin", Path.GetFileName(cFile)));
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web.config"), Path.Combine(cDir, "web.config"));
				// Site is created in the new domain and reached through a proxy, which is why it
				// derives from MarshalByRefObject.
				_Site = (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", cDir);
			}
			return _Site.Get("UID02201A.aspx", cQuery);
		}

		static Site _Site;

		/// <summary>Unloads the site's application domain, before the tests' own is unloaded.</summary>
		public static void Unload()
		{
			// Domain is read through the proxy, so it is the site's domain and not the tests' own.
			if (_Site != null) AppDomain.Unload(_Site.Domain);
			_Site = null;
		}

		/// <summary>The value that the page posts back under the name.</summary>
		public static string Value(string cHtml, string cName)
		{
			// Needs name before value in exactly this form, as AComponent writes them. cName is
			// used as a regular expression.
			Match m = Regex.Match(cHtml, "name=\"" + cName + "\" value=\"([^\"]*)\"");
			return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
		}
	}

	/// <summary>Ends the test site when the screen tests end.</summary>
	public class SiteFixture : IDisposable
	{
		public void Dispose() { TestDb.Unload(); }
	}

	/// <summary>The test site's side: runs a request through ASP.NET and hands back the response.</summary>
	public class Site : MarshalByRefObject
	{
		public AppDomain Domain { get { return AppDomain.CurrentDomain; } }

		public string Get(string cPage, string cQuery)
		{
			StringWriter objWriter = new StringWriter();
			HttpRuntime.ProcessRequest(new SimpleWorkerRequest(cPage, cQuery, objWriter));
			return objWriter.ToString();
		}
	}
}
