// Stand-in for the maker's Talrenix.Database library, which can't be had:
// rewritten from its callers in 001, 002 and 003.
using System;
using System.Data;
using System.IO;

namespace Talrenix.Database
{
    /// <summary>
    /// A table of users in an SQLite file. The constructor creates the table when it is missing,
    /// hands each stored row to AddUser, and opens the transaction that changes join until Commit.
    /// </summary>
    public abstract class UserDatabase : IDisposable
    {
        protected IDbConnection connection;

        protected IDbTransaction transaction;

        protected UserDatabase(string path, string tableName)
        {
            connection = DbMethods.GetConnection(DatabaseType.SQLite, path);
            connection.Open();
            string[] names, types;
            CreateTable(out names, out types);
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = DbMethods.GetTableCreator(DatabaseType.SQLite, tableName, names, types);
                cmd.ExecuteNonQuery();
            }
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM " + tableName;
                using (IDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        AddUser(values);
                    }
            }
            transaction = connection.BeginTransaction();
        }

        public event EventHandler Committed;

        protected abstract void AddUser(object[] values);

        protected abstract void CreateTable(out string[] paramnames, out string[] paramtypes);

        /// <summary>Keeps the changes made since the last commit and starts a new transaction.</summary>
        public void Commit()
        {
            transaction.Commit();
            transaction.Dispose();
            transaction = connection.BeginTransaction();
            EventHandler committed = Committed;
            if (committed != null)
                committed(this, EventArgs.Empty);
        }

        /// <summary>Changes not committed are dropped.</summary>
        public void Dispose()
        {
            if (transaction != null)
            {
                transaction.Dispose();
                transaction = null;
            }
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
        }
    }
}
