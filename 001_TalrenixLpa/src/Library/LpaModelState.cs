/*
 * Holds the shared session state and defines the user account type with its eighteen privilege
 * flags. LpaModelState raises SecurityChanged when a different user instance is assigned,
 * LogStateChanged when logging flips, and PathMissing through PathError, and Dispose detaches
 * every subscriber. LpaUser keeps its privileges in a bool array whose index order matches the
 * SecurityString text form, so each character of that string maps to one flag. Factory methods
 * build the default, master and empty users from that string form. LpaSetState carries a user that
 * only this assembly can replace.
 */
using System;
using System.Text;

namespace Talrenix.Lpa.Library
{
    public class LpaModelState : IDisposable
    {
        public event EventHandler SecurityChanged;
        public event EventHandler LogStateChanged;
        /// <summary>
        /// Raised by PathError with the path it was given; unlike the other two events, no sender
        /// or EventArgs are passed.
        /// </summary>
        public event PathMissing RaiseEvent_PathMissing;

        /// <summary>
        /// Starts as the default user, which has all privileges set by the LpaUser constructor; no
        /// SecurityChanged is raised for this first value.
        /// </summary>
        private LpaUser _currentUser = LpaUser.GeneratorDefaultUser();

        public void PathError(string filePath)
        {
            // Skipped when nothing is subscribed, so a missing path then goes unreported.
            if (RaiseEvent_PathMissing != null)
            {
                RaiseEvent_PathMissing(filePath);
            }
        }

        public delegate void PathMissing(string filePath);

        public bool PathMissingAck
        {
            get;
            set;
        }

        public bool IsPathValid
        {
            get;
            set;
        }

        public bool Logging
        {
            get { return _logging; }
            // Only code in this assembly can change logging, and assigning the current value again
            // raises nothing.
            internal set
            {
                if(value != _logging)
                {
                    _logging = value;

                    if (LogStateChanged != null)
                    {
                        // Passes null rather than EventArgs.Empty, so handlers must not read the
                        // args.
                        LogStateChanged(this, null);
                    }
                }
            }
        }
        private bool _logging = false;

        public LpaUser CurrentUser
        {
            get { return _currentUser; }
            set
            {
                // Compares by reference, not with LpaUser.Equals: assigning a different instance
                // with identical name, password and flags still raises SecurityChanged, while
                // changing flags on the current instance raises nothing.
                if(!ReferenceEquals(_currentUser, value))
                {
                    _currentUser = value;

                    if (SecurityChanged != null)
                    {
                        SecurityChanged(this, null);
                    }
                }
            }
        }
        #region IDisposable Members

        public void Dispose()
        {
            // Clearing the event fields drops all subscribers so this object no longer references
            // them; raising the events afterwards does nothing.
            SecurityChanged = null;
            LogStateChanged = null;
            RaiseEvent_PathMissing = null;
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    /// <summary>
    /// The user starts as null and can be set only from within this assembly.
    /// </summary>
    public class LpaSetState
    {
        private LpaUser _currentUser;

        public bool IgnoreDrawImage;

        public LpaUser CurrentUser
        {
            get { return _currentUser; }
            internal set { _currentUser = value; }
        }
    }

    /// <summary>
    /// One account: name, password and privilege flags. Cloning and SecurityString copy flags by
    /// position, so the index order of the properties below is the string's character order.
    /// </summary>
    public class LpaUser : ICloneable
    {
        public const string DefaultUsername = "default";
        public const string MasterUsername = "admin";
        public const string MasterPassword = "talrenix";

        /// <summary>
        /// Sets the length of the master and empty privilege strings; it equals Length, the size of
        /// the flag array, so either string fills every flag.
        /// </summary>
        private const int Priviledges = 18;
        private const int Length = 18;

        private string _username;
        private string _password;

        private LpaUser()
        {}

        /// <summary>
        /// Every user built here starts with all eighteen flags set, including the default user;
        /// callers narrow them afterwards through SecurityString or the properties.
        /// </summary>
        public LpaUser(string username, string password)
        {
            _username = username;
            _password = password;
            
            //all new users start with all priviledges
            Learn = true;
            Tolerances = true;
            CcdSettings = true;
            ClearCountersAndTrends = true;
            ChangeConnection = true;
            EditColors = true;
            InterfaceSettings = true;
            LearnSettings = true;
            MachineCapacity = true;
            ProfileLoad = true;
            ProfileSave = true;
            LogCreate = true;
            LogAppend = true;
            HidePopups = true;
            LogConfig = true;
            EnableLPA = true;
            ConfigEmail = true;
            AddRemoveDevice = true;            
        }

        public static string MasterPriviledges
        {
	        get
	        {
                StringBuilder sb = new StringBuilder();
                // With 18 privileges this yields eighteen '1' characters, which the SecurityString
                // setter turns into all flags true.
                for (int i = 0; i < Priviledges; i++)
                {
                    sb.Append("1");
                }

                return sb.ToString();
	        }
        }

        public static string EmptyPriviledges
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < Priviledges; i++)
                {
                    sb.Append("0");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// The constructor already sets every flag, so assigning MasterPriviledges keeps the same
        /// all-true state.
        /// </summary>
        public static LpaUser GenerateMasterUser()
        {
            LpaUser master = new LpaUser(MasterUsername, MasterPassword);
            master.SecurityString = MasterPriviledges;
            return master;
        }

        /// <summary>
        /// Despite the default name, this user gets every privilege from the constructor and an
        /// empty password.
        /// </summary>
        public static LpaUser GeneratorDefaultUser()
        {
            return new LpaUser(DefaultUsername, "");
        }

        public static LpaUser GenerateEmptyUser()
        {
            // Assigning the all-zero string clears the flags the constructor just set, leaving a
            // user with no privileges.
            LpaUser user = new LpaUser("", "");
            user.SecurityString = EmptyPriviledges;
            return user;
        }

        /// <summary>
        /// Matches on username alone; password and flags are not checked, and IsDefault below works
        /// the same way.
        /// </summary>
        public static bool IsAdmin(LpaUser user)
        {
            return user.Username == MasterUsername;        
        }

        public static bool IsDefault(LpaUser user)
        {
            return user.Username == DefaultUsername;
        }

        /// <summary>
        /// Has one slot per privilege property, indices 0 to 17; the private constructor leaves
        /// them all false.
        /// </summary>
        private bool[] _flags = new bool[Length];

        public object Clone()
        {
            // Uses the private constructor, so flags start false and are then copied through
            // SecurityString; the clone gets its own flag array.
            return new LpaUser
            {
                Username = this.Username,
                Password = this.Password,
                SecurityString = this.SecurityString
            };
        }

        #region SECURITY SETTERS
        public bool Learn
        {
            get
            {
                return _flags[0];
            }
            set
            {
                _flags[0] = value;
            }
        }

        public bool Tolerances
        {
            get
            {
                return _flags[1];
            }
            set
            {
                _flags[1] = value;
            }
        }

        public bool CcdSettings
        {
            get
            {
                return _flags[2];
            }
            set
            {
                _flags[2] = value;
            }
        }

        public bool ClearCountersAndTrends
        {
            get
            {
                return _flags[3];
            }
            set
            {
                _flags[3] = value;
            }
        }

        public bool ChangeConnection
        {
            get
            {
                return _flags[4];
            }
            set
            {
                _flags[4] = value;
            }
        }

        public bool EditColors
        {
            get
            {
                return _flags[5];
            }
            set
            {
                _flags[5] = value;
            }
        }

        public bool InterfaceSettings
        {
            get
            {
                return _flags[6];
            }
            set
            {
                _flags[6] = value;
            }
        }

        public bool LearnSettings
        {
            get
            {
                return _flags[7];
            }
            set
            {
                _flags[7] = value;
            }
        }

        public bool MachineCapacity
        {
           get
            {
                return _flags[8];
            }
            set
            {
                _flags[8] = value;
            }
        }

        public bool ProfileLoad
        {
           get
            {
                return _flags[9];
            }
            set
            {
                _flags[9] = value;
            }
        }

        public bool ProfileSave
        {
           get
            {
                return _flags[10];
            }
            set
            {
                _flags[10] = value;
            }
        }

        public bool LogCreate
        {
           get
            {
                return _flags[11];
            }
            set
            {
                _flags[11] = value;
            }
        }

        public bool LogAppend
        {
           get
            {
                return _flags[12];
            }
            set
            {
                _flags[12] = value;
            }
        }

        public bool HidePopups
        {
           get
            {
                return _flags[13];
            }
            set
            {
                _flags[13] = value;
            }
        }

        public bool LogConfig
        {
           get
            {
                return _flags[14];
            }
            set
            {
                _flags[14] = value;
            }
        }

        public bool EnableLPA
        {
           get
            {
                return _flags[15];
            }
            set
            {
                _flags[15] = value;
            }
        }

        public bool ConfigEmail
        {
           get
            {
                return _flags[16];
            }
            set
            {
                _flags[16] = value;
            }
        }

        public bool AddRemoveDevice
        {
            get
            {
                return _flags[17];
            }
            set
            {
                _flags[17] = value;
            }
        }
        #endregion

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public string SecurityString
        {
            get 
            {
                StringBuilder sb = new StringBuilder();
                // Writes one character per flag in index order: a user with only Learn and
                // AddRemoveDevice set gives '1', sixteen '0's, then '1'.
                for (int i = 0; i < _flags.Length; i++)
                {
                    sb.Append((_flags[i] ? '1' : '0'));
                }
                return sb.ToString(); 
            }
            set 
            {
                // Stops at the shorter of the two lengths: a short string updates only the leading
                // flags and leaves the rest unchanged, extra characters are ignored, and any
                // character other than '1' clears its flag. A null string throws.
                for (int i = 0; i < value.Length && i < _flags.Length; i++)
                {
                    _flags[i] = value[i] == '1';
                }
            }
        }

        /// <summary>
        /// Two users are equal when name, password and the eighteen-character security string all
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            LpaUser user = obj as LpaUser;
            if (user == null)
            {
                return false;
            }

            return user._username.Equals(_username) &&
                    user._password.Equals(_password) &&
                    user.SecurityString.Equals(SecurityString);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
