/*
 * Turns conditions into the WHERE, ORDER BY and LIMIT tail of a query for one entity type.
 * CriteriaRetrieve's Build calls each Condition's Build, which handles its terms first and then
 * its child groups, depth first. All of them append values to one shared argument list and write
 * "@p" plus that value's index, so the text and the list only match when they are built together
 * in one pass.
 */
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>What to retrieve of an entity type: its conditions (ANDed), order and Top (0 = all).</summary>
	public class CriteriaRetrieve
	{
		internal Type EntityType;
		private List<Condition> _Conditions = new List<Condition>();
		private List<string> _OrderBy = new List<string>();

		public int Top = 0;

		public CriteriaRetrieve(Type objType)
		{
			EntityType = objType;
		}

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			_Conditions.Add(objCondition);
			return objCondition;
		}

		public void OrderBy(string cColumn, bool bAscending)
		{
			_OrderBy.Add(cColumn + (bAscending ? " ASC" : " DESC"));
		}

		internal string Build(List<object> objArgs)
		{
			List<string> objWhere = new List<string>();
			foreach (Condition objCondition in _Conditions)
			{
				string cWhere = objCondition.Build(objArgs);
				if (cWhere != "") objWhere.Add(cWhere);
			}
			// Example: Equals("A", 5), OrderBy("A", false) and Top 10 give " WHERE (A = @p0) ORDER
			// BY A DESC LIMIT 10" with arguments [5]; with nothing set the result is "".
			return (objWhere.Count > 0 ? " WHERE " + string.Join(" AND ", objWhere) : "")
				+ (_OrderBy.Count > 0 ? " ORDER BY " + string.Join(", ", _OrderBy) : "")
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
	}

	/// <summary>
	/// Terms that are ANDed; child groups (NewCondition) are ORed together, and that OR is ANDed with the terms.
	/// Values go as parameters.
	/// </summary>
	public class Condition
	{
		private List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
		private List<Condition> _Groups = new List<Condition>();

		public void Equals(string cColumn, object objValue) { Add(cColumn + " = {0}", objValue); }

		public void GreaterThan(string cColumn, object objValue) { Add(cColumn + " > {0}", objValue); }

		public void LessThan(string cColumn, object objValue) { Add(cColumn + " < {0}", objValue); }

		/// <summary>The column contains the text, case-insensitively.</summary>
		public void Expression(string cColumn, string cText) { Add("strpos(lower(CAST(" + cColumn + " AS text)), lower({0})) > 0", cText); }

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			_Groups.Add(objCondition);
			return objCondition;
		}

		private void Add(string cTerm, object objValue)
		{
			_Terms.Add(new KeyValuePair<string, object>(cTerm, objValue));
		}

		internal string Build(List<object> objArgs)
		{
			List<string> objAnd = new List<string>();
			foreach (KeyValuePair<string, object> objTerm in _Terms)
			{
				objArgs.Add(objTerm.Value);
				// With two values already in the list this term gets @p2, so numbering carries on
				// across conditions rather than restarting.
				objAnd.Add(string.Format(objTerm.Key, "@p" + (objArgs.Count - 1)));
			}
			List<string> objOr = new List<string>();
			foreach (Condition objGroup in _Groups)
			{
				string cGroup = objGroup.Build(objArgs);
				if (cGroup != "") objOr.Add(cGroup);
			}
			if (objOr.Count > 0) objAnd.Add("(" + string.Join(" OR ", objOr) + ")");
			// Equals("A", 1) plus a group holding LessThan("B", 2) gives "(A = @p0 AND ((B <
			// @p1)))". A condition with no terms and only empty groups returns "", so its caller
			// skips it.
			return objAnd.Count > 0 ? "(" + string.Join(" AND ", objAnd) + ")" : "";
		}
	}
}
