using System;
using System.Collections.Generic;
using Talrenix.Database;
using System.Data;
using System.Collections.ObjectModel;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Provides an interface for communication with a database that stores
    /// user logins.
    /// </summary>
    public class LpaUserDatabase : UserDatabase
    {
        /// <summary>
        /// Returns the table name for the database.
        /// </summary>
        internal const string TableName = "UserDatabase";

		private ReadOnlyCollection<LpaUser> _usersread = null;
		/// <summary>
		/// Gets a read-only collection that contains all of the users in the database.
		/// </summary>
		public ReadOnlyCollection<LpaUser> Users {
			get {
				return (_usersread);
			}
		}

        private List<LpaUser> _usersAdded = new List<LpaUser>();
        private List<LpaUser> _usersRemoved = new List<LpaUser>();
        private List<LpaUser> _users = new List<LpaUser>();
        private Queue<IDbCommand> _queue = new Queue<IDbCommand>();

        /// <summary>
        /// Constructs an LpaUserDatabase object.  If the database is new,
        /// the default users are added
        /// </summary>
        /// <param name="path">the path to the database file</param>
        public LpaUserDatabase(string path)
            : base(path, TableName)
        {
			// The read-only view wraps _users itself, so later adds and removes on _users show
			// through Users without rebuilding it.
			_usersread = new ReadOnlyCollection<LpaUser>(_users);

            // Hooked before the initial commit, so the default users do not stay in _usersAdded,
            // where a later Rollback would drop them from the list.
            base.Committed += OnCommitted;

            // The base constructor fills _users through AddUser for each stored row, so an empty
            // list here means the table had no rows and the two default users are inserted and
            // committed at once.
            if (_users.Count == 0)
            {
                this.QueueAdd(LpaUser.GenerateMasterUser());
                this.QueueAdd(LpaUser.GeneratorDefaultUser());
                base.Commit();
            }
        }

        /// <summary>
        /// Clears the removed and added lists
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void OnCommitted(object o, EventArgs e)
        {
            // After a commit there is nothing left for Rollback to undo, so both change lists are
            // emptied.
            _usersRemoved.Clear();
            _usersAdded.Clear();
        }

        /// <summary>
        /// Generates an LpaUser object from an array of object values.
        /// </summary>
        /// <param name="values">the values of a database entry</param>
        private static LpaUser GenerateUser(object[] values)
        {
            // Values come in column order: username, password, security string. A non-string
            // column becomes null through the "as" casts.
            LpaUser u = new LpaUser(values[0] as string, values[1] as string);
            u.SecurityString = values[2] as string;
            return u;
        }

        /// <summary>
        /// Adds a new user to the user list.  This does not add the user to 
        /// the database table, however.  There is an exposed function called
        /// 'Add' that should be used for that purpose.
        /// </summary>
        /// <param name="values"></param>
        protected override void AddUser(object[] values)
        {
            // Only the in-memory list changes here; no command is run against the table.
            _users.Add(GenerateUser(values));
        }

        /// <summary>
        /// The three parameter names and the three column types are matched by index. Stripping the
        /// leading '@' gives the column name, so both arrays must stay the same length and in the
        /// same order.
        /// </summary>
        internal static readonly string[] ParameterNames = 
            { "@Username", "@Password", "@Security" };
        internal static readonly string[] ParameterTypes = 
            { "TEXT PRIMARY KEY", "TEXT NOT NULL", "TEXT NOT NULL" };

        /// <summary>
        /// Creates a new table using the given connection and transaction
        /// </summary>
        /// <param name="paramnames"></param>
        /// <param name="paramtypes"></param>
        protected override void CreateTable(out string[] paramnames, out string[] paramtypes)
        {
            paramnames = ParameterNames;
            paramtypes = ParameterTypes;
        }

        /// <summary>
        /// Adds the user to the database, and also adds the user to the
        /// internal user collection.
        /// </summary>
        /// <param name="user"></param>
        /// <returns>True if the user was added.</returns>
        public bool QueueAdd(LpaUser user)
        {
            bool worked = true;
            try
            {
                // The insert runs inside the open transaction, so it is only kept once the base
                // class commits.
                using (IDbCommand cmd = LpaUserDatabase.GenerateInsertCommand(user, this.connection))
                {
                    cmd.Transaction = this.transaction;
                    cmd.ExecuteNonQuery();
                }
                // The in-memory lists change only after ExecuteNonQuery succeeds. A failed insert,
                // such as a duplicate username against the primary key, leaves them untouched and
                // returns false.
                _users.Add(user);
                _usersAdded.Add(user);
            }
            catch
            {
                worked = false;
            }
            return (worked);
        }

        /// <summary>
        /// Updates a user in the database.
        /// </summary>
        /// <param name="user"></param>
        public bool QueueUpdate(LpaUser user)
        {
            string username = user.Username;
            // Password and security string are updated by two separate commands, both keyed on the
            // username column.
            IDbCommand[] cmds = new IDbCommand[2] 
            { 
                this.connection.CreateCommand(),
                this.connection.CreateCommand()
            };
            try
            {
                string[] paramnames = new string[3] 
                { 
                    LpaUserDatabase.ParameterNames[0].Substring(1), 
                    LpaUserDatabase.ParameterNames[1].Substring(1),
                    LpaUserDatabase.ParameterNames[2].Substring(1)
                };
                DbMethods.SetUpdate(cmds[0], LpaUserDatabase.TableName, paramnames[1], user.Password, paramnames[0], username);
                DbMethods.SetUpdate(cmds[1], LpaUserDatabase.TableName, paramnames[2], user.SecurityString, paramnames[0], username);
                int rowsaffected = 0;
                foreach (IDbCommand cmd in cmds)
                {
                    cmd.Transaction = this.transaction;
                    rowsaffected += cmd.ExecuteNonQuery();
                }
                // True if either command touched a row. A username that is not in the table gives
                // zero rows and returns false.
                return (rowsaffected > 0);
            }
            catch
            {
                return (false);
            }
            finally
            {
                // Both commands are disposed on every path, including when SetUpdate or execution
                // throws.
                cmds[0].Dispose();
                cmds[1].Dispose();
            }
        }

        /// <summary>
        /// Removes a user from the database, and also removes the user from
        /// the user collection if the command returns success.
        /// 
        /// Returns true if successful.
        /// </summary>
        /// <param name="user"></param>
        public bool QueueRemove(LpaUser user)
        {
            // The two built-in accounts can never be removed. The check ignores case, so "Admin"
            // or "DEFAULT" are refused as well.
            if(string.Equals(user.Username, "admin", StringComparison.OrdinalIgnoreCase))
                return (false);
            if(string.Equals(user.Username, "default", StringComparison.OrdinalIgnoreCase))
                return (false);

            try
            {
                int rowsaffected = 0;
                using (IDbCommand cmd = this.connection.CreateCommand())
                {
                    DbMethods.SetDelete(cmd, TableName, LpaUserDatabase.ParameterNames[0].Substring(1), user.Username);
                    cmd.Transaction = this.transaction;
                    rowsaffected += cmd.ExecuteNonQuery();
                }
                // The cached lists change only if the delete actually matched a row; a missing
                // username returns false.
                if (rowsaffected > 0)
                {
                    _users.Remove(user);
                    _usersRemoved.Add(user);
                    return (true);
                }
            }
            catch
            {
            }
            return (false);
        }

        /// <summary>
        /// Performs a rollback of the changes made after the last commit.
        /// </summary>
        public void Rollback()
        {
            // The transaction is replaced at the end, so later Queue calls always have a live
            // transaction to join.
            this.transaction.Rollback();
            this.transaction.Dispose();

            // add back the users removed
            // remove the users added
            foreach (LpaUser u in _usersAdded)
            {
                // Users added since the last commit are undone first, then removed users are put
                // back. The Contains check avoids adding a duplicate when a user was both removed
                // and re-added.
                _users.Remove(u);
            }
            _usersAdded.Clear();
            foreach (LpaUser u in _usersRemoved)
            {
                if (!_users.Contains(u))
                    _users.Add(u);
            }
            _usersRemoved.Clear();

            this.transaction = this.connection.BeginTransaction();
        }

        /// <summary>
        /// Returns the user of the given username.
        /// </summary>
        /// <param name="username"></param>
        public LpaUser GetUser(string username)
        {
            LpaUser u = null;
            using (IDbCommand cmd = this.connection.CreateCommand())
            {
                DbMethods.SetGet(cmd, LpaUserDatabase.TableName, ParameterNames[0].Substring(1), username);
                using (IDataReader dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        object[] values = new object[3];
                        // Only a row that returns all three columns is accepted. The first such
                        // row wins, and null is returned when none match.
                        if (dr.GetValues(values) == 3)
                        {
                            u = LpaUserDatabase.GenerateUser(values);
                            break;
                        }
                    }
                }
            }
            return (u);
        }

        /// <summary>
        /// Gets the default user of the database.
        /// </summary>
        public LpaUser DefaultUser
        {
            get
            {
                // Looks the user up in the table on every access, so it reflects uncommitted
                // changes within the current transaction.
                return (this.GetUser("default"));
            }
        }

        /// <summary>
        /// Generates an IDbCommand object that will insert the user information
        /// into a database that uses the given connection.  The command is not
        /// executed or assigned a transaction upon return.
        /// </summary>
        /// <param name="u"></param>
        /// <param name="c"></param>
        public static IDbCommand GenerateInsertCommand(LpaUser u, IDbConnection c)
        {
            IDbCommand cmd = c.CreateCommand();
            object[] values = new object[3]
            {  u.Username, u.Password, u.SecurityString };
            // Values must follow the order of ParameterNames: username, password, security.
            DbMethods.SetInsertInto(cmd, LpaUserDatabase.TableName, LpaUserDatabase.ParameterNames, values);
            return (cmd);
        }
    }
}
