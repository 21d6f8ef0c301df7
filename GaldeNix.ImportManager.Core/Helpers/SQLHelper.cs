/*
 * Builds the SQL text used to look for existing records that match an import row. When the rule
 * has no advanced statement, it selects up to two primary-key values from the entity's report
 * view. The WHERE clause has one condition per match criterion, joined by AND, and each condition
 * is shaped by the attribute type and the comparer. When an advanced statement is present, its
 * {column} placeholders are replaced with the row's values instead. The connection string is a
 * static value shared by the whole process; nothing in this class reads it.
 */
namespace GaldeNix.ImportManager.Core.Helpers
{
    using System;
    using System.Data.SqlClient;
    using GaldeNix.ImportManager.Core;
    using System.Collections.Generic;
    using GaldeNix.ImportManager.Interfaces;
    using GaldeNix.Tools.CrmProxy;

    public class SQLHelper
    {
        private static string _ConnectionString;
        public static string ConnectionString
        {
            get { return SQLHelper._ConnectionString; }
            set { SQLHelper._ConnectionString = value; }
        }

        /// <summary>
        /// Returns null when there is no advanced statement and no match criteria, so in that case
        /// the caller gets no query at all. A null Row yields a template: placeholders stay in
        /// place, or are quoted as literal values in the generated filter.
        /// </summary>
        public static string BuildMatchSQL(ImportRow Row, ImportRule IR)
        {
            string SQL;
            if (string.IsNullOrEmpty(IR.AdvMatchStatement))
            {

                if (IR.MatchCriterias == null || IR.MatchCriterias.Count == 0)
                    return null;

                // Reading at most two keys is enough to tell no match, one match and more than one
                // apart. The selected column is the name of the entity's primary-key attribute.
                SQL = "SELECT TOP 2 " + IR.ImportObject.GetAttribute(IR.ImportObject.PrimaryKey).Name  + " FROM " + IR.ImportObject.ReportViewName;

                List<string> Filter = new List<string>();

                string Value;
                foreach (MatchCriteria MC in IR.MatchCriterias)
                {
                    //Pegando o valor
                    Value = GetValue(Row, MC.Txt);

                    //Tratando qualquer valor para não dar exceção!
                    if (string.IsNullOrEmpty(Value))
                        Filter.Add(MC.CRM.Name + " IS NULL ");
                    else
                    {
                        // Every branch doubles single quotes, so O'Brien becomes N'O''Brien'.
                        // Lookup, state, status, picklist and owner attributes compare against the
                        // attribute name with "Name" appended. State, status and picklist also
                        // require the "Dsc" column to be 0. For example, attribute statecode with
                        // an exact comparer and value Active gives "statecodeName = N'Active'  AND
                        // statecodeDsc = 0". Any comparer other than Contains means exact
                        // equality.
                        switch (MC.CRM.Type)
                        {
                            // Lookups always use equality; Comparer is not consulted.
                            case AttributeType.Lookup:
                                Filter.Add(MC.CRM.Name + "Name = N'" + Value.Replace("'", "''") + "' ");
                                break;

                            case AttributeType.State:
                                if (MC.Comparer == MatchCompareType.Contains)
                                    Filter.Add(MC.CRM.Name + "Name LIKE N'%" + Value.Replace("'", "''") + "%' AND " + MC.CRM.Name + "Dsc = 0 ");
                                else
                                    Filter.Add(MC.CRM.Name + "Name = N'" + Value.Replace("'", "''") + "'  AND " + MC.CRM.Name + "Dsc = 0 ");
                                break;

                            // SQL Server casts the text to datetime, so the value must be in a
                            // format the server can parse. Comparer is not consulted.
                            case AttributeType.DateTime:
                                Filter.Add(MC.CRM.Name + " = CAST(N'" + Value.Replace("'", "''") + "' AS datetime) ");
                                break;

                            case AttributeType.Status:
                                if (MC.Comparer == MatchCompareType.Contains)
                                    Filter.Add(MC.CRM.Name + "Name LIKE N'%" + Value.Replace("'", "''") + "%' AND " + MC.CRM.Name + "Dsc = 0 ");
                                else
                                    Filter.Add(MC.CRM.Name + "Name = N'" + Value.Replace("'", "''") + "'  AND " + MC.CRM.Name + "Dsc = 0 ");
                                break;

                            case AttributeType.Picklist:
                                if (MC.Comparer == MatchCompareType.Contains)
                                    Filter.Add(MC.CRM.Name + "Name LIKE N'%" + Value.Replace("'", "''") + "%' AND " + MC.CRM.Name + "Dsc = 0 ");
                                else
                                    Filter.Add(MC.CRM.Name + "Name = N'" + Value.Replace("'", "''") + "'  AND " + MC.CRM.Name + "Dsc = 0 ");
                                break;

                            case AttributeType.Owner:
                                if (MC.Comparer == MatchCompareType.Contains)
                                    Filter.Add(MC.CRM.Name + "Name LIKE N'%" + Value.Replace("'", "''") + "%' ");
                                else
                                    Filter.Add(MC.CRM.Name + "Name = N'" + Value.Replace("'", "''") + "' ");
                                break;

                            case AttributeType.String:
                                if (MC.Comparer == MatchCompareType.Contains)
                                    Filter.Add(MC.CRM.Name + " LIKE N'%" + Value.Replace("'", "''") + "%' ");
                                else
                                    Filter.Add(MC.CRM.Name + " = N'" + Value.Replace("'", "''") + "' ");
                                break;

                            // Uses a plain, non-Unicode literal with equality regardless of the
                            // comparer.
                            case AttributeType.UniqueIdentifier:
                                Filter.Add(MC.CRM.Name + " = '" + Value.Replace("'", "''") + "' ");
                                break;

                            // All remaining types, such as numbers, are compared as text by
                            // casting the column to nvarchar. A column holding 42 therefore
                            // matches the value "42".
                            default:
                                if (MC.Comparer == MatchCompareType.Contains)
                                    Filter.Add("CAST(" + MC.CRM.Name + " as nvarchar) LIKE N'%" + Value.Replace("'", "''") + "%' ");
                                else
                                    Filter.Add("CAST(" + MC.CRM.Name + " as nvarchar) = N'" + Value.Replace("'", "''") + "' ");
                                break;
                        }
                    }
                }
                // Filter has one entry per criterion, so it is never empty here. Two criteria
                // give, for example, "... WHERE email = N'a@b'  AND phone IS NULL ".
                SQL += " WHERE " + string.Join(" AND ", Filter.ToArray());
            }
            else
            {
                //Hookando segundo tipo de match!
                SQL = IR.AdvMatchStatement;
                // Placeholder keys must match the column keys exactly, since string.Replace is
                // ordinal. A null column value removes its placeholder entirely, and placeholders
                // with no matching column remain in the text.
                if (Row != null)
                {
                    foreach (KeyValueProperty KVP in Row.Columns)
                    {
                        SQL = SQL.Replace("{" + KVP.Key + "}", KVP.Value == null ? null : KVP.Value.Replace("'", "''"));
                    }
                }
            }
            return SQL;
        }

        /// <summary>
        /// With a row, the value comes from FindByKey. Without one, it returns the key wrapped in
        /// braces, so key Email yields "{Email}" and the filter gets a placeholder instead of data.
        /// </summary>
        private static string GetValue(ImportRow Row, string Key)
        {
            if (Row != null)
                return Row.FindByKey(Key);
            else
                return "{" + Key + "}";
        }
    }
}
