/*
 * Runs whole requests of UID02201A.aspx through the hosted test site and checks the HTML it
 * renders using regular expressions. Post sends the names in pairs: IsPostBack=1, the event, the
 * status to take on success, the status the page was in, then field values. Each call signs in
 * again under a new live block. Saves commit, so each test that changes data puts it back in a
 * finally block. SiteFixture unloads the site once the class's tests end.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>UID02201AUI as the host calls it, on requests that carry the posted values; the HTML it renders.</summary>
	public class UID02201AUITests : IClassFixture<SiteFixture>
	{
		const string ITEM_NO = "Txt_PARTBLM_ITEM_NO", NAME = "Txt_PARTBLM_ITEM_NAME01";
		/// <summary>
		/// These are name/value pairs for the code fields a save needs, added to the fields a test
		/// posts.
		/// </summary>
		static readonly string[] REQUIRED = { "Txt_PARTBLM_CAT_CODE", "FAST", "Txt_PARTBLM_CLASS_CODE", "BOLT",
			"Txt_PARTBLM_UOM_CODE", "PCS", "Txt_PARTBLM_UOM_ENG", "EA" };

		static string Post(string cUser, string cEventArgs, string cEventStatus, string cView, params string[] arrFields)
		{
			return TestDb.Page(cUser, new[] { "IsPostBack", "1", "ZZEventArgs", cEventArgs, "ZZEventStatus", cEventStatus,
				"ZZVIEW_STATUS_CODE", cView }.Concat(arrFields).ToArray());
		}

		/// <summary>
		/// This reads the bold status that Window.Render writes right after the tab button.
		/// </summary>
		static string Status(string cHtml) { return Regex.Match(cHtml, "</button> <b>(\\w+)</b>").Groups[1].Value; }

		static string PickUp(string cHtml, string cITEM_NO)
		{
			// This takes the ZZEventOpts of the grid button captioned with the item and unescapes
			// it back to base64 of "ITEM_NO=...".
			return Uri.UnescapeDataString(Regex.Match(cHtml, "PICKUP&amp;ZZEventStatus=VIEW&amp;ZZEventOpts=([^\"]*)\">" + cITEM_NO + "<").Groups[1].Value);
		}

		[Fact]
		public void Open_ShowsCaptionsFieldsButtonsLookupAndTheGridOfTheUsersRows()
		{
			// With no IsPostBack, this is a first request.
			string html = TestDb.Page("ADMIN", "ZZEventArgs", "RETRIEVE");
			Assert.Contains("<title>Item master</title>", html);
			Assert.Contains("<label>Item name *</label>", html);
			int nLast = -1;
			foreach (string cField in new[] { "PARTBLM_ITEM_NO", "PARTBLM_ITEM_NAME01", "PARTBLM_ITEM_NAME05", "PARTBLM_ITEM_NAME02",
				"PARTBLM_ITEM_ABBR_NAME", "PARTBLM_ITEM_TP_CODE", "PARTBLM_CAT_CODE", "PARTBLM_CLASS_CODE", "PARTBLM_UOM_ENG", "PARTBLM_UOM_CODE",
				"PARTBLM_ITEM_ALIAS_NAME", "PARTBLM_MBC_CODE", "PARTBLM_ITEM_DRWG_NO", "PARTBLM_PHANTOM_BIT", "PARTBLM_PROJ_NO",
				"PARTBLM_STATUS_CODE", "PARTBLM_ITEM_RMKS", "CDF_COLOR" })
			{
				// Each field must appear after the one before it; a missing field gives -1 and
				// fails.
				int i = html.IndexOf("name=\"Txt_" + cField + "\"");
				Assert.True(i > nLast, cField);
				nLast = i;
			}
			foreach (string cButton in new[] { "First", "Prev", "Next", "Last", "New", "Edit", "Delete", "Recheck", "Lookup" })
			{
				Assert.Contains(">" + cButton + "</button>", html);
			}
			Assert.Contains("name=\"Txt_Quick_Lookup\"", html);
			Assert.Equal("A1001", TestDb.Value(html, ITEM_NO));
			Assert.Contains("<tr class=\"pointer\"><td>", html);
			Assert.Equal("ITEM_NO=B2001", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(PickUp(html, "B2001"))));
			Assert.All(new[] { "A1001", "A1002", "A1003" }, c => Assert.Contains(">" + c + "</button>", html));
			Assert.DoesNotContain(">Z9001</button>", html);
			// A live block for an unknown logon id gets no grid rows.
			Assert.DoesNotContain("PICKUP", TestDb.Page("UNKNOWN", "ZZEventArgs", "RETRIEVE"));
			Assert.Contains("Security code 1", html);
			// The auth block is shown to ADMIN but not to GUEST.
			Assert.DoesNotContain("Security code 1", TestDb.Page("GUEST", "ZZEventArgs", "RETRIEVE"));
		}

		[Fact]
		public void NextAndPrev_ShowTheNeighbour_AndPastTheLastTheMessage()
		{
			Assert.Equal("A1002", TestDb.Value(Post("ADMIN", "RETRIEVE;NEXT", "VIEW", "VIEW", ITEM_NO, "A1001"), ITEM_NO));
			Assert.Equal("A1001", TestDb.Value(Post("ADMIN", "RETRIEVE;PREV", "VIEW", "VIEW", ITEM_NO, "A1002"), ITEM_NO));
			Assert.Contains("<li>Item No. is the last one DataEOF</li>", Post("ADMIN", "RETRIEVE;NEXT", "VIEW", "VIEW", ITEM_NO, "B2001"));
		}

		[Fact]
		public void New_ShowsDefaults_CategoryFillsItsValues_AndSaveAddsTheItem()
		{
			// Entering ADDNEW from VIEW drops the posted A1001 and name, so the page shows "" for
			// both and the defaults PT and ACTIVE.
			string html = Post("ADMIN", "DEFAULT", "ADDNEW", "VIEW", ITEM_NO, "A1001", NAME, "Hex bolt M8");
			Assert.Equal("ADDNEW", Status(html));
			Assert.Equal(new[] { "", "", "PT", "ACTIVE" }, new[] { TestDb.Value(html, ITEM_NO), TestDb.Value(html, NAME),
				TestDb.Value(html, "Txt_PARTBLM_ITEM_TP_CODE"), TestDb.Value(html, "Txt_PARTBLM_STATUS_CODE") });
			Assert.Contains("<option value=\"PLATE\">", html);
			Assert.Contains("data-xdepend=\"Txt_PARTBLM_CLASS_CODE;", html);

			// From ADDNEW the posted values are kept, and category FAST fills class, unit and
			// English unit.
			html = Post("ADMIN", "DEFAULT", "ADDNEW", "ADDNEW", ITEM_NO, "T200", NAME, "Grub screw", "Txt_PARTBLM_CAT_CODE", "FAST");
			Assert.Equal(new[] { "T200", "BOLT", "PCS", "EA" }, new[] { TestDb.Value(html, ITEM_NO), TestDb.Value(html, "Txt_PARTBLM_CLASS_CODE"),
				TestDb.Value(html, "Txt_PARTBLM_UOM_CODE"), TestDb.Value(html, "Txt_PARTBLM_UOM_ENG") });
			Assert.Contains("<option value=\"B\" selected>", html);
			try
			{
				// A successful save moves the page from ADDNEW to VIEW; the row is committed, so
				// finally deletes it.
				html = Post("ADMIN", "ADDNEW", "VIEW", "ADDNEW", new[] { ITEM_NO, "T200", NAME, "Grub screw" }.Concat(REQUIRED).ToArray());
				Assert.Equal("VIEW", Status(html));
				Assert.Equal("T200", TestDb.Value(html, ITEM_NO));
				Assert.Equal("Grub screw", TestDb.Scalar("SELECT ITEM_NAME01 FROM PARTBLM WHERE ITEM_NO = 'T200'"));
			}
			finally
			{
				TestDb.Scalar("DELETE FROM PARTBLM WHERE ITEM_NO = 'T200'");
			}
		}

		[Fact]
		public void Save_WithNoName_ShowsDataMiss_AndStaysInAddNew()
		{
			// A failed save stays in ADDNEW and keeps the posted values on the page.
			string html = Post("ADMIN", "ADDNEW", "VIEW", "ADDNEW", new[] { ITEM_NO, "T201" }.Concat(REQUIRED).ToArray());
			Assert.Contains("<li>Item name is required</li>", html);
			Assert.Equal("ADDNEW", Status(html));
			Assert.Equal(new[] { "T201", "FAST" }, new[] { TestDb.Value(html, ITEM_NO), TestDb.Value(html, "Txt_PARTBLM_CAT_CODE") });
		}

		[Fact]
		public void EditThenSave_SavesTheChange()
		{
			// RETRIEVE with status UPDATE enters edit, where the key field is read-only.
			string html = Post("ADMIN", "RETRIEVE", "UPDATE", "VIEW", ITEM_NO, "A1003");
			Assert.Equal("UPDATE", Status(html));
			Assert.Contains("name=\"Txt_PARTBLM_ITEM_NO\" value=\"A1003\" maxlength=\"18\" readonly>", html);
			try
			{
				// The posted "True" is stored as a boolean, which PostgreSQL prints as true;
				// finally restores the sample values.
				html = Post("ADMIN", "UPDATE", "VIEW", "UPDATE", new[] { ITEM_NO, "A1003", NAME, "Flat washer M8 A2",
					"Txt_PARTBLM_PHANTOM_BIT", "True" }.Concat(REQUIRED).ToArray());
				Assert.Equal("VIEW", Status(html));
				Assert.Equal("Flat washer M8 A2 true", TestDb.Scalar("SELECT ITEM_NAME01 || ' ' || PHANTOM_BIT FROM PARTBLM WHERE ITEM_NO = 'A1003'"));
			}
			finally
			{
				TestDb.Scalar("UPDATE PARTBLM SET ITEM_NAME01 = 'Flat washer M8', ITEM_ABBR_NAME = 'Flat washer', PHANTOM_BIT = false WHERE ITEM_NO = 'A1003'");
			}
		}

		[Fact]
		public void Delete_ShowsTheNextItem()
		{
			// After A1002X is deleted, the page shows the next key: "A1002X" < "A1003".
			TestDb.Scalar("INSERT INTO PARTBLM (ITEM_NO, ITEM_NAME01, ZSECURITY_RIGHT) VALUES ('A1002X', 'Spare nut', 10)");
			string html = Post("ADMIN", "DELETE", "VIEW", "VIEW", ITEM_NO, "A1002X");
			Assert.Equal("A1003", TestDb.Value(html, ITEM_NO));
			Assert.Equal("0", TestDb.Scalar("SELECT count(*) FROM PARTBLM WHERE ITEM_NO = 'A1002X'"));
		}

		[Fact]
		public void Lookup_FiltersTheGrid_PickUpShowsARow_AndActiveTabBringsBackTheLast()
		{
			string html = Post("ADMIN", "RETRIEVE;LOOKUP", "VIEW", "VIEW", "Txt_Quick_Field", "PARTBLM.ITEM_NAME01", "Txt_Quick_Lookup", "washer");
			Assert.Equal("A1003", TestDb.Value(html, ITEM_NO));
			Assert.Contains(">A1003</button>", html);
			Assert.DoesNotContain(">A1001</button>", html);
			// The panels hidden field now holds this lookup for the ACTIVETAB post below.
			string cPanels = TestDb.Value(html, "ZZPanels_UID02201A");

			// The pick options come from a fresh page's B2001 button and are posted as
			// ZZEventOpts.
			html = Post("ADMIN", "RETRIEVE;PICKUP", "VIEW", "VIEW", "ZZEventOpts", PickUp(Post("ADMIN", "", "", "VIEW"), "B2001"));
			Assert.Equal("B2001", TestDb.Value(html, ITEM_NO));

			html = Post("ADMIN", "RETRIEVE;ACTIVETAB", "VIEW", "VIEW", "ZZPanels_UID02201A", cPanels);
			// Posting the saved panels brings back the item and the lookup text from the earlier
			// lookup.
			Assert.Equal(new[] { "A1003", "washer" }, new[] { TestDb.Value(html, ITEM_NO), TestDb.Value(html, "Txt_Quick_Lookup") });
		}

		[Fact]
		public void Grid_PagesByItsPagingButtons()
		{
			TestDb.WithTwelveItems(() =>
			{
				string html = Post("ADMIN", "", "", "VIEW");
				Assert.Contains("name=\"Wxf_MOVE\" value=\"2\">", html);
				Assert.DoesNotContain(">Z9001</button>", html);
				// Posting the paging button's Wxf_MOVE from page 1 gives page 2, which holds C3012
				// and no longer A1001.
				html = Post("ADMIN", "", "", "VIEW", "Wxf_PAGE", "1", "Wxf_MOVE", "2");
				Assert.Contains(">C3012</button>", html);
				Assert.DoesNotContain(">Z9001</button>", html);
				Assert.DoesNotContain(">A1001</button>", html);
				Assert.Equal("2", TestDb.Value(html, "Wxf_PAGE"));
			});
		}

		[Fact]
		public void UserDefinedButton_ShowsTheSameItem_WithNoMessage()
		{
			// A user-defined function reshows the same item and adds no message.
			string html = Post("ADMIN", "USERDEF;FUNS;RECHECK", "VIEW", "VIEW", new[] { ITEM_NO, "A1001", NAME, "Hex bolt M8" }.Concat(REQUIRED).ToArray());
			Assert.Equal("A1001", TestDb.Value(html, ITEM_NO));
			Assert.DoesNotContain("<li>", html);
		}

		[Fact]
		public void FirstRequest_WithALink_ShowsThatItem()
		{
			// On a first request, a lnk_ value picks the item to show.
			Assert.Equal("B2001", TestDb.Value(TestDb.Page("ADMIN", "ZZEventArgs", "RETRIEVE", "lnk_PARTBLM_ITEM_NO", "B2001"), ITEM_NO));
		}

		[Fact]
		public void AccessOnlyUser_SaveIsRefused()
		{
			// GUEST may only access, so the save is refused and nothing is stored, leaving nothing
			// to clean up.
			string html = Post("GUEST", "ADDNEW", "VIEW", "ADDNEW", new[] { ITEM_NO, "T202", NAME, "Rivet" }.Concat(REQUIRED).ToArray());
			Assert.Contains("<li>Item master may not be added to by you</li>", html);
			Assert.Equal("0", TestDb.Scalar("SELECT count(*) FROM PARTBLM WHERE ITEM_NO = 'T202'"));
		}
	}
}
