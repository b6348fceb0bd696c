/*
 * Tests UID02201AM against the sample data. Each test signs in ADMIN, calls AddNew, Update,
 * Delete, Retrieves, Default or Search, and checks either the stored PARTBLM row or the Name,
 * Logistic and Refx of the returned LogisticExceptions. Dispose rolls back only Admin's
 * transaction. Rows written through TestDb.Scalar use a connection of their own, so they are
 * removed in finally blocks. The tests rely on sample items A1001, A1002, A1003, B2001 and Z9001,
 * where Z9001 lies beyond ADMIN's security right but within GUEST's.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel.Entity;
using Xunit;

namespace Ixlelin.UserPanel.Tests
{
	/// <summary>UID02201AM on the sample data, in a transaction that each test rolls back.</summary>
	public class UID02201AMTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a fresh live block and
		/// transaction.
		/// </summary>
		UID02201AM Admin = TestDb.Model(TestDb.SignIn("ADMIN"));

		public void Dispose() { Admin.Trans.RollBack(); }

		/// <summary>
		/// The four codes are ones the sample data knows, so the code checks in AddNew pass and
		/// only ITEM_NO and the name vary.
		/// </summary>
		static UID02201AE Item(string cITEM_NO, string cITEM_NAME01)
		{
			UID02201AE e = new UID02201AE();
			e.ITEM_NO = cITEM_NO; e.ITEM_NAME01 = cITEM_NAME01;
			e.CAT_CODE = "FAST"; e.CLASS_CODE = "BOLT"; e.UOM_CODE = "PCS"; e.UOM_ENG = "EA";
			return e;
		}

		/// <summary>
		/// Verified stays false when no row has the key.
		/// </summary>
		PARTBLMEntity Stored(string cITEM_NO)
		{
			PARTBLMEntity p = new PARTBLMEntity();
			p.ITEM_NO = cITEM_NO;
			Admin.Trans.RetrieveEntity(p);
			return p;
		}

		/// <summary>
		/// UDEF_CODE picks the move: FIRST, LAST, NEXT, PREV, LOOKUP, or "" to fetch the given
		/// ITEM_NO.
		/// </summary>
		UID02201AE Retrieve(UID02201AM m, string cCode, string cITEM_NO, string cColumn = "", string cData = "")
		{
			XEventArgs a = new XEventArgs();
			a.UDEF_CODE = cCode;
			a.Data["LOOKUP_COLUMN_NAME"] = cColumn;
			a.Data["LOOKUP_DATA"] = cData;
			UID02201AE e = new UID02201AE();
			e.ITEM_NO = cITEM_NO;
			return m.Retrieves(a, e);
		}

		[Fact]
		public void AddNew_SavesTheStampedItem_AndRefusesItAgain()
		{
			// The key is trimmed to T100. ITEM_ABBR_NAME takes the name's first 12 characters:
			// "Socket head cap screw" gives "Socket head ".
			UID02201AE e = Admin.AddNew(Item(" T100 ", "Socket head cap screw"));
			Assert.Empty(e.Exceptions);
			PARTBLMEntity p = Stored("T100");
			Assert.True(p.Verified);
			Assert.Equal("Socket head ", p.ITEM_ABBR_NAME);
			Assert.Equal("ADMIN", p.ZADD_USER);
			Assert.True((DateTime.Now - p.ZADD_DATE).TotalMinutes < 5);
			// The security codes and right are those of the signed-in ADMIN.
			Assert.Equal(new[] { "HQ", "ENG", "" }, new[] { p.ZSECURITY_CODE1, p.ZSECURITY_CODE2, p.ZSECURITY_CODE3 });
			Assert.Equal(50, p.ZSECURITY_RIGHT);

			// A second AddNew with the same key is refused with DataExist.
			Assert.Equal("DataExist", Assert.Single(Admin.AddNew(Item("T100", "Again")).Exceptions).Logistic);
		}

		[Fact]
		public void AddNew_MissingRequiredField_GivesDataMiss()
		{
			LogisticException le = Assert.Single(Admin.AddNew(Item("T101", "")).Exceptions);
			Assert.Equal(new[] { "ITEM_NAME01", "DataMiss" }, new[] { le.Name, le.Logistic });
			Assert.False(Stored("T101").Verified);
		}

		[Theory]
		[InlineData("ITEM_TP_CODE")]
		[InlineData("CAT_CODE")]
		[InlineData("CLASS_CODE")]
		[InlineData("UOM_CODE")]
		[InlineData("PROJ_NO")]
		public void AddNew_UnknownCode_GivesDataNotFd(string cField)
		{
			UID02201AE e = Item("T102", "Spring pin");
			// Reflection sets the named code field; Refx carries the unknown value back.
			typeof(UID02201AE).GetProperty(cField).SetValue(e, "NOSUCH");
			LogisticException le = Assert.Single(Admin.AddNew(e).Exceptions);
			Assert.Equal(new[] { cField, "DataNotFd", "NOSUCH" }, new[] { le.Name, le.Logistic, le.Refx });
		}

		[Fact]
		public void Update_SavesTheChange_AndMissesAnUnknownItemOrOneAboveTheUsersRight()
		{
			UID02201AE e = Item("A1002", "Hex nut M8 zinc");
			e.ITEM_ABBR_NAME = "Nut";
			Assert.Empty(Admin.Update(e).Exceptions);
			PARTBLMEntity p = Stored("A1002");
			Assert.Equal(new[] { "Hex nut M8 zinc", "Nut", "ADMIN", "ADMIN" }, new[] { p.ITEM_NAME01, p.ITEM_ABBR_NAME, p.ZCHG_USER, p.ZADD_USER });
			Assert.True((DateTime.Now - p.ZCHG_DATE).TotalMinutes < 5);

			Assert.Equal("DataNotFd", Assert.Single(Admin.Update(Item("T103", "None")).Exceptions).Logistic);
			// Z9001 exists but lies above ADMIN's right, so Update treats it as not found.
			Assert.Equal("DataNotFd", Assert.Single(Admin.Update(Item("Z9001", "Housing")).Exceptions).Logistic);
		}

		[Fact]
		public void Delete_RemovesTheItem_AndNeedsAnItemNo()
		{
			Assert.Empty(Admin.Delete(Item("A1003", "")).Exceptions);
			Assert.False(Stored("A1003").Verified);

			Assert.Equal("DataMiss", Assert.Single(Admin.Delete(Item("", "")).Exceptions).Logistic);
			Assert.Equal("DataNotFd", Assert.Single(Admin.Delete(Item("Z9001", "")).Exceptions).Logistic);
		}

		[Fact]
		public void Retrieves_MovesInItemNoOrder_WithinTheUsersRight()
		{
			// The order is by ITEM_NO, A1001 < A1002 < A1003 < B2001; Z9001 is out of ADMIN's
			// reach, so LAST is B2001.
			Assert.Equal("A1001", Retrieve(Admin, "FIRST", "").ITEM_NO);
			Assert.Equal("B2001", Retrieve(Admin, "LAST", "").ITEM_NO);
			Assert.Equal("A1003", Retrieve(Admin, "NEXT", "A1002").ITEM_NO);
			Assert.Equal("A1001", Retrieve(Admin, "PREV", "A1002").ITEM_NO);
			// Moving past either end returns DataEOF or DataBOF.
			Assert.Equal("DataEOF", Assert.Single(Retrieve(Admin, "NEXT", "B2001").Exceptions).Logistic);
			Assert.Equal("DataBOF", Assert.Single(Retrieve(Admin, "PREV", "A1001").Exceptions).Logistic);
			UID02201AE e = Retrieve(Admin, "", "A1002");
			Assert.Equal(new[] { "Verified", "Hex nut M8", "ADMIN" }, new[] { e.DATA_STATUS_CODE, e.ITEM_NAME01, e.UZADD_USER });
		}

		[Fact]
		public void Retrieves_Lookup_OnOneColumnAndOnAnyColumn()
		{
			// The match ignores case ("WASHER" finds A1003), and a leading ';' searches each
			// listed column.
			Assert.Equal("A1003", Retrieve(Admin, "LOOKUP", "", "PARTBLM.ITEM_NAME01", "WASHER").ITEM_NO);
			Assert.Equal("B2001", Retrieve(Admin, "LOOKUP", "", ";PARTBLM.ITEM_NO;PARTBLM.ITEM_NAME01;PARTBLM.CAT_CODE", "plate").ITEM_NO);
			// With no match, the item comes back Unproven rather than with an exception.
			Assert.Equal("Unproven", Retrieve(Admin, "LOOKUP", "", "PARTBLM.ITEM_NAME01", "gear").DATA_STATUS_CODE);
		}

		[Fact]
		public void Retrieves_AnItemAboveTheUsersSecurityRight_IsNotFound()
		{
			Assert.Equal("Unproven", Retrieve(Admin, "", "Z9001").DATA_STATUS_CODE);
			Assert.Equal("Unproven", Retrieve(Admin, "LOOKUP", "", ";PARTBLM.ITEM_NO;PARTBLM.ITEM_NAME01", "housing").DATA_STATUS_CODE);
			Assert.Equal("Verified", Retrieve(TestDb.Model(TestDb.SignIn("GUEST")), "", "Z9001").DATA_STATUS_CODE);
		}

		[Fact]
		public void Retrieves_TheUsersOwnOrderSetting_ComesBeforeTheOneForAll()
		{
			// The '' row applies to all users, and ADMIN's own NO overrides it. ADMIN therefore
			// moves in descending order, FIRST gives B2001 and NEXT after A1002 gives A1001, while
			// GUEST keeps ascending order.
			TestDb.Scalar("INSERT INTO ZZSETTING VALUES ('', 'ZZOrderByAsc', 'YES'), ('ADMIN', 'ZZOrderByAsc', 'NO')");
			try
			{
				Assert.Equal("B2001", Retrieve(Admin, "FIRST", "").ITEM_NO);
				Assert.Equal("A1001", Retrieve(Admin, "NEXT", "A1002").ITEM_NO);
				Assert.Equal("A1001", Retrieve(TestDb.Model(TestDb.SignIn("GUEST")), "FIRST", "").ITEM_NO);
			}
			finally
			{
				TestDb.Scalar("DELETE FROM ZZSETTING");
			}
		}

		[Fact]
		public void Default_FillsEmptyFields_AndTheCategorysValues()
		{
			UID02201AE e = new UID02201AE();
			e.CAT_CODE = "PLATE";
			e.STATUS_CODE = "DRAFT";
			// This row is committed on its own connection, so it is deleted as soon as Default has
			// read it.
			TestDb.Scalar("INSERT INTO ZZDEFAULT VALUES ('UID02201A', 'PHANTOM_BIT', 'Y')");
			try
			{
				e = Admin.Default(e);
			}
			finally
			{
				TestDb.Scalar("DELETE FROM ZZDEFAULT WHERE COLUMN_NAME = 'PHANTOM_BIT'");
			}
			// The STATUS_CODE already set stays DRAFT, ITEM_TP_CODE gets its default PT, and
			// category PLATE brings SHEET, M, KG and KG.
			Assert.Equal(new[] { "PT", "DRAFT", "SHEET", "M", "KG", "KG" }, new[] { e.ITEM_TP_CODE, e.STATUS_CODE, e.CLASS_CODE, e.MBC_CODE, e.UOM_CODE, e.UOM_ENG });
			Assert.True(e.PHANTOM_BIT);
		}

		[Fact]
		public void Search_GivesRowsWhosePkDataReadsBackAsItemNo_WithinTheUsersDataRightAndTheRowsAskedFor()
		{
			XEventArgs a = new XEventArgs();
			a.Data["T1"] = "PARTBLM.ITEM_NAME01";
			a.Data["V1"] = "nut";
			Wxf w = Admin.Search(a, new UID02201AE()).Wxf;
			// PK_DATA is base64 NAME=value pieces that Spliter decodes back to the key.
			Spliter s = new Spliter((string)Assert.Single(w.Rows)["PK_DATA"]);
			s.DecodeBase64 = true;
			s.Split();
			Assert.Equal("A1002", s["ITEM_NO"]);

			// A quote in the search value gives no rows rather than an error.
			a.Data["V1"] = "o'clock";
			Assert.Empty(Admin.Search(a, new UID02201AE()).Wxf.Rows);

			XEventArgs all = new XEventArgs();
			all.Top = 10;
			Assert.DoesNotContain(Admin.Search(all, new UID02201AE()).Wxf.Rows, r => (string)r["PARTBLM.ITEM_NO"] == "Z9001");
			Assert.Contains(TestDb.Model(TestDb.SignIn("GUEST")).Search(all, new UID02201AE()).Wxf.Rows, r => (string)r["PARTBLM.ITEM_NO"] == "Z9001");

			TestDb.WithTwelveItems(() =>
			{
				all.Top = 20;
				// 16 = the four sample items ADMIN sees + the twelve C30 items; Z9001 is left out,
				// and Top 20 is more than there are.
				Assert.Equal(16, Admin.Search(all, new UID02201AE()).Wxf.Rows.Count);
			});
		}

		[Fact]
		public void Rights_RefuseWhatTheUserMayNotDo()
		{
			UID02201AM Guest = TestDb.Model(TestDb.SignIn("GUEST"));
			Assert.Equal("NotAddnewRight", Assert.Single(Guest.AddNew(Item("T104", "Rivet")).Exceptions).Logistic);
			Assert.Equal("NotUpdateRight", Assert.Single(Guest.Update(Item("A1001", "Rivet")).Exceptions).Logistic);
			Assert.Equal("NotDeleteRight", Assert.Single(Guest.Delete(Item("A1001", "")).Exceptions).Logistic);
			// No ZZLIVEBLOCK row has this block, so LOGON_ID reads "" and even access is refused.
			Assert.Equal("NotAccessRight", Assert.Single(Retrieve(TestDb.Model("UNKNOWN"), "FIRST", "").Exceptions).Logistic);
		}
	}
}
