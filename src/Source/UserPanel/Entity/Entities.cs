/*
 * Declares the records of PARTBLM and of five lookup tables, each deriving from EntityObject.
 * Every property carries an AttributeMapping that names its table and a column spelled the same as
 * the property. String properties start as "" so they read empty, not null, before any load.
 * Value-typed properties keep their type defaults.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.UserPanel.Entity
{
	/// <summary>The item master (PARTBLM).</summary>
	public class PARTBLMEntity : EntityObject
	{
		/// <summary>
		/// Only TableName and ColumnName are set here, so Name stays "" on every mapping in these
		/// classes.
		/// </summary>
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NO")]
		public string ITEM_NO {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME01")]
		public string ITEM_NAME01 {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME05")]
		public string ITEM_NAME05 {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_NAME02")]
		public string ITEM_NAME02 {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_ABBR_NAME")]
		public string ITEM_ABBR_NAME {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_TP_CODE")]
		public string ITEM_TP_CODE {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="CAT_CODE")]
		public string CAT_CODE {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="CLASS_CODE")]
		public string CLASS_CODE {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="UOM_ENG")]
		public string UOM_ENG {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="UOM_CODE")]
		public string UOM_CODE {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_ALIAS_NAME")]
		public string ITEM_ALIAS_NAME {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="MBC_CODE")]
		public string MBC_CODE {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_DRWG_NO")]
		public string ITEM_DRWG_NO {get; set;} = "";
		/// <summary>
		/// Unset, this reads false.
		/// </summary>
		[AttributeMapping(TableName="PARTBLM", ColumnName="PHANTOM_BIT")]
		public bool PHANTOM_BIT {get; set;}
		[AttributeMapping(TableName="PARTBLM", ColumnName="PROJ_NO")]
		public string PROJ_NO {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="STATUS_CODE")]
		public string STATUS_CODE {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ITEM_RMKS")]
		public string ITEM_RMKS {get; set;} = "";
		/// <summary>
		/// Unset, this is DateTime.MinValue, which XConvert.ToDateTimeString writes as "".
		/// </summary>
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZADD_DATE")]
		public DateTime ZADD_DATE {get; set;}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZADD_USER")]
		public string ZADD_USER {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZCHG_DATE")]
		public DateTime ZCHG_DATE {get; set;}
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZCHG_USER")]
		public string ZCHG_USER {get; set;} = "";
		/// <summary>
		/// These six match the SECURITY_CODE1 to SECURITY_CODE6 columns that ZZDataPermission.Right
		/// reads from ZZDATARIGHT for the user and table.
		/// </summary>
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1 {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2 {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3 {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4 {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5 {get; set;} = "";
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6 {get; set;} = "";
		/// <summary>
		/// AccessCondition adds ZSECURITY_RIGHT &lt; SECURITY_RIGHT + 1. A user whose right is 3
		/// therefore reaches rows stamped 0 to 3 but not 4. A user with no ZZDATARIGHT row gets no
		/// such term. Left unset, this is 0.
		/// </summary>
		[AttributeMapping(TableName="PARTBLM", ColumnName="ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT {get; set;}
	}

	/// <summary>Item types (ITEMTPM).</summary>
	public class ITEMTPMEntity : EntityObject
	{
		/// <summary>
		/// This lookup holds one column, ITEMTP_CODE.
		/// </summary>
		[AttributeMapping(TableName="ITEMTPM", ColumnName="ITEMTP_CODE")]
		public string ITEMTP_CODE {get; set;} = "";
	}

	/// <summary>Item categories and what they give an item (CATRTBM).</summary>
	public class CATRTBMEntity : EntityObject
	{
		/// <summary>
		/// All five columns share their names with columns of PARTBLMEntity, keyed here by CAT_CODE
		/// among them.
		/// </summary>
		[AttributeMapping(TableName="CATRTBM", ColumnName="CAT_CODE")]
		public string CAT_CODE {get; set;} = "";
		[AttributeMapping(TableName="CATRTBM", ColumnName="CLASS_CODE")]
		public string CLASS_CODE {get; set;} = "";
		[AttributeMapping(TableName="CATRTBM", ColumnName="MBC_CODE")]
		public string MBC_CODE {get; set;} = "";
		[AttributeMapping(TableName="CATRTBM", ColumnName="UOM_CODE")]
		public string UOM_CODE {get; set;} = "";
		[AttributeMapping(TableName="CATRTBM", ColumnName="UOM_ENG")]
		public string UOM_ENG {get; set;} = "";
	}

	/// <summary>Item classes (CLASSTM).</summary>
	public class CLASSTMEntity : EntityObject
	{
		/// <summary>
		/// Its one column has the same name as PARTBLM's CLASS_CODE.
		/// </summary>
		[AttributeMapping(TableName="CLASSTM", ColumnName="CLASS_CODE")]
		public string CLASS_CODE {get; set;} = "";
	}

	/// <summary>Units of measure (UOMTBLM).</summary>
	public class UOMTBLMEntity : EntityObject
	{
		/// <summary>
		/// Its one column has the same name as PARTBLM's UOM_CODE.
		/// </summary>
		[AttributeMapping(TableName="UOMTBLM", ColumnName="UOM_CODE")]
		public string UOM_CODE {get; set;} = "";
	}

	/// <summary>Projects (PROJTBM).</summary>
	public class PROJTBMEntity : EntityObject
	{
		/// <summary>
		/// Its one column has the same name as PARTBLM's PROJ_NO.
		/// </summary>
		[AttributeMapping(TableName="PROJTBM", ColumnName="PROJ_NO")]
		public string PROJ_NO {get; set;} = "";
	}
}
