/*
 * Reads and writes string settings kept in a one-row properties table through any DbConnection.
 * EnsureHasRow creates that row (id 1, three empty strings) when the table is empty;
 * SetStringInProperties updates it by id, so it needs the row first. Every method swallows all
 * exceptions, and a failed read returns "".
 */
using System.Data.Common;

namespace Talrenix.Lpa.Library {
    internal static class DbProperties {
        #region Db Sync/Write Methods

        public static void EnsureHasRow(DbConnection c) {
            try {
                using (DbCommand command = c.CreateCommand()) {
                    command.CommandText = "SELECT * FROM properties";

                    using (DbDataReader data = command.ExecuteReader()) {
                        if (!data.HasRows)
                            using (DbCommand write = c.CreateCommand()) {
                                // The format yields INSERT INTO properties VALUES ( '1', '', '',
                                // '' ).
                                write.CommandText =
                                     string.Format("INSERT INTO properties VALUES ( '{0}', '{1}', '{2}', '{3}' )", 1, "", "", "");
                                write.ExecuteNonQuery();
                            }
                    }
                }
            }
            catch { }
        }

        public static string GetStringFromProperties(DbConnection c, int ordinal) {
            try {
                using (DbCommand command = c.CreateCommand()) {
                    command.CommandText = "SELECT * FROM properties";

                    using (DbDataReader data = command.ExecuteReader()) {
                        if (data.HasRows) {
                            data.Read();

                            // Only the first row is read; a non-string or null column throws,
                            // which the catch turns into "".
                            return data.GetString(ordinal);
                        }
                    }
                }
            }
            catch { }

            return "";
        }

        public static void SetStringInProperties(DbConnection c, string column, string value) {
            try {
                using (DbCommand command = c.CreateCommand()) {
                    command.CommandText = string.Format("UPDATE properties SET {0} = @value WHERE id = '1'", column);
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@value";
                    // A null value is stored as an empty string.
                    parameter.Value = value ?? "";
                    command.Parameters.Add(parameter);
                    command.ExecuteNonQuery();
                }
            }
            catch { }
        }
        #endregion
    }
}
