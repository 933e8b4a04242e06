// Stand-in for the maker's Talrenix.Database library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace Talrenix.Database
{
    public enum DatabaseType
    {
        SQLite
    }

    /// <summary>
    /// Builds connections and SQL. Column names may be given with a leading '@'; every value goes
    /// in as a parameter named '@' + column.
    /// </summary>
    public static class DbMethods
    {
        /// <summary>An unopened connection to the database file at path.</summary>
        public static DbConnection GetConnection(DatabaseType type, string path)
        {
            if (type != DatabaseType.SQLite)
                throw new NotSupportedException("Invalid database type.");
            return new SQLiteConnection("Data Source=" + Talrenix.IO.FilePaths.Local(path));
        }


        private static string Column(string name)
        {
            return name.TrimStart('@');
        }

        public static string GetTableCreator(DatabaseType type, string table, string[] names, string[] types)
        {
            StringBuilder sb = new StringBuilder("CREATE TABLE IF NOT EXISTS " + table + " (");
            for (int i = 0; i < names.Length; i++)
                sb.Append(i == 0 ? " " : ", ").Append(Column(names[i])).Append(' ').Append(types[i]);
            return sb.Append(" )").ToString();
        }

        /// <summary>INSERT of one row; with null values the parameters are left for the caller to fill.</summary>
        public static void SetInsertInto(IDbCommand cmd, string table, string[] names, object[] values)
        {
            StringBuilder columns = new StringBuilder(), parameters = new StringBuilder();
            cmd.Parameters.Clear();
            for (int i = 0; i < names.Length; i++)
            {
                string sep = i == 0 ? "" : ", ";
                columns.Append(sep).Append(Column(names[i]));
                parameters.Append(sep).Append('@').Append(Column(names[i]));
                AddParameter(cmd, Column(names[i]), values == null ? null : values[i]);
            }
            cmd.CommandText = "INSERT INTO " + table + " (" + columns + ") VALUES (" + parameters + ")";
        }

        public static void SetUpdate(IDbCommand cmd, string table, string setColumn, object setValue, string whereColumn, object whereValue)
        {
            cmd.Parameters.Clear();
            AddParameter(cmd, Column(setColumn), setValue);
            AddParameter(cmd, "where_" + Column(whereColumn), whereValue);
            cmd.CommandText = "UPDATE " + table + " SET " + Column(setColumn) + " = @" + Column(setColumn)
                + " WHERE " + Column(whereColumn) + " = @where_" + Column(whereColumn);
        }

        public static void SetDelete(IDbCommand cmd, string table, string whereColumn, object whereValue)
        {
            cmd.Parameters.Clear();
            AddParameter(cmd, Column(whereColumn), whereValue);
            cmd.CommandText = "DELETE FROM " + table + " WHERE " + Column(whereColumn) + " = @" + Column(whereColumn);
        }

        public static void SetGet(IDbCommand cmd, string table, string whereColumn, object whereValue)
        {
            cmd.Parameters.Clear();
            AddParameter(cmd, Column(whereColumn), whereValue);
            cmd.CommandText = "SELECT * FROM " + table + " WHERE " + Column(whereColumn) + " = @" + Column(whereColumn);
        }

        /// <summary>Values that are not plain data are stored as their text.</summary>
        private static void AddParameter(IDbCommand cmd, string column, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = "@" + column;
            if (value != null && !(value is string) && !(value is byte[]) && !(value is DateTime) && !value.GetType().IsPrimitive)
                value = value.ToString();
            p.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(p);
        }
    }
}
