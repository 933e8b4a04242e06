/*
 * Turns the serial link to a PC client into requests against the registered LpaModel objects and
 * sends replies and unsolicited updates back. OnRawDataReceived collects incoming bytes into
 * STX…CR frames, checks the checksum and hands each frame to ParseMessage. ParseMessage builds a
 * typed message and sends it to a read, write or acknowledge handler. Changes raised by models and
 * sets are pushed out as Write messages through event handlers. Those handlers are detached while
 * a PC request is processed and attached again afterwards. Outgoing text goes through Send, which
 * holds back some write frames in _commQueue until an SC write enables communications.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using Talrenix.Utilities;
using Talrenix.Communications;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Interface
{
    /// <summary>
    /// Static class that can communicate with X56 LPA models via serial communications.
    /// </summary>
    static public partial class Server
    {
        #region Variables

        /// <summary>
        /// Product id written into every error frame built by SendError.
        /// </summary>
        public const ProductId PID = ProductId.Lpa56b;
        /// <summary>
        /// While true, SendLpaConnected reports connection state as Acknowledge instead of Write.
        /// It is set by a CN write and cleared when a poll status change reaches Updating,
        /// Initializing or Retuning.
        /// </summary>
        internal static bool FlagWriteConnect;
        /// <summary>
        /// Write frames held while communications are disabled or a send is in progress. QueueData
        /// keeps at most one entry per command, and an SC write replays them.
        /// </summary>
        private static List<string> _commQueue = new List<string>();

        /// <summary>
        /// Registered models that requests are resolved against. A device id of 0 in a request
        /// means all of them.
        /// </summary>
        internal static readonly List<LpaModel> Models = new List<LpaModel>();
        private static LpaUser _user = LpaUser.GenerateMasterUser();
        private static bool _commEnabled;

        /// <summary>
        /// Null until Start opens a port, and null again after Stop or a failed Start.
        /// </summary>
        internal static Connection _connection;
        /// <summary>
        /// A doubled STX in the receive buffer is collapsed to one before frames are split.
        /// </summary>
        private static readonly string DoubleStx = "\u0002\u0002";
        private static readonly string SingleStx = "\u0002";
        /// <summary>
        /// Holds received text across OnRawDataReceived calls until a full STX…CR frame is present.
        /// </summary>
        private static readonly StringBuilder _receiveBuffer = new StringBuilder(2048);

        #region Delegates

        /// <summary>
        /// Handler delegates kept in fields so that each subscribe and unsubscribe uses the same
        /// instance.
        /// </summary>
        private static System.EventHandler _delDoubleInspectionChanged = OnModelDoubleInspectionChanged;
        private static System.EventHandler _delLpaModelDisposed = OnLpaModelDisposed;
        private static System.EventHandler _delLpaSetLearnChanged = OnLpaSetLearnChanged;
        private static System.EventHandler _delLpaSetMeasurementsChanged = OnLpaSetMeasurementsChanged;

        #endregion

        #region Events

        public static event EventHandler<ProfileReceivedEventArgs> ProfileReceived;

        /// <summary>
        /// Fires when a create device request (0x57) for an unknown model has been received. 
        /// Intended to add models to the Models collection.
        /// </summary>
        public static event EventHandler<CreateOrDeleteDeviceEventArgs> CreateDevice;

        /// <summary>
        /// Fires when a delete device request (0x57) for an known model has been received. 
        /// Intended to remove models from the Models collection;
        /// </summary>
        public static event EventHandler<CreateOrDeleteDeviceEventArgs> DeleteDevice;

        /// <summary>
        /// Fires when Server Communication Enbaled state changes.
        /// </summary>
        public static event EventHandler CommunicationsEnabledChanged;

        #endregion

        #endregion

        #region Event Methods

        /// <summary>
        /// Exceptions thrown by subscribers are swallowed, so a failing handler cannot stop
        /// WriteProfile from sending its acknowledgement afterwards.
        /// </summary>
        internal static void RaiseProfileReceived(LpaSet set, string name)
        {
            try 
            {
                if (ProfileReceived != null) ProfileReceived(null, new ProfileReceivedEventArgs(set, name));
            }
            catch
            {
            }
        }

        private static void OnLpaModelDisposed(object sender, EventArgs e)
        {
            // Detaches every handler and drops the model from Models once it is disposed.
            Remove(sender as LpaModel);
        }

        private static void OnModelDoubleInspectionChanged(object sender, EventArgs e)
        {
            LpaModel model = sender as LpaModel;
            // A local change to double inspection is pushed to the PC as an unsolicited Write,
            // which Send also registers with AckResend.
            DoubleModeMessage msg = Convert.DoubleMode(model.Id, model.MemoryPeek.GlobalSettings, CommandType.Write);
            Send(msg);
            // Detaches and reattaches the model and set handlers so that each is attached exactly
            // once.
            ResetLpaSetEvents(model);
        }

        /// <summary>
        /// The last poll status seen from any model. A single shared value serves all models.
        /// </summary>
        private static PollStatus _previouspollstatus;

        private static void OnLpaModelPollStatusChanged(object sender, PollStatus status)
        {
            // Acts only on a change of status. Entering Updating, Initializing or Retuning clears
            // FlagWriteConnect, so later connection reports go out as Write.
            if (_previouspollstatus != status)
                switch (status)
                {
                    case PollStatus.Updating: case PollStatus.Initializing: case PollStatus.Retuning:
                        FlagWriteConnect = false;
                        break;
                }

            _previouspollstatus = status;
        }

        private static void OnLpaModelConnectionStateChanged(object sender, ConnectionStateEventArgs e)
        {
            SendLpaConnected(sender as LpaModel, e.ConnectError);
        }

        /// <summary>
        /// Removing before adding keeps handlers from piling up, because removing a handler that is
        /// not attached does nothing.
        /// </summary>
        private static void ResetLpaSetEvents(LpaModel model)
        {
            RemoveEvents(model);
            AddEvents(model);
        }

        private static void RemoveEvents(LpaModel model)
        {
            model.StatusPoll -= OnLpaModelPollStatusChanged;
            model.ConnectionStateChanged -= OnLpaModelConnectionStateChanged;
            // Also detaches the set handlers through RemoveEvents(LpaSet).
            foreach (LpaSet set in model.Sets) RemoveEvents(set);
        }

        private static void AddEvents(LpaModel model)
        {
            model.StatusPoll += OnLpaModelPollStatusChanged;
            model.ConnectionStateChanged += OnLpaModelConnectionStateChanged;
            // Learned and Learning share one handler. Either event sends the set's current learn
            // state as a Write.
            foreach (LpaSet set in model.Sets)
            {
                set.Learned += _delLpaSetLearnChanged;
                set.Learning += _delLpaSetLearnChanged;
                set.MeasurementsWritten += _delLpaSetMeasurementsChanged;
            }
        }

        internal static void OnLpaSetMeasurementsChanged(object sender, EventArgs e)
        {
            LpaSet set = sender as LpaSet;
            // Sends the set's current measurement settings and profile name as an unsolicited
            // profile Write.
            ProfileMessage msg = Convert.Profile(set.LpaModel.Id, 
                set.MemoryPeek.Measurements.Settings, CommandType.Write, set.ProfileName);
            Send(msg);
        }

        internal static void OnLpaSetLearnChanged(object sender, EventArgs e)
        {
            LpaSet set = sender as LpaSet;
            LearnMessage msg = Convert.Learn(set.LpaModel.Id, set.MemoryPeek.Measurements.Settings, CommandType.Write);
            Send(msg);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the current com port used for communications.
        /// </summary>
        public static string ComPort
        {
            get
            {
                // Returns null when communications have not been started.
                if (_connection == null)
                    return null;
                return _connection.Name;
            }
        }

        /// <summary>
        /// Gets whether communications are eanbled.
        /// </summary>
        public static bool Enabled
        {
            get { return _commEnabled; }
            private set 
            {
                // Raises CommunicationsEnabledChanged only on an actual change, with null sender
                // and null args.
                if (value != _commEnabled)
                {
                    _commEnabled = value;
                    if (CommunicationsEnabledChanged != null)
                        CommunicationsEnabledChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Defaults to the user returned by LpaUser.GenerateMasterUser.
        /// </summary>
        public static LpaUser User { get { return _user; } set { _user = value; } }

        #endregion

        #region Manual Device Methods

        /// <summary>
        /// Sends a device create request over serial communications. 
        /// The DA Response is not pushed out.
        /// </summary>
        /// <param name="id">The device ID.</param>
        public static void SendCreateDevice(int id)
        {
            // Optional data "00" asks for creation. SendDeleteDevice sends "01" instead. Being a
            // Write, the frame is queued while disabled and tracked by AckResend.
            CustomMessage msg = new CustomMessage("DA", CommandType.Write, id, "00");
            Send(msg);
        }

        /// <summary>
        /// Sends a device delete request over serial communications. 
        /// The DA Response is not pushed out.
        /// </summary>
        /// <param name="id">The device ID.</param>
        public static void SendDeleteDevice(int id)
        {
            CustomMessage msg = new CustomMessage("DA", CommandType.Write, id, "01");
            Send(msg);
        }

        #endregion

        #region Model Methods

        public static void Add(LpaModel model)
        {
            // Adding a model twice leaves one entry in Models.
            if (!Models.Contains(model)) Models.Add(model);
            ResetLpaSetEvents(model);
            // Each handler is removed before it is added, so calling Add again does not subscribe
            // twice.
            model.DoubleInspectionChanged -= _delDoubleInspectionChanged;
            model.DoubleInspectionChanged += _delDoubleInspectionChanged;
            model.Disposed -= _delLpaModelDisposed;
            model.Disposed += _delLpaModelDisposed;
        }

        public static void Remove(LpaModel model)
        {
            // Reverses Add: detaches the model and set handlers, then the double inspection and
            // disposal handlers, then removes the model from the list.
            RemoveEvents(model);
            model.DoubleInspectionChanged -= _delDoubleInspectionChanged;
            model.Disposed -= _delLpaModelDisposed;
            Models.Remove(model);
        }

        #endregion

        #region Communications

        /// <summary>
        /// Starts serial communications on a specified com port.
        /// </summary>
        /// <param name="com">string representation of the com port to start serial communications.</param>
        /// <param name="baudrate">The connection baudrate in bits per second.</param>
        /// <returns>true if the communications channel is successfully opened; otherwise, false.</returns>
        public static bool Start(string com, int baudrate)
        {
            // Opening the port does not enable communications. Enabled stays false until the PC
            // sends an SC write, and until then Send queues write frames.
            _connection = ConnectionFactory.CreateSerialConnection(com, (SerialBaudRate)baudrate);
            if (_connection.Open())
            {
                _connection.RawDataReceived += OnRawDataReceived;
                return true;
            }
            // On failure no connection is kept, so ComPort reports null.
            _connection = null;
            return false;
        }

        /// <summary>
        /// Stops serial communications.
        /// </summary>
        public static void Stop()
        {
            if (_connection != null)
            {
                _connection.RawDataReceived -= OnRawDataReceived;
                _connection.Close();
                _connection = null;
                // Always removes index 0 because Remove shrinks the list, which detaches every
                // model's handlers.
                while (Models.Count > 0)
                    Remove(Models[0]);

            }

            Enabled = false;
        }

        #endregion

        #region From PC

        private static void OnRawDataReceived(object sender, BufferEventArgs e)
        {
            try
            {
                // New bytes are appended behind any partial frame left over from earlier calls.
                _receiveBuffer.Append(CommOps.GetString(e.Bytes, e.Offset, e.Count));
    
                while (_receiveBuffer.Length > 0)
                {
                    // Both collapses run over the whole buffer on every pass. A doubled CR or STX
                    // becomes a single one before framing.
                    _receiveBuffer.Replace("\r\r", "\r");
                    _receiveBuffer.Replace(DoubleStx, SingleStx);
                    // Bytes before an STX are dropped one per pass. For example, "xy" followed by
                    // STX loses 'x' and then 'y'.
                    if (_receiveBuffer[0] != '\u0002') _receiveBuffer.Remove(0, 1);
                    else
                    {
                        // The frame runs from the STX through the first CR, and the CR is
                        // included.
                        int ix = FindIndex(_receiveBuffer, '\r');
                        if (ix > -1)
                        {
                            string packet = _receiveBuffer.ToString(0, ix + 1);
                            _receiveBuffer.Remove(0, packet.Length);

                            // A frame shorter than Message.WrapLength gets a MessageLength error
                            // reply and is still checked below.
                            if (packet.Length < Message.WrapLength) SendError(RequestError.MessageLength);
                            
                            if (IsValidChecksum(packet))
                            {
                                ParseMessage(packet);
                            }
                            else if (packet.Length > 3 && packet[3] != 'A')
                            {
                                SendError(RequestError.Checksum);
                            }
                        }
                        else
                            return;
                    }
                }
            }
            catch (RequestException rex)
            {
                SendError(rex);
            }
            catch 
            {
                SendError(RequestError.Other);
            }
        }

        private static int FindIndex(StringBuilder sb, char c)
        {
            for (int ix = 0; ix < sb.Length; ix++)
                if (sb[ix] == c)
                    return ix;
            return -1;
        }

        #endregion

        #region Sending To Client

        /// <summary>
        /// Builds an error reply that echoes the failed request's command and device where a parsed
        /// message is available.
        /// </summary>
        internal static void SendError(RequestException exc)
        {
            Message msg = exc.RequestMessage;
            string text = string.IsNullOrEmpty(exc.RequestText) ? "" : exc.RequestText;

            // test both, messages are always created if parsed, so for message construction we want DeviceId as well.
            if (msg != null)
            {
                // A failed acknowledgement never gets an error reply.
                if (msg.Type == CommandType.Acknowledge) return;

                ConnectionMessage con = msg as ConnectionMessage;
                if (con != null && exc.RequestError != RequestError.MessageLength)
                {
                    // For connection requests the optional field is the type, port and "00", each
                    // as two hex digits. For example, type 1 on port 3 gives "010300".
                    string optional = ((int)con.ConnectionType).ToString("X").PadLeft(2, '0');
                    optional += con.ComPort.ToString("X").PadLeft(2, '0');
                    optional += "00";
                    SendError(con.Command, (int)con.DeviceId, exc.RequestError, optional, text);
                }
                else
                    SendError(msg.Command, msg.DeviceId, exc.RequestError, text);
            }
            else
                SendError("  ", 0, exc.RequestError, text);
        }

        internal static void SendError(RequestError error) { SendError(error, ""); }

        internal static void SendError(RequestError error, string text) { SendError("  ", 0, error, text); }

        internal static void SendError(Message msg, RequestError error) 
        { 
            SendError(msg.Command, msg.DeviceId, error, ""); 
        }

        internal static void SendError(string command, byte deviceid, RequestError error, string text) 
        { 
            SendError(command, deviceid, error, "", text); 
        }

        /// <summary>
        /// Frame layout is STX, command, 'E', product id, device id (two hex digits, so 10 gives
        /// "0A"), optional, error code (two hex digits), text, checksum and CR.
        /// </summary>
        internal static void SendError(string command, int deviceid, RequestError error, string optional, string text)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('\u0002');            // start
            sb.Append(command);             // command
            sb.Append('E');                 // type
            sb.Append(PID.ToString("X").PadLeft(2, '0')); // product id
            sb.Append(deviceid.ToString("X").PadLeft(2, '0')); // device id
            sb.Append(optional);            // optional
            sb.Append(((byte)error).ToString("X").PadLeft(2, '0'));   // error code
            sb.Append(text);                // text
            // The checksum covers everything from the STX through the text.
            sb.Append(GetChecksum(sb.ToString()).ToString("X").PadLeft(2, '0'));
            sb.Append('\r');                // end
            Send(sb.ToString());
        }

        internal static void Send(Message msg)
        {
            Send(msg, true);
        }

        internal static void Send(Message msg, bool ackReceive)
        {
            Send(msg.ToString());
            // Only Write messages are registered with AckResend, and only when ackReceive is true.
            if (ackReceive && msg.Type == CommandType.Write)
                AckResend.SentWaitingForAck(msg);
        }

        private static void Send(string s)
        {
            // While disabled, QueueData is used, which holds only some write frames and drops the
            // rest.
            if (_commEnabled)
                SendData(s);
            else
                QueueData(s);
        }

        private static void QueueData(string data)
        {
            // Characters 1–2 are the command and character 3 is the type.
            string command = data.Substring(1, 2);
            // Only writes of CN, LR, DM and DA are queued. Every other frame sent while disabled
            // is dropped.
            if ((CommandType)data[3] == CommandType.Write)
            {
                switch (command)
                {
                    case "CN":      // Connection
                    case "LR":      // Learn
                    case "DM":      // Double Mode
                    case "DA":      // Device Create/Delete
                        // Earlier entries with the same command are removed, so only the newest
                        // survives. For example, [LR1, DM1] plus LR2 becomes [DM1, LR2]. The i--
                        // rechecks the index that RemoveAt shifted into.
                        for (int i = 0; i < _commQueue.Count; i++)
                        {
                            string cmd = _commQueue[i].Substring(1, 2);
                            if (string.Equals(command, cmd))
                                _commQueue.RemoveAt(i--); 
                        }
                        _commQueue.Add(data);
                        break;
                }
            }
        }

        private static bool _sending;

        private static void SendData(string data)
        {
            // A send that starts while another is running is queued instead. That includes one
            // started from a handler the send triggers. The queue is replayed only by a later SC
            // write.
            if (_sending) 
            {
                QueueData(data);
                return;
            }

            _sending = true;
            if (_connection != null) _connection.SendPacket(CommOps.GetBytes(data));
            _sending = false;
        }

        #endregion

        #region Message Methods

        public static bool IsValidChecksum(string s)
        {
            // The frame ends with two hex checksum digits and CR, and the checksum is taken over
            // everything before them. For example, the body STX "AB" sums to 2+65+66=133, which is
            // 0x85, so the frame must end in "85" and CR.
            string ccs = GetChecksum(s.Substring(0, s.Length - 3)).ToString("X").PadLeft(2, '0');
            return ccs.Equals(s.Substring(s.Length - 3, 2));
        }

        /// <summary>
        /// Adds the character codes into a byte, so the sum wraps modulo 256. For example, 200+100
        /// gives 44.
        /// </summary>
        public static byte GetChecksum(string s)
        {
            byte checksum = 0;
            for (int i = 0; i < s.Length; i++)
                checksum += (byte)s[i];
            return checksum;
        }

        public static Message ParseCommand(string s)
        {
            // Selects the message class from the two command characters. An unknown command throws
            // InvalidCommand with no message attached.
            switch (s.Substring(1, 2))
            {
                case "PF":      // Profile
                    return new ProfileMessage(s);
                case "LR":      // Learn
                    return new LearnMessage(s);
                case "DM":      // Double Mode
                    return new DoubleModeMessage(s);
                case "ID":      // ID
                    return new IdMessage(s);
                case "LS":      // List
                    return new ListMessage(s);
                case "FR":      // Fail Results
                    return new FailResultMessage(s);
                case "CN":      // Connection
                    return new ConnectionMessage(s);
                case "SP":      // Serial Ports
                    return new SerialPortsMessage(s);
                case "DA":      // Device Add/Remove
                    return new DeviceMessage(s);
                case "SC":      // Server Communication
                    return new ServerCommunicationMessage(s);
                default:
                    throw new RequestException(null, RequestError.InvalidCommand);
            }
        }

        /// <summary>
        /// Every failure inside is turned into an error reply through SendError, so nothing
        /// propagates to the receive loop.
        /// </summary>
        private static void ParseMessage(string s)
        {
            Message msg = null;
            try
            {
                // msg is assigned before any validation, so the exception handlers below can echo
                // its command and device id.
                msg = ParseCommand(s);

                // The two hex digits at positions 4-5 (the product) must be zero; a nonzero value
                // is rejected as an invalid product id.
                if (byte.Parse(s.Substring(4, 2), System.Globalization.NumberStyles.HexNumber) != 0)
                    throw new RequestException(msg, RequestError.InvalidProductId);

                // Each command accepts only certain types. Any other type throws MessageType, and
                // an acknowledgement AckResend does not recognise also throws MessageType.
                switch (msg.Command)
                {
                    case "PF":      // Profile
                        if (msg.Type == CommandType.Read)
                        {
                            // The minimum frame lengths differ by command and type. For example, a
                            // profile write needs at least 59 characters while a profile read
                            // needs 13.
                            if (s.Length < 13) throw new RequestException(msg, RequestError.MessageLength);
                            ReadProfile(msg);
                        }
                        else if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 59) throw new RequestException(msg, RequestError.MessageLength);
                            WriteProfile(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (s.Length < 13) throw new RequestException(msg, RequestError.MessageLength);
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "LR":      // Learn
                        if (msg.Type == CommandType.Read)
                        {
                            if (s.Length < 13) throw new RequestException(msg, RequestError.MessageLength);
                            ReadLearn(msg);
                        }
                        else if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 15) throw new RequestException(msg, RequestError.MessageLength);
                            WriteLearn(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "DM":      // Double Mode
                        if (msg.Type == CommandType.Read)
                            ReadDoubleMode(msg);
                        else if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 13) throw new RequestException(msg, RequestError.MessageLength);
                            WriteDoubleMode(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "ID":      // ID
                        if (msg.Type == CommandType.Read)
                            ReadFirmware(msg);
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "LS":      // List
                        if (msg.Type == CommandType.Read)
                            ReadList(msg);
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "FR":      // Fail Results
                        if (msg.Type == CommandType.Read)
                            ReadFailed(msg);
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "CN":      // Connection
                        if (msg.Type == CommandType.Read)
                            ReadConnected(msg);
                        else if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 17) throw new RequestException(msg, RequestError.MessageLength);
                            // Set before WriteConnected, so connection reports raised while it
                            // runs go out as Acknowledge.
                            FlagWriteConnect = true;
                            WriteConnected(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "SP":      // Serial Ports
                        if (msg.Type == CommandType.Read)
                            ReadSerialPorts(msg);
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "DA":      // Device Add/Remove
                        if (msg.Type == CommandType.Write)
                        {
                            if (s.Length < 13) throw new RequestException(msg, RequestError.MessageLength);
                            WriteDevice(msg);
                        }
                        else if (msg.Type == CommandType.Acknowledge)
                        {
                            if (!AckResend.AckReceived(msg))
                                throw new RequestException(msg, RequestError.MessageType);
                        }
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                    case "SC":      // Server Communications
                        if (msg.Type == CommandType.Write)
                        {
                            // SC applies to the server as a whole, so it must target device 0.
                            if (msg.DeviceId != 0) throw new RequestException(msg, RequestError.InvalidDeviceId);
                            Enabled = (msg as ServerCommunicationMessage).Enabled;
                            CustomMessage msgack = new CustomMessage("SC", CommandType.Acknowledge, msg.DeviceId, "");
                            // The acknowledgement goes straight to SendData, bypassing the Enabled
                            // check, so it is sent even when the request disables communications.
                            SendData(msgack.ToString());
                            // Queued frames are taken out of the queue and replayed in order
                            // through Send. If communications stay disabled, each one is queued
                            // again.
                            string[] queued = _commQueue.ToArray();
                            _commQueue.Clear();
                            foreach (string q in queued)
                                Send(q);
                        }
                        else throw new RequestException(msg, RequestError.MessageType);
                        break;
                }
            }
            catch (RequestException rex) { SendError(rex); }
            catch (ArgumentOutOfRangeException) { SendError(msg, RequestError.DataOutOfRange); }
            catch (IndexOutOfRangeException) { SendError(msg, RequestError.DataOutOfRange); }
            catch (FormatException) { SendError(msg, RequestError.DataFormat); }
            catch (Exception ex) { SendError(RequestError.Other, ex.Message); }
            finally
            {
                // reset the profile change event handlers
                foreach (LpaModel m in Models)
                    ResetLpaSetEvents(m);
            }
        }

        #endregion
    }
}
