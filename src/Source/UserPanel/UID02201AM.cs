/*
 * Manages part master records in the PARTBLM table: it validates and defaults incoming entities,
 * lists rows through a named SQL statement, steps through records by ITEM_NO, and adds, updates or
 * deletes rows. Initialize must run before any other method, because it copies the base-class
 * ZZLiveBlock, Trans and ZZLOGON_ID into the helper objects. Each public operation first checks a
 * document right and returns at once if it is missing. Errors are never thrown; each one is added
 * as a LogisticException to the entity's Exceptions list, and the same entity is handed back.
 * AddNew and Update stop when Verify leaves any exception. Verify and Default overwrite the shared
 * objRetrieveEntity, objCondition, objEntityContainer and _DataPermission.TABLE_NAME, so those
 * values carry over to whichever method runs next on the same instance.
 */
using System;
using System.Data;
using System.Web;
using System.Data.Common;
using System.Collections.Generic;

using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;

using Dot.StreamObject;
using System.Xml.Serialization;
using System.Reflection;

namespace Ixlelin.UserPanel
{
    public class UID02201AM : BLogic
    {
		/// <summary>
		/// Used as the tag on every ZZTrace.Debug call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02201AM";
		private const string IXLELIN_EDITION = "MIN";
		
		/// <summary>
		/// Scratch query object that Verify, Default, Update and Delete reuse; each lookup replaces
		/// it. In Retrieves a local variable of the same name hides this field.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		/// <summary>
		/// Holds the result list of the most recent lookup in Verify or Default.
		/// </summary>
		private List<EntityObject> objEntityContainer;
		/// <summary>
		/// Condition attached to the current query. Retrieves assigns this field too, even though
		/// it builds its query in a local variable.
		/// </summary>
		private Condition objCondition;

		/// <summary>
		/// Supplies a default value for each field through getDefault, keyed by field name.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();
		/// <summary>
		/// Adds row-level access conditions to queries. Each caller sets TABLE_NAME before it
		/// builds a condition, and the value stays set after the call returns.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		/// <summary>
		/// Checks the ACCESS, ADDNEW, UPDATE and DELETE rights at the start of the public
		/// operations.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Only read in Retrieves, for the ZZOrderByAsc sort setting.
		/// </summary>
		private ZZSetting _Setting = new ZZSetting();

		/// <summary>
		/// Converts audit dates to strings before they are copied onto the entity.
		/// </summary>
		private XConvert _Convert = new XConvert();

		public UID02201AM()
		{
			// Set in the constructor so objDefault already carries this code before Initialize
			// gives it a transaction.
			objDefault.UID_CODE = "UID02201A";
		}

		/// <summary>
		/// Call once, after the base class has assigned ZZLiveBlock, Trans and ZZLOGON_ID. If it is
		/// skipped, the helpers have no transaction or logon id to work with.
		/// </summary>
		public void Initialize()
		{
			objDefault.ZZLiveBlock = ZZLiveBlock;
			objDefault.Trans = Trans;
			objDefault.ZZLOGON_ID = ZZLOGON_ID;

			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;

			_DataPermission.ZZLiveBlock = ZZLiveBlock;
			_DataPermission.Trans = Trans;
			_DataPermission.TABLE_NAME = "PARTBLM";
			_DataPermission.ZZLOGON_ID = ZZLOGON_ID;
			// Loads the access rights for PARTBLM. AddNew sets TABLE_NAME back to PARTBLM and
			// calls this again before it reads ACCESS_AUTH.
			_DataPermission.DataAccessRight();

			_DocsPermission.ZZLiveBlock = ZZLiveBlock;
			_DocsPermission.Trans = Trans;

			_Setting.ZZLOGON_ID = ZZLOGON_ID;
			_Setting.Trans = Trans;
		}

		/// <summary>
		/// Collects every error instead of stopping at the first. It checks the required fields
		/// first, then looks up each coded field that has a value. Each lookup reads one row,
		/// filtered by data permission on that lookup table. A verified hit writes the stored code
		/// back onto the entity; a miss or an unverified row adds DataNotFd carrying the value that
		/// was entered.
		/// </summary>
		public UID02201AE Verify(UID02201AE _Entity)
		{
			// ITEM_NO must not be null, because Trim is called on it. Trimming first means an
			// ITEM_NO of only spaces counts as missing.
			_Entity.ITEM_NO = _Entity.ITEM_NO.Trim();
			if (Util.IsNullOrEmpty(_Entity.ITEM_NO))
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss"));
			}


			if (Util.IsNullOrEmpty(_Entity.ITEM_NAME01))
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NAME01", "DataMiss"));
			}


			if (Util.IsNullOrEmpty(_Entity.CAT_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("CAT_CODE", "DataMiss"));
			}


			if (Util.IsNullOrEmpty(_Entity.CLASS_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataMiss"));
			}


			if (Util.IsNullOrEmpty(_Entity.UOM_ENG))
			{
				_Entity.Exceptions.Add(new LogisticException("UOM_ENG", "DataMiss"));
			}


			if (Util.IsNullOrEmpty(_Entity.UOM_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataMiss"));
			}

			// ITEM_TP_CODE is optional; it is checked against ITEMTPM only when it has a value.
			if (!Util.IsNullOrEmpty(_Entity.ITEM_TP_CODE))
			{
				objRetrieveEntity =
					new CriteriaRetrieve(typeof(Entity.ITEMTPMEntity));
				
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("ITEMTP_CODE",_Entity.ITEM_TP_CODE);
				
				// TABLE_NAME must be set before AccessCondition so the permission filter is built
				// for ITEMTPM rather than the table used before.
				_DataPermission.TABLE_NAME = "ITEMTPM";
				_DataPermission.AccessCondition(objCondition);
				
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				// Example: the code "X" with no matching row (or none the user may see) adds
				// ("ITEM_TP_CODE", "DataNotFd", "X").
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("ITEM_TP_CODE", "DataNotFd", _Entity.ITEM_TP_CODE));
				}
				else
				{
					Entity.ITEMTPMEntity objEntity = (Entity.ITEMTPMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						// Replaces the entered value with the code as it is stored in the lookup
						// row.
						_Entity.ITEM_TP_CODE = objEntity.ITEMTP_CODE;

					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("ITEM_TP_CODE", "DataNotFd", _Entity.ITEM_TP_CODE));
					}
				}
			}

			// Runs only when CAT_CODE has a value, so an empty CAT_CODE gets just the DataMiss
			// added above, not DataNotFd as well.
			if (!Util.IsNullOrEmpty(_Entity.CAT_CODE))
			{
				objRetrieveEntity =
					new CriteriaRetrieve(typeof(Entity.CATRTBMEntity));
				
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("CAT_CODE",_Entity.CAT_CODE);
				
				_DataPermission.TABLE_NAME = "CATRTBM";
				_DataPermission.AccessCondition(objCondition);
				
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("CAT_CODE", "DataNotFd", _Entity.CAT_CODE));
				}
				else
				{
					Entity.CATRTBMEntity objEntity = (Entity.CATRTBMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.CAT_CODE = objEntity.CAT_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("CAT_CODE", "DataNotFd", _Entity.CAT_CODE));
					}
				}
			}

			// Same lookup pattern as above, against CLASSTM.
			if (!Util.IsNullOrEmpty(_Entity.CLASS_CODE))
			{
				objRetrieveEntity =
					new CriteriaRetrieve(typeof(Entity.CLASSTMEntity));
				
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("CLASS_CODE",_Entity.CLASS_CODE);
				
				_DataPermission.TABLE_NAME = "CLASSTM";
				_DataPermission.AccessCondition(objCondition);
				
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataNotFd", _Entity.CLASS_CODE));
				}
				else
				{
					Entity.CLASSTMEntity objEntity = (Entity.CLASSTMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.CLASS_CODE = objEntity.CLASS_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("CLASS_CODE", "DataNotFd", _Entity.CLASS_CODE));
					}
				}
			}

			// Same lookup pattern, against UOMTBLM. UOM_ENG is only checked for presence and is
			// never looked up.
			if (!Util.IsNullOrEmpty(_Entity.UOM_CODE))
			{
				objRetrieveEntity =
					new CriteriaRetrieve(typeof(Entity.UOMTBLMEntity));
				
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("UOM_CODE",_Entity.UOM_CODE);
				
				_DataPermission.TABLE_NAME = "UOMTBLM";
				_DataPermission.AccessCondition(objCondition);
				
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
				}
				else
				{
					Entity.UOMTBLMEntity objEntity = (Entity.UOMTBLMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.UOM_CODE = objEntity.UOM_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
					}
				}
			}

			// PROJ_NO is optional, like ITEM_TP_CODE; it is looked up in PROJTBM only when
			// present.
			if (!Util.IsNullOrEmpty(_Entity.PROJ_NO))
			{
				objRetrieveEntity =
					new CriteriaRetrieve(typeof(Entity.PROJTBMEntity));
				
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("PROJ_NO",_Entity.PROJ_NO);
				
				_DataPermission.TABLE_NAME = "PROJTBM";
				_DataPermission.AccessCondition(objCondition);
				
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("PROJ_NO", "DataNotFd", _Entity.PROJ_NO));
				}
				else
				{
					Entity.PROJTBMEntity objEntity = (Entity.PROJTBMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.PROJ_NO = objEntity.PROJ_NO;

					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("PROJ_NO", "DataNotFd", _Entity.PROJ_NO));
					}
				}
			}


			// Returns the instance it was given, changed in place.
			return _Entity;
		}

		/// <summary>
		/// Returns a new list holding the same entity instances, in input order, each passed
		/// through Verify.
		/// </summary>
		public List<UID02201AE> Verify(List<UID02201AE> _Entitys)
		{
			List<UID02201AE> _Entitys1 = new List<UID02201AE>();
			foreach (UID02201AE _Entity in _Entitys)
			{
				_Entitys1.Add(Verify(_Entity));
			}
			return _Entitys1;
		}
		/// <summary>
		/// Fills every field through objDefault, passing in the current value. When the resulting
		/// CAT_CODE matches a verified category row, that row then overrides CLASS_CODE, MBC_CODE,
		/// UOM_CODE and UOM_ENG. Defaults are applied first, so a defaulted CAT_CODE also triggers
		/// the category copy.
		/// </summary>
		public UID02201AE Default(UID02201AE _Entity)
		{
			_Entity.ITEM_NO = objDefault.getDefault("ITEM_NO",_Entity.ITEM_NO);
			_Entity.ITEM_NAME01 = objDefault.getDefault("ITEM_NAME01",_Entity.ITEM_NAME01);
			_Entity.ITEM_NAME05 = objDefault.getDefault("ITEM_NAME05",_Entity.ITEM_NAME05);
			_Entity.ITEM_NAME02 = objDefault.getDefault("ITEM_NAME02",_Entity.ITEM_NAME02);
			_Entity.ITEM_ABBR_NAME = objDefault.getDefault("ITEM_ABBR_NAME",_Entity.ITEM_ABBR_NAME);
			_Entity.ITEM_TP_CODE = objDefault.getDefault("ITEM_TP_CODE",_Entity.ITEM_TP_CODE);
			_Entity.CAT_CODE = objDefault.getDefault("CAT_CODE",_Entity.CAT_CODE);
			_Entity.CLASS_CODE = objDefault.getDefault("CLASS_CODE",_Entity.CLASS_CODE);
			_Entity.UOM_ENG = objDefault.getDefault("UOM_ENG",_Entity.UOM_ENG);
			_Entity.UOM_CODE = objDefault.getDefault("UOM_CODE",_Entity.UOM_CODE);
			_Entity.ITEM_ALIAS_NAME = objDefault.getDefault("ITEM_ALIAS_NAME",_Entity.ITEM_ALIAS_NAME);
			_Entity.MBC_CODE = objDefault.getDefault("MBC_CODE",_Entity.MBC_CODE);
			_Entity.ITEM_DRWG_NO = objDefault.getDefault("ITEM_DRWG_NO",_Entity.ITEM_DRWG_NO);
			_Entity.PHANTOM_BIT = objDefault.getDefault("PHANTOM_BIT",_Entity.PHANTOM_BIT);
			_Entity.PROJ_NO = objDefault.getDefault("PROJ_NO",_Entity.PROJ_NO);
			_Entity.STATUS_CODE = objDefault.getDefault("STATUS_CODE",_Entity.STATUS_CODE);
			_Entity.ITEM_RMKS = objDefault.getDefault("ITEM_RMKS",_Entity.ITEM_RMKS);

			ZZTrace.Debug(ZFILE_NAME, "_Entity.CAT_CODE=" + _Entity.CAT_CODE);
			if (!Util.IsNullOrEmpty(_Entity.CAT_CODE))
			{
				objRetrieveEntity =
					new CriteriaRetrieve(typeof(Entity.CATRTBMEntity));
				
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("CAT_CODE",_Entity.CAT_CODE);
				
				// Sets the permission table to CATRTBM; it stays that way after Default returns.
				_DataPermission.TABLE_NAME = "CATRTBM";
				_DataPermission.AccessCondition(objCondition);
				
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

				ZZTrace.Debug(ZFILE_NAME, "CATRTBM" + objEntityContainer.Count);
				// Unlike Verify, a missing or unverified category adds no exception; the fields
				// keep their defaulted values.
				if (objEntityContainer.Count > 0)
				{
					Entity.CATRTBMEntity objEntity = (Entity.CATRTBMEntity)objEntityContainer[0];
					if (objEntity.Verified)
					{
						_Entity.CAT_CODE = objEntity.CAT_CODE;
						// The category row's CLASS_CODE and unit fields replace whatever the
						// caller or objDefault supplied.
						_Entity.CLASS_CODE = objEntity.CLASS_CODE;
						_Entity.MBC_CODE = objEntity.MBC_CODE;
						_Entity.UOM_CODE = objEntity.UOM_CODE;
						_Entity.UOM_ENG = objEntity.UOM_ENG;
					}
					else
					{
					}
				}
				else
				{
				}
			}
			return _Entity;
		}

		/// <summary>
		/// Batch form of Default: a new list, in the same order, holding the same instances.
		/// </summary>
		public List<UID02201AE> Default(List<UID02201AE> _Entitys)
		{
			List<UID02201AE> _Entitys1 = new List<UID02201AE>();
			foreach (UID02201AE _Entity in _Entitys)
			{
				_Entitys1.Add(Default(_Entity));
			}
			return _Entitys1;
		}

		/// <summary>
		/// Lists rows through the named statement QID02201A. Up to three filter pairs come from the
		/// event data keys T1/V1, T2/V2 and T3/V3. The result goes into a Wxf grid, and each row in
		/// it carries a key string built from its primary-key columns.
		/// </summary>
		public UID02201AE Search(XEventArgs objEventArgs, UID02201AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02201A", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02201A", "NotAccessRight"));
				return _Entity;
			}

			ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
			oZZSQLStatement.Trans = Trans;
			oZZSQLStatement.UID_CODE = "UID02201A";
			oZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
			// Asks for one row more than requested. For example, Top 50 sets Restrict to 51, and
			// objRows.Top below uses that same 51.
			oZZSQLStatement.Restrict = objEventArgs.Top+1;

			oZZSQLStatement.Process("QID02201A");

			ZZQLite oZZQLite = oZZSQLStatement.oZZQLite;
			// Each pair is passed straight from the event data, with an empty first argument.
			oZZQLite.AddXWhereClause("",objEventArgs.Data["T1"],objEventArgs.Data["V1"]);
			oZZQLite.AddXWhereClause("",objEventArgs.Data["T2"],objEventArgs.Data["V2"]);
			oZZQLite.AddXWhereClause("",objEventArgs.Data["T3"],objEventArgs.Data["V3"]);

			// Make must run after all the where clauses are added, because SQLStatement is read
			// from it next.
			oZZQLite.Make();

			QueryRows objRows = new QueryRows(Trans);
			objRows.CommandText = oZZQLite.SQLStatement;
			objRows.Top = oZZSQLStatement.Restrict;
			objRows.Open();
			
			// Columns are declared in AttributeMappings order. Row values are read by position in
			// that same order, so the mappings must line up with the columns of the generated SQL.
			Wxf oWxf = new Wxf();
			oWxf.XDeclareStart();
			foreach (AttributeMapping oAttributeMapping in oZZQLite.AttributeMappings)
			{
				oWxf.XDeclare(oAttributeMapping);
			}
			oWxf.XDeclareFinal();

			// One metadata reader is reused for every column; each getDefault call reloads
			// PK_COLUMN_BIT for the table and column given.
			ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
			objZZCOLUMN.Trans = Trans;
			
			while (!objRows.EOF) 
			{
				// Reset for each row. Every key column adds Base64("COLUMN=value"), and the
				// entries are joined with "|". For example, two key columns give
				// "enc(A=1)|enc(B=2)".
				string cPKData = "";
				object cValue;
				oWxf.AddNew();
				int i = 0;
				foreach (AttributeMapping oAttributeMapping in oZZQLite.AttributeMappings)
				{
					cValue = objRows[i];
					oWxf[oAttributeMapping.Name] = cValue;
					
					objZZCOLUMN.getDefault(oAttributeMapping.TableName, oAttributeMapping.ColumnName);
					if (objZZCOLUMN.PK_COLUMN_BIT)
					{
						if (cPKData != "")
						{
							// The separator goes only between entries, so a single key column
							// gives no "|".
							cPKData += "|";
						}
						cPKData += ZZGeneral.Base64Encoder(oAttributeMapping.ColumnName+"="+cValue);
					}
					
					i++;
				}
				oWxf.PK_DATA = cPKData;
				// Commits the current row to the grid before the reader moves to the next one.
				oWxf.Update();
			    objRows.MoveNext();
			}
			// Closes the reader once every row has been copied.
			objRows.Close();
			
			_Entity.Wxf = oWxf;

			return _Entity;
		}

		/// <summary>
		/// Steps through PARTBLM by ITEM_NO according to UDEF_CODE, in the sort direction from the
		/// ZZOrderByAsc setting. Only the first row returned is copied onto the entity, and the
		/// empty-result cases produce different errors.
		/// </summary>
		public UID02201AE Retrieves(XEventArgs objEventArgs, UID02201AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02201A", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02201A", "NotAccessRight"));
				return _Entity;
			}

			CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(Entity.PARTBLMEntity));
			objRetrieveEntity.Top = objEventArgs.Top;
			objCondition = objRetrieveEntity.NewCondition();
		
			// When this is false, every order and comparison below is reversed.
			Boolean bZZOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
			switch (objEventArgs.UDEF_CODE) 
			{
				// No filter; with ascending order this returns the lowest ITEM_NO.
				case "FIRST":
					objRetrieveEntity.OrderBy("ITEM_NO", bZZOrderByAsc);
					break;
				// Reverses the order so the first row is the other end of the list. For example,
				// with ascending set, LAST gets the highest ITEM_NO.
				case "LAST":
					objRetrieveEntity.OrderBy("ITEM_NO", !bZZOrderByAsc);
					break;
				// The row strictly after P_DATA, or after the current ITEM_NO when P_DATA is "".
				// Example: ascending, ITEM_NO "A100" and P_DATA "" gives ITEM_NO > "A100" in
				// ascending order, so the first row is the next item.
				case "NEXT":
					if (_Entity.P_DATA == "") 
					{
						if (bZZOrderByAsc) 
						{
							objCondition.GreaterThan("ITEM_NO",_Entity.ITEM_NO);
						} 
						else 
						{
								objCondition.LessThan("ITEM_NO", _Entity.ITEM_NO);
						}
					} 
					else {
						if (bZZOrderByAsc) 
						{
							objCondition.GreaterThan("ITEM_NO", _Entity.P_DATA);
						} 
						else 
						{
							objCondition.LessThan("ITEM_NO", _Entity.P_DATA);
						}
					}
					objRetrieveEntity.OrderBy("ITEM_NO", bZZOrderByAsc);
					break;
				// Mirror of NEXT, but it always uses ITEM_NO. Example: ascending with "A100" gives
				// ITEM_NO < "A100" ordered descending, so the nearest earlier item comes first.
				case "PREV":
					if (bZZOrderByAsc) 
					{
						objCondition.LessThan("ITEM_NO", _Entity.ITEM_NO);
					} 
					else 
					{
						objCondition.GreaterThan("ITEM_NO", _Entity.ITEM_NO);
					}
					objRetrieveEntity.OrderBy("ITEM_NO", !bZZOrderByAsc);
					break;
				case "CANCEL":
					objRetrieveEntity.OrderBy("ITEM_NO",bZZOrderByAsc);
					break;
				// LOOKUP_COLUMN_NAME is a list of column names separated by ";". Each name that
				// IsItemColumn accepts gets its own child condition holding Expression(name,
				// LOOKUP_DATA); names it rejects are dropped.
				case "LOOKUP":
					string cLOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					string cLOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];

					// Example: "ITEM_NO;ITEM_NAME01" becomes "ITEM_NO;ITEM_NAME01;", which splits
					// to ["ITEM_NO","ITEM_NAME01",""]. The trailing empty entry is skipped below.
					cLOOKUP_COLUMN_NAME += ";";
					
					string[] arrLOOKUP_COLUMN_NAME = 
						cLOOKUP_COLUMN_NAME.Split(new char[]{';'});
  
					for(int i = 0; i < arrLOOKUP_COLUMN_NAME.Length; i++)
					{
						string sCOLUMN_NAME = arrLOOKUP_COLUMN_NAME[i];
						if (!string.IsNullOrEmpty(sCOLUMN_NAME) && IsItemColumn(sCOLUMN_NAME))
						{
							Condition objOrCondition = objCondition.NewCondition();
							objOrCondition.Expression(sCOLUMN_NAME, cLOOKUP_DATA);
						}
					}
					objRetrieveEntity.OrderBy("ITEM_NO", bZZOrderByAsc);
					break;
				// Filters on the exact ITEM_NO when one is given. With an empty ITEM_NO there is
				// no filter, and the first row in sort order is returned.
				case "ACTIVETAB":
					if (_Entity.ITEM_NO != "")
					{
						objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
					}
					objRetrieveEntity.OrderBy("ITEM_NO", bZZOrderByAsc);
					break;
				default:
					if (_Entity.ITEM_NO != "")
					{
						objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
			        }
					objRetrieveEntity.OrderBy("ITEM_NO", bZZOrderByAsc);
					break;
			}
			
			// Added after the switch so the permission filter applies in every case. It uses
			// whatever table _DataPermission.TABLE_NAME currently holds.
			_DataPermission.AccessCondition(objCondition);

			List<Entity.PARTBLMEntity> objEntitys;
			objEntitys = Trans.RetrieveEntitys<Entity.PARTBLMEntity>(objRetrieveEntity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...["+objEntitys.Count+"]");
			// NEXT, PREV, FIRST and LAST each report their own error on an empty result and return
			// with the fields untouched.
			if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT") 
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataEOF","DataEOF"));
				return _Entity;
			} 
			else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV") 
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataBOF","DataBOF"));
				return _Entity;
			} 
			else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST")) 
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataBlank","DataBlank"));
				return _Entity;
			} 
			else  if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP") 
			{
			} 
			else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB") 
			{
			} 
			else if (objEntitys.Count == 0)
			{
				if (objEventArgs.UDEF_CODE == "CANCEL")
				{
					_Entity.DATA_STATUS_CODE = "Verified";
				}
			}
			else 
			{
				// Only the first row is used, even when Top allows more.
				Entity.PARTBLMEntity objEntity = objEntitys[0];

				// Sets a static flag on ZZTrace, so it stays on for later trace calls in the
				// process, not just this one.
				Dot.StreamObject.ZZTrace.IXLELIN_DEBUG_LOG=true;
				_Entity.ITEM_NO = objEntity.ITEM_NO;
				_Entity.ITEM_NAME01 = objEntity.ITEM_NAME01;
				_Entity.ITEM_NAME05 = objEntity.ITEM_NAME05;
				_Entity.ITEM_NAME02 = objEntity.ITEM_NAME02;
				_Entity.ITEM_ABBR_NAME = objEntity.ITEM_ABBR_NAME;
				_Entity.ITEM_TP_CODE = objEntity.ITEM_TP_CODE;
				_Entity.CAT_CODE = objEntity.CAT_CODE;
				_Entity.CLASS_CODE = objEntity.CLASS_CODE;
				_Entity.UOM_ENG = objEntity.UOM_ENG;
				_Entity.UOM_CODE = objEntity.UOM_CODE;
				_Entity.ITEM_ALIAS_NAME = objEntity.ITEM_ALIAS_NAME;
				_Entity.MBC_CODE = objEntity.MBC_CODE;
				_Entity.ITEM_DRWG_NO = objEntity.ITEM_DRWG_NO;
				_Entity.PHANTOM_BIT = objEntity.PHANTOM_BIT;
				_Entity.PROJ_NO = objEntity.PROJ_NO;
				_Entity.STATUS_CODE = objEntity.STATUS_CODE;
				_Entity.ITEM_RMKS = objEntity.ITEM_RMKS;
				// Audit dates are formatted by _Convert; the user and security codes are copied as
				// they are.
				_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
				_Entity.UZADD_USER = objEntity.ZADD_USER;
				_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
				_Entity.UZCHG_USER = objEntity.ZCHG_USER;
				_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
				_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
				_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
				_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
				_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
				_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;


				_Entity.DATA_STATUS_CODE = "Verified";
			}
			
			return _Entity;
		}
		
		/// <summary>
		/// Adds a PARTBLM row. The steps are: check the ADDNEW right, run Verify, reject an ITEM_NO
		/// that already exists, stamp the creation audit fields and security codes, derive an
		/// abbreviation if needed, then save.
		/// </summary>
		public UID02201AE AddNew(UID02201AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02201A", ZZLOGON_ID, "ADDNEW"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02201A", "NotAddnewRight"));
				return _Entity;
			}

			_Entity.ATVT_CODE = "ADDNEW";
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}

			
			Entity.PARTBLMEntity objEntity = new Entity.PARTBLMEntity();
			

			ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
			objZZHDKeyLib.Trans = Trans;

			// Only the key is set before RetrieveEntity, so the lookup is by ITEM_NO alone.
			objEntity.ITEM_NO = _Entity.ITEM_NO;
			
			Trans.RetrieveEntity(objEntity);

			// Verified after the lookup means a row with this ITEM_NO already exists, so the add
			// is refused with DataExist.
			if (objEntity.Verified)
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataExist",_Entity.ITEM_NO));
				return _Entity;
			}
			


			// ZCHG_DATE and ZCHG_USER are not set here, so UZCHG_DATE and UZCHG_USER below reflect
			// whatever the new entity starts with.
			objEntity.ZADD_DATE = System.DateTime.Now;
			objEntity.ZADD_USER = ZZLOGON_ID;
			// Verify left TABLE_NAME on a lookup table, so it is set back to PARTBLM and the
			// rights are reloaded before the security codes are read.
			_DataPermission.TABLE_NAME = "PARTBLM";
			_DataPermission.DataAccessRight();
			objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
			_Entity.UZADD_USER = objEntity.ZADD_USER;
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
			_Entity.UZCHG_USER = objEntity.ZCHG_USER;
			_Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

			// Runs only when ITEM_ABBR_NAME is exactly "". Example: "Stainless steel bolt M8" (23
			// characters) becomes "Stainless st" (the first 12), while a name of 12 characters or
			// fewer is copied whole.
			if (_Entity.ITEM_ABBR_NAME == "" && _Entity.ITEM_NAME01 != "")
			{
				if (_Entity.ITEM_NAME01.Length > 12)
				{
					_Entity.ITEM_ABBR_NAME = _Entity.ITEM_NAME01.Substring(0, 12);
				}
				else
				{
					_Entity.ITEM_ABBR_NAME = _Entity.ITEM_NAME01;
				}
			}

			objEntity.ITEM_NO = _Entity.ITEM_NO;
			objEntity.ITEM_NAME01 = _Entity.ITEM_NAME01;
			objEntity.ITEM_NAME05 = _Entity.ITEM_NAME05;
			objEntity.ITEM_NAME02 = _Entity.ITEM_NAME02;
			objEntity.ITEM_ABBR_NAME = _Entity.ITEM_ABBR_NAME;
			objEntity.ITEM_TP_CODE = _Entity.ITEM_TP_CODE;
			objEntity.CAT_CODE = _Entity.CAT_CODE;
			objEntity.CLASS_CODE = _Entity.CLASS_CODE;
			objEntity.UOM_ENG = _Entity.UOM_ENG;
			objEntity.UOM_CODE = _Entity.UOM_CODE;
			objEntity.ITEM_ALIAS_NAME = _Entity.ITEM_ALIAS_NAME;
			objEntity.MBC_CODE = _Entity.MBC_CODE;
			objEntity.ITEM_DRWG_NO = _Entity.ITEM_DRWG_NO;
			objEntity.PHANTOM_BIT = _Entity.PHANTOM_BIT;
			objEntity.PROJ_NO = _Entity.PROJ_NO;
			objEntity.STATUS_CODE = _Entity.STATUS_CODE;
			objEntity.ITEM_RMKS = _Entity.ITEM_RMKS;
			// Writes the new row with the values copied above; DATA_STATUS_CODE is set only after
			// this call returns.
			Trans.SaveChanges(objEntity);
		
			_Entity.DATA_STATUS_CODE = "Verified";
			return _Entity;
		}
		
		/// <summary>
		/// Updates the PARTBLM row matching ITEM_NO, with the permission update filter applied. It
		/// checks rights, runs Verify, loads the row, stamps the change audit fields, copies the
		/// fields and saves.
		/// </summary>
		public UID02201AE Update(UID02201AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02201A", ZZLOGON_ID, "UPDATE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02201A", "NotUpdateRight"));
				return _Entity;
			}

			_Entity.ATVT_CODE = "UPDATE";
			// An empty ITEM_NO gets DataMiss here and another from Verify, which adds its own
			// check on the trimmed value.
			if (_Entity.ITEM_NO == "")
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss"));
			}
			_Entity = Verify(_Entity);
			if (_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}

			objRetrieveEntity = new CriteriaRetrieve(typeof(Entity.PARTBLMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
			_DataPermission.TABLE_NAME = "PARTBLM";
			// UpdateCondition restricts the row to ones this user may change. A row outside that
			// filter comes back null or unverified and is reported as DataNotFd.
			_DataPermission.UpdateCondition(objCondition);
			
			EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
			if (objEntity != null)
			{
				Entity.PARTBLMEntity objEntity1 = (Entity.PARTBLMEntity)objEntity;
				if (objEntity1.Verified)
				{
					// Only the change audit fields are stamped; the creation fields keep their
					// stored values.
					objEntity1.ZCHG_DATE = System.DateTime.Now;
					objEntity1.ZCHG_USER = ZZLOGON_ID;
			
					if (_Entity.ITEM_ABBR_NAME == "" && _Entity.ITEM_NAME01 != "")
					{
						if (_Entity.ITEM_NAME01.Length > 12)
						{
							_Entity.ITEM_ABBR_NAME = _Entity.ITEM_NAME01.Substring(0, 12);
						}
						else
						{
							_Entity.ITEM_ABBR_NAME = _Entity.ITEM_NAME01;
						}
					}

					// ITEM_NO is written back with the same value used to find the row, so the key
					// does not change.
					objEntity1.ITEM_NO = _Entity.ITEM_NO;
					objEntity1.ITEM_NAME01 = _Entity.ITEM_NAME01;
					objEntity1.ITEM_NAME05 = _Entity.ITEM_NAME05;
					objEntity1.ITEM_NAME02 = _Entity.ITEM_NAME02;
					objEntity1.ITEM_ABBR_NAME = _Entity.ITEM_ABBR_NAME;
					objEntity1.ITEM_TP_CODE = _Entity.ITEM_TP_CODE;
					objEntity1.CAT_CODE = _Entity.CAT_CODE;
					objEntity1.CLASS_CODE = _Entity.CLASS_CODE;
					objEntity1.UOM_ENG = _Entity.UOM_ENG;
					objEntity1.UOM_CODE = _Entity.UOM_CODE;
					objEntity1.ITEM_ALIAS_NAME = _Entity.ITEM_ALIAS_NAME;
					objEntity1.MBC_CODE = _Entity.MBC_CODE;
					objEntity1.ITEM_DRWG_NO = _Entity.ITEM_DRWG_NO;
					objEntity1.PHANTOM_BIT = _Entity.PHANTOM_BIT;
					objEntity1.PROJ_NO = _Entity.PROJ_NO;
					objEntity1.STATUS_CODE = _Entity.STATUS_CODE;
					objEntity1.ITEM_RMKS = _Entity.ITEM_RMKS;
					Trans.SaveChanges(objEntity1);

					// The audit and security values are copied back after the save, so the caller
					// sees what was stored.
					_Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity1.ZADD_DATE);
					_Entity.UZADD_USER = objEntity1.ZADD_USER;
					_Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity1.ZCHG_DATE);
					_Entity.UZCHG_USER = objEntity1.ZCHG_USER;
					_Entity.USECURITY_CODE1 = objEntity1.ZSECURITY_CODE1;
					_Entity.USECURITY_CODE2 = objEntity1.ZSECURITY_CODE2;
					_Entity.USECURITY_CODE3 = objEntity1.ZSECURITY_CODE3;
					_Entity.USECURITY_CODE4 = objEntity1.ZSECURITY_CODE4;
					_Entity.USECURITY_CODE5 = objEntity1.ZSECURITY_CODE5;
					_Entity.USECURITY_CODE6 = objEntity1.ZSECURITY_CODE6;
		
					_Entity.DATA_STATUS_CODE = "Verified";
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd",""));
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd",""));
			}

			return _Entity;
		}
		
		/// <summary>
		/// Deletes the PARTBLM row for ITEM_NO, with the permission delete filter applied. Unlike
		/// AddNew and Update, it does not run Verify.
		/// </summary>
		public UID02201AE Delete(UID02201AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02201A", ZZLOGON_ID, "DELETE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02201A", "NotDeleteRight"));
				return _Entity;
			}

			_Entity.ATVT_CODE = "DELETE";
			if (_Entity.ITEM_NO == "")
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss"));
				return _Entity;
			}
	
			objRetrieveEntity = new CriteriaRetrieve(typeof(Entity.PARTBLMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
			// DeleteCondition is built with whatever TABLE_NAME _DataPermission currently holds.
			_DataPermission.DeleteCondition(objCondition);
			
			EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
			if (objEntity != null)
			{
				if (objEntity.Verified)
				{
					// A successful delete adds no exception and does not change DATA_STATUS_CODE.
					Trans.DeleteEntity(objEntity);
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd",""));
					return _Entity;
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd",""));
			}
			
			return _Entity;
		}
		
		/// <summary>
		/// Returns the entity as given, with no rights check and no changes.
		/// </summary>
		public UID02201AE UserDefine(XEventArgs objEventArgs, UID02201AE _Entity)
		{
			return _Entity;
		}

		/// <summary>
		/// Accepts a lookup column name only when PARTBLMEntity has a public instance property of
		/// that name, compared without regard to case. Surrounding spaces are trimmed and the
		/// "PARTBLM." prefix is removed, though that removal is case-sensitive. Example:
		/// "PARTBLM.ITEM_NAME01" is checked as "ITEM_NAME01".
		/// </summary>
		private static bool IsItemColumn(string sCOLUMN_NAME)
		{
			PropertyInfo oProperty = typeof(Entity.PARTBLMEntity).GetProperty(sCOLUMN_NAME.Trim().Replace("PARTBLM.", ""),
				BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			return oProperty != null;
		}
    }
}
