/*
 * Models one LPA device. It opens a connection for the chosen transport and reads the ID, global,
 * output and input settings into a shared LpaMemory snapshot. It writes changes back through
 * pending copies. Callers stage edits with the QueueWrite overloads, which first seed the pending
 * copies (_nextQueue, _nextOutputs, _nextInputs) from device memory through the Check methods.
 * WriteGlobalSettings, WriteOutputs or WriteInputs then flush them, either inline or through
 * BeginProcess and the shared Callback, which hands the replies to a worker that refreshes the
 * cache and raises a written event. The model owns one or two LpaSet wire channels, whose count
 * follows the cached double-inspection flag, and routes parsed blocks to them by wire number. It
 * also handles logging, profile loading, factory reset and saving colors.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.IO.Ports;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Protocol;
using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Imaging;

namespace Talrenix.Lpa.Library
{
    public class LpaModel : BaseModel, IDisposable, ITranslatable
    {
        #region Initialization

        #region Callbacks

        // State variables
        private readonly OutputSettings[] _nextOutputs = new OutputSettings[OutputCount];
        /// <summary>
        /// Pending output and input settings, one slot per output or input. A write goes out only
        /// when every slot is filled, and the slots are set back to null after each write attempt.
        /// </summary>
        private readonly InputSettings[] _nextInputs = new InputSettings[InputCount];

        // Callbacks
        private AsyncCallback _callbackMain;
        /// <summary>
        /// Worker delegates passed as the async state to BeginProcess. Callback casts the state
        /// back and calls the worker with the instructions that were sent.
        /// </summary>
        private CallbackWorkerHandler _callbackGlobalSettings;
        private CallbackWorkerHandler _callbackOutputs;
        private CallbackWorkerHandler _callbackInputs;

        /// <summary>
        /// Pending copy of the global settings, where null means nothing is staged.
        /// CheckGlobalSettings fills it with a duplicate of the cached settings, the QueueWrite
        /// overloads edit its fields, and WriteGlobalSettings sends it and clears it.
        /// </summary>
        private GlobalSettings _nextQueue;
        /// <summary>
        /// When true, CheckState reports None without testing authorization or connection.
        /// LoadProfile sets it for the length of a profile load and clears it at the end.
        /// </summary>
        internal bool _ignoreCheckState;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds an offline model for viewing a log: base id 0, fresh settings, and no callbacks
        /// or poll thread. If the reader has no entries yet, it is read first. With autocreate, one
        /// set is added per log entry, numbered from 1.
        /// </summary>
        public LpaModel(ILpaLogReader reader, 
                        bool autocreate) : 
            base(0)
        {
            _setsReadonly = new ReadOnlyCollection<LpaSet>(_sets);
            // This is set before any AddSet call, so AddSet leaves the registry's set list alone
            // for this read-only model.
            _ro = true;

            this._registry = new LpaSettings();
            if (reader.Entries == null)
                reader.Read();
            if (autocreate)
                for (int i = 0; i < reader.Entries.Count; i++)
                    AddSet(i + 1);
        }

        /// <summary>
        /// Constructor common to both autonomous and infrastructure testers
        /// Socket connection is defined only on feildnet systems
        /// </summary>
        /// <param name="registry">The registry that holds the settings to load upon construction</param>
        public LpaModel(LpaSettings registry) : 
            base(registry.Id)
        {
            // The live model leaves _ro false, so each set it adds also pads the registry's set
            // settings.
            _setsReadonly = new ReadOnlyCollection<LpaSet>(_sets);
            this._registry = registry;
            // Whenever the state's security changes, every current set receives the new user, so
            // per-set permission checks follow the model's login.
            _state.SecurityChanged += delegate(object o, EventArgs e)
            {
                foreach (LpaSet set in Sets)
                    set.State.CurrentUser = (o as LpaModelState).CurrentUser;
            };

            // Built once and reused for every asynchronous write. Each worker is matched to the
            // kind of instruction it decodes.
            _callbackMain = new AsyncCallback(Callback);
            _callbackGlobalSettings = new CallbackWorkerHandler(CallbackGlobalSettingsWritten);
            _callbackOutputs = new CallbackWorkerHandler(CallbackOutputSettingsWritten);
            _callbackInputs = new CallbackWorkerHandler(CallbackInputSettingsWritten);

            // Each InputSettingsMemory slot starts with an empty settings object, so a slot holds
            // a value before any non-disabled input has been queued.
            for (int i = 0; i < this.InputSettingsMemory.Length; i++)
                this.InputSettingsMemory[i] = new InputSettings(new StringBuilder());

            // The model starts with a single wire. A second set is added by the DoubleInspection
            // setter once the cached global settings report double inspection. The poll thread
            // starts after the first set has subscribed to StatusPoll.
            AddSet(1);
            StartPollThread();
        }

        /// <summary>
        /// Tcp and Tunnel use TCP, Serial uses serial, and Usb uses USB. Any other type leaves
        /// conn null, the property assignments throw, and the catch turns that into a null return.
        /// </summary>
        protected override Connection GetConnection(ConnectEventArgs e)
        {
            try
            {
                Connection conn = null;
                switch (e.ConnectionType)
                {
                    case ConnectionType.Tcp:
                    // Tunnel connections are opened as plain TCP to the same address and port.
                    case ConnectionType.Tunnel:
                        conn = ConnectionFactory.CreateTcpConnection(e.ConnectionInfo.IPAddress, e.ConnectionInfo.TcpPort);
                        break;
                    case ConnectionType.Serial:
                        var rs232 = ConnectionFactory.CreateSerialConnection(
                                    e.ConnectionInfo.ComPort, e.ConnectionInfo.BaudRate,
                                    SerialConnection.ReceiveMode.Receive);
                        // Serial tuning: a throttle rate, an async wait of 100, a 32768-byte read
                        // buffer, and a received-bytes threshold of SerialPortThresholdDefault
                        // (1), so the serial port's data-received notification can fire for a
                        // single byte.
                        rs232.ThrottleRate = 8192;
                        ((Connection)rs232).AsyncWait = 100;
                        rs232.BasePort.ReadBufferSize = 32768;
                        rs232.BasePort.ReceivedBytesThreshold = SerialPortThresholdDefault;
                        // Serial port errors are only written to the event log as warnings. The
                        // handler does not close the connection.
                        rs232.BasePort.ErrorReceived += (sender, args) => LpaOps.WriteEventLogEntry("Serial port error: " + args.EventType, EventLogEntryType.Warning);
                        conn = rs232;
                        break;
                    case ConnectionType.Usb:
                        conn = ConnectionFactory.CreateUsbConnection(e.ConnectionInfo.UsbSerialNumber, e.ConnectionInfo.UsbBaudRate);
                        break;
                }

                // Applied to every transport: receive timeout 3000, send timeout 1000, and a new
                // LpaCommHelper as each connection's tag.
                conn.BufferHandler = CommHandlers.BufferHandler;
                conn.ReceiveTimeout = 3000;
                conn.SendTimeout = 1000;
                conn.Tag = new LpaCommHelper();
                return conn;
            }
            catch
            {
                return null; // Shouldn't really get here
            }
        }

        protected override bool VerifyConnection()
        {
            // The Exit realtime-control instruction is sent and its result ignored. Whether the
            // connection counts as verified depends only on the reads in VerifyResponses.
            Connection.Process(InstructionGenerator.CreateWriteRealtimeControl(RTControl.Exit));
            return VerifyResponses();
        }

        protected override void Disconnect()
        {
            // Disposes and forgets the connection, then calls Nullify on the model's memory
            // snapshot and on every set's memory snapshot.
            if (Connection != null)
                Connection.Dispose();
            Connection = null;
            _memPeek.Nullify();
            foreach (LpaSet set in _sets)
                set.MemoryPeek.Nullify();
        }

        public bool VerifyResponses()
        {
            // Every check runs even after one fails, because &= on bool does not short-circuit.
            // Each check reads from the device when its pending copy is missing. Under the Pawo
            // option, outputs and inputs are skipped. The result is true only if all global checks
            // and every set's own verification succeed.
            bool result = true;

            // Global Checks
            result &= CheckGlobalSettings() == ErrorCode.None;
            if (!LpaOptions.Pawo)
            {
                result &= CheckOutputSettings() == ErrorCode.None;
                result &= CheckInputSettings() == ErrorCode.None;
            }

            // Now sets
            foreach (LpaSet set in _sets)
                result &= set.VerifyResponses();

            return result;
        }

        protected override bool ReadId(out Object response)
        {
            // Returns true with a null response when ID polling is off. Otherwise it returns the
            // IdRequestResponse that ReadId() just stored.
            response = null;
            // With ID polling switched off (option noid, hidden menu "ID Connection Polling") the
            // poll asks the device nothing and keeps the connection as it is.
            if (LpaOptions.NoIdPoll)
                return true;

            ErrorCode error = ReadId();
            if (error == ErrorCode.None)
            {
                response = _memPeek.IdRequest;
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #endregion

        #region Read Commands

        #region Globals

        /// <summary>
        /// Stores the parsed ID reply in MemoryPeek, where FirmwareVersion reads it. Any process
        /// error becomes ProcessError, and a missing or closed connection gives NoConnection before
        /// anything is sent.
        /// </summary>
        public ErrorCode ReadId()
        {
            if (Connection == null || !Connection.Connected)
                return ErrorCode.NoConnection;

            Instruction i = InstructionGenerator.CreateReadId();
            if (Connection.Process(i) == ProcessError.None)
            {
                MemoryPeek.IdRequest = i.Tag as IdRequestResponse;
                return ErrorCode.None;
            }

            return ErrorCode.ProcessError;
        }

        public ErrorCode ReadOutputs()
        {
            // Under Pawo, ignore is returned without touching the device.
            if (LpaOptions.Pawo)
                return ErrorCode.Ignore;

            if (!Connected)
                return ErrorCode.NoConnection;

            ErrorCode error = ErrorCode.None;
            // Outputs are requested by 1-based number: slot 0 holds output 1. The loop stops at
            // the first failed instruction, and earlier slots keep their new values.
            for (int i = 0; i < MemoryPeek.Outputs.Length; i++)
            {
                Instruction inst = InstructionGenerator.CreateReadOutputs(i + 1);
                if (Connection.Process(inst) == ProcessError.None)
                    MemoryPeek.Outputs[i] = inst.Tag as OutputsResponse;
                else
                    return ErrorCode.ProcessError;
            }

            return error;
        }

        public ErrorCode ReadInputs()
        {
            if (LpaOptions.Pawo)
                return ErrorCode.Ignore;

            if (!Connected)
                return ErrorCode.NoConnection;

            ErrorCode error = ErrorCode.None;
            for (int i = 0; i < MemoryPeek.Inputs.Length; i++)
            {
                // Unlike outputs, inputs are addressed by the 0-based loop index cast to
                // InputNumber.
                Instruction inst = InstructionGenerator.CreateReadInputs((InputNumber)i);
                if (Connection.Process(inst) == ProcessError.None)
                    MemoryPeek.Inputs[i] = inst.Tag as InputsResponse;
                else
                    return ErrorCode.ProcessError;
            }

            return error;
        }

        public ErrorCode ReadGlobalSettings()
        {
            if (!Connected)
                return ErrorCode.NoConnection;

            // Reading also assigns DoubleInspection from the reply, which can add or remove a set.
            // A reply that is not a GlobalSettingsResponse throws on the next line, and the catch
            // turns it into ProcessError.
            try
            {
                Instruction i = InstructionGenerator.CreateReadGlobalSettings();
                if (Connection.Process(i) == ProcessError.None)
                {
                    MemoryPeek.GlobalSettings = i.Tag as GlobalSettingsResponse;
                    DoubleInspection = MemoryPeek.GlobalSettings.Settings.DoubleInspection;
                    return ErrorCode.None;
                }
            }
            catch
            {
            }
            return ErrorCode.ProcessError;
        }

        public override IDeviceInfo ReadDeviceInfo()
        {
            // Returns null if the connection is null, the process fails or the reply is not a
            // DeviceInfoResponse. The null cases throw inside the try and are caught.
            try
            {
                Instruction i = InstructionGenerator.CreateReadDeviceInfo();
                if (Connection.Process(i) == ProcessError.None)
                {
                    DeviceInfoResponse r = i.Tag as DeviceInfoResponse;
                    _memPeek.DeviceInfo = r;
                    return r.DeviceInfo;
                }
            }
            catch
            {
            }
            return null;
        }
        #endregion

        #endregion

        #region Write Commands

        #region In
        /// <summary>
        /// Sends the instructions in order and stops after the first one whose converted error is
        /// not None. If ins is empty, it returns None without sending anything. Example: with three
        /// instructions where the second fails, the third is never sent and the second's converted
        /// code is returned. A DisconnectedUsb result also closes the connection.
        /// </summary>
        internal static ErrorCode CheckProcessDisposed(Connection c, params Instruction[] ins)
        {
            if (c == null)
                return ErrorCode.NoConnection;

            ErrorCode responseError = ErrorCode.None;
            // The work happens in the iterator clause. Each pass processes ins[j] and ORs its
            // converted error into responseError, and the condition ends the loop once any error
            // is set.
            for (int j = 0; j < ins.Length && responseError == ErrorCode.None; 
                         responseError |= LpaOps.Convert(c.Process(ins[j])), j++) ;

            if (responseError == ErrorCode.DisconnectedUsb)
                c.Close();

            return responseError;
        }

        /// <summary>
        /// Completion routine for BeginProcess. The worker from OverrideWrite is called with the
        /// converted async error and the instructions from EndProcess, but only when the result
        /// reports IsCompleted. If the connection has been dropped meanwhile, EndProcess is not
        /// called and ProcessErrorOccurred is raised with null event args.
        /// </summary>
        private void Callback(IAsyncResult ar)
        {
            Connection c = Connection;
            if (c != null)
            {
                CallbackWorkerHandler worker = ar.AsyncState as CallbackWorkerHandler;
                Instruction[] ins = c.EndProcess(ar);
                if (ar.IsCompleted)
                    worker(LpaOps.Convert((ar as InstructionAsyncResult).Error), ins);
            }
            else
            {
                if (ProcessErrorOccurred != null)
                    ProcessErrorOccurred(this, null);
            }
        }

        /// <summary>
        /// Caches the echoed global settings and assigns DoubleInspection from them, which
        /// reconciles the set count. GlobalSettingsWritten is raised whatever ec holds. If the
        /// first instruction's tag is not a GlobalSettingsResponse, the cache is left as it was.
        /// </summary>
        private void CallbackGlobalSettingsWritten(ErrorCode ec, params Instruction[] ins)
        {
            GlobalSettingsResponse gsr = ins[0].Tag as GlobalSettingsResponse;
            if (gsr != null)
            {
                _memPeek.GlobalSettings = gsr;
                DoubleInspection = gsr.Settings.DoubleInspection;
            }

            if (GlobalSettingsWritten != null)
                GlobalSettingsWritten(this, null);
        }

        /// <summary>
        /// Instruction i is stored into output slot i, so the instruction order decides the slot. A
        /// tag that is not an OutputsResponse stores null in that slot.
        /// </summary>
        private void CallbackOutputSettingsWritten(ErrorCode ec, params Instruction[] ins)
        {
            for (int i = 0; i < ins.Length; i++)
            {
                _memPeek.Outputs[i] = ins[i].Tag as OutputsResponse;
            }

            if (OutputSettingsWritten != null)
                OutputSettingsWritten(this, null);
        }

        /// <summary>
        /// Same mapping as outputs: instruction i goes to input slot i of the memory snapshot.
        /// </summary>
        private void CallbackInputSettingsWritten(ErrorCode ec, params Instruction[] ins)
        {
            for (int i = 0; i < ins.Length; i++)
            {
                _memPeek.Inputs[i] = ins[i].Tag as InputsResponse;
            }

            if (InputSettingsWritten != null)
                InputSettingsWritten(this, null);
        }
        #endregion

        #region Out
        /// <summary>
        /// Signature shared by the write workers: the converted error plus the instructions that
        /// were sent, in order.
        /// </summary>
        internal delegate void CallbackWorkerHandler(ErrorCode ec, params Instruction[] i);

        /// <summary>
        /// With spawnThread, SpawnedThread is returned at once and the worker runs later from
        /// Callback. This path calls BeginProcess directly on Connection, so a connection must
        /// exist. Inline, the worker runs only on success. Otherwise ProcessErrorOccurred is raised
        /// and the error is returned; a null connection gives NoConnection.
        /// </summary>
        internal ErrorCode OverrideWrite(CallbackWorkerHandler worker, bool spawnThread, params Instruction[] i)
        {
            ErrorCode ec = ErrorCode.Ignore;
            if (spawnThread)
            {
                ec = ErrorCode.SpawnedThread;
                // The worker travels as the async state, so Callback can find it without any
                // shared field.
                Connection.BeginProcess(_callbackMain, worker, i);
            }
            else
            {
                ec = CheckProcessDisposed(Connection, i);
                if (ec == ErrorCode.None)
                    worker(ec, i);
                else
                    TriggerConnectionErrorOccured();
            }
            return ec;
        }

        public ErrorCode OverrideWriteGlobalSettings(GlobalSettings gs, bool spawnThread)
        {
            // Sends the given settings at once, bypassing the pending copy and the permission
            // checks.
            return OverrideWrite(_callbackGlobalSettings, spawnThread, InstructionGenerator.CreateWriteGlobalSettings(gs));
        }

        public ErrorCode OverrideWriteOutputs(OutputSettings[] os, bool spawnThread)
        {
            // Under Pawo, outputs and inputs are never written and Ignore is returned.
            if (LpaOptions.Pawo)
                return ErrorCode.Ignore;

            return OverrideWrite(_callbackOutputs, spawnThread, InstructionGenerator.CreateWriteOutputs(os));
        }

        public ErrorCode OverrideWriteInputs(InputSettings[] ins, bool spawnThread)
        {
            if (LpaOptions.Pawo)
                return ErrorCode.Ignore;

            return OverrideWrite(_callbackInputs, spawnThread, InstructionGenerator.CreateWriteInputs(ins));
        }

        public ErrorCode WriteGlobalSettings(bool spawnThread)
        {
            ErrorCode ec = ErrorCode.Ignore;
            // NoQueue means no QueueWrite has staged anything since the last flush.
            if (_nextQueue == null)
                ec = ErrorCode.NoQueue;
            else
            {
                ec = OverrideWriteGlobalSettings(_nextQueue, spawnThread);
                // The pending copy is cleared even if the send failed or is still in flight. The
                // next QueueWrite then starts from a fresh duplicate of the cached settings.
                _nextQueue = null;
            }
            return ec;
        }

        public ErrorCode WriteOutputs(bool spawnThread)
        {
            ErrorCode ec = ErrorCode.Ignore;
            // Every output slot must be staged. Example: with OutputCount 2 and only output 1
            // staged, NoQueue is returned and nothing is sent.
            for (int i = 0; i < _nextOutputs.Length; i++)
                if (_nextOutputs[i] == null)
                    return ErrorCode.NoQueue;
            // Array.Clone makes a shallow copy. Clearing the slots below therefore does not empty
            // the array an asynchronous send is still using.
            OutputSettings[] cp = _nextOutputs.Clone() as OutputSettings[];
            ec = OverrideWriteOutputs(cp, spawnThread);
            for (int i = 0; i < _nextOutputs.Length; i++)
                _nextOutputs[i] = null;
            return ec;
        }

        public ErrorCode WriteInputs(bool spawnThread)
        {
            ErrorCode ec = ErrorCode.Ignore;
            // Same rule as outputs, for all four input slots.
            for (int i = 0; i < _nextInputs.Length; i++)
                if (_nextInputs[i] == null)
                    return ErrorCode.NoQueue;
            InputSettings[] cp = _nextInputs.Clone() as InputSettings[];
            ec = OverrideWriteInputs(cp, spawnThread);
            for (int i = 0; i < _nextInputs.Length; i++)
                _nextInputs[i] = null;
            return ec;
        }

        #region LPA Only
        public override bool WriteDeviceInfo(string serialnumber, string macaddress)
        {
            // Returns false on a failed process or on any exception, including the one a null
            // connection causes.
            try
            {
                Instruction i = InstructionGenerator.CreateWriteDeviceInfo(serialnumber, macaddress);
                return Connection.Process(i) == ProcessError.None;
            }
            catch
            {
            }
            return false;
        }

        public bool WriteValidationMode(ValidationMode mode)
        {
            try
            {
                // The first argument is always 1 here.
                Instruction i = InstructionGenerator.CreateWriteValidationMode(1, mode);
                return Connection.Process(i) == ProcessError.None;
            }
            catch
            {
            }
            return false;
        }
        #endregion
        #endregion

        #region Queueing
        public ErrorCode QueueWrite(bool dontwaitonoutput, bool savechoppower, bool savechoplearn, int chopperStation, int doublesTimeout, int LearnTO)
        {
            // Every QueueWrite overload works the same way: check permission and connection, make
            // sure the pending copy exists, then edit it. Because | does not short-circuit,
            // CheckGlobalSettings runs, and may read from the device, even when the user is
            // unauthorized. Any error leaves the pending copy unedited. This overload needs the
            // InterfaceSettings permission.
            ErrorCode ec = CheckState(_state.CurrentUser.InterfaceSettings) | CheckGlobalSettings();
            if (ec == ErrorCode.None)
            {
                _nextQueue.IOOptions.DontWaitOnOutput = dontwaitonoutput;
                _nextQueue.IOOptions.SaveChopDataOnPower = savechoppower;
                _nextQueue.IOOptions.SaveChopDataOnLearn = savechoplearn;
                _nextQueue.ChopperStation = chopperStation;
                _nextQueue.DoublesTimeout = doublesTimeout;
                _nextQueue.LearnTimeout = LearnTO;
            }
            return ec;
        }

        public ErrorCode QueueWrite(OutputSettings os)
        {
            // Output numbers are 1-based. Numbers below 1 return ProcessError before any
            // permission check or read.
            if (os.OutputNumber < 1)
                return ErrorCode.ProcessError;

            ErrorCode ec = CheckState(_state.CurrentUser.InterfaceSettings) | CheckOutputSettings();
            if (ec == ErrorCode.None)
                _nextOutputs[os.OutputNumber - 1] = os;
            return ec;
        }

        public ErrorCode QueueWrite(InputSettings isettings)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.InterfaceSettings) | CheckInputSettings();
            if (ec == ErrorCode.None)
            {
                // InputNumber is used directly as a 0-based index. Inputs set to InputMode.Disabled
                // are queued but do not overwrite the remembered settings.
                _nextInputs[(int)isettings.InputNumber] = isettings;
                if (isettings.InputMode != InputMode.Disabled)
                    InputSettingsMemory[(int)isettings.InputNumber] = isettings;
            }

            return ec;
        }

        public ErrorCode QueueWrite(int firingPulseTimeout, int setupMinDuration)
        {
            // Firing pulse timeout and setup minimum duration, under the InterfaceSettings
            // permission.
            ErrorCode ec = CheckState(_state.CurrentUser.InterfaceSettings) | CheckGlobalSettings();
            if (ec == ErrorCode.None)
            {
                _nextQueue.FiringPulseTimeout = firingPulseTimeout;
                _nextQueue.SetupMinDuration = setupMinDuration;
            }

            return ec;
        }

        public ErrorCode QueueWrite(int ccdthreshold)
        {
            // Setting a threshold also switches the CCD mode to SetManually. A QueueWrite(CcdMode)
            // call replaces that mode only if it comes later.
            ErrorCode ec = CheckState(_state.CurrentUser.CcdSettings) | CheckGlobalSettings();
            if (ec == ErrorCode.None)
            {
                _nextQueue.CcdMode = CcdMode.SetManually;
                _nextQueue.CcdThreshold = ccdthreshold;
            }

            return ec;
        }

        public ErrorCode QueueWrite(bool doubles)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.MachineCapacity) | CheckGlobalSettings();
            // While logging, changing double inspection is refused with LogMode on top of the
            // usual checks.
            if (_state.Logging)
                ec |= ErrorCode.LogMode;

            if (ec == ErrorCode.None)
                _nextQueue.DoubleInspection = doubles;

            return ec;
        }

        public ErrorCode QueueWrite(CcdMode mode)
        {
            ErrorCode ec = CheckState(_state.CurrentUser.CcdSettings) | CheckGlobalSettings();
            if (ec == ErrorCode.None)
                _nextQueue.CcdMode = mode;

            return ec;
        }
        #endregion

        #region Check
        private ErrorCode CheckGlobalSettings()
        {
            // The device is read only when nothing is cached. A second null check catches a failed
            // or unparsed read.
            if (_memPeek.GlobalSettings == null)
                ReadGlobalSettings();
            if (_memPeek.GlobalSettings == null)
                return ErrorCode.ProcessError;

            if (_nextQueue == null)
                _nextQueue = _memPeek.GlobalSettings.Settings.Duplicate();
            return ErrorCode.None;
        }

        private ErrorCode CheckOutputSettings()
        {
            // If any slot is empty, all outputs are reread and every slot is replaced with a
            // duplicate of the device value. The first queued output therefore fills both slots
            // from the device and then overwrites its own. Later calls find every slot set and
            // skip the read. Under Pawo, the read's Ignore code is passed back.
            bool allQueued = true;
            for (int i = 0; i < _nextOutputs.Length; i++)
                allQueued &= _nextOutputs[i] != null; 

            ErrorCode ec = ErrorCode.None;
            if (!allQueued)
            {
                ec = ReadOutputs();
                if (ec == ErrorCode.None)
                {
                    for (int i = 0; i < _memPeek.Outputs.Length; i++)
                        _nextOutputs[i] = _memPeek.Outputs[i].Settings.Duplicate();

                    return ErrorCode.None;
                }
            }
            return ec;
        }

        private ErrorCode CheckInputSettings()
        {
            // Same approach as outputs: one empty slot triggers a full reread that refills all
            // four input slots from the device.
            bool allQueued = true;
            for (int i = 0; i < _nextInputs.Length; i++)
                allQueued &= _nextInputs[i] != null; 
            
            ErrorCode ec = ErrorCode.None;
            if (!allQueued)
            {
                ec = ReadInputs();
                if (ec == ErrorCode.None)
                {
                    for (int i = 0; i < _memPeek.Inputs.Length; i++)
                        _nextInputs[i] = _memPeek.Inputs[i].Settings.Duplicate();

                    return ErrorCode.None;
                }
            }
            return ec;
        }

        private ErrorCode CheckState(bool authorized)
        {
            // Order of tests: the LoadProfile override first, then authorization, then connection.
            // An unauthorized offline user therefore gets Unauthorized.
            if (_ignoreCheckState)
                return ErrorCode.None;
            if (!authorized)
                return ErrorCode.Unauthorized;
            if (!Connected)
                return ErrorCode.NoConnection;
            return ErrorCode.None;
        }

        public ErrorCode ResetDefaults()
        {
            if (!Connected)
                return ErrorCode.NoConnection;

            LpaUser u = _state.CurrentUser;
            // Reset requires all five permissions of the current user.
            if (!u.CcdSettings || !u.InterfaceSettings || !u.LearnSettings || !u.MachineCapacity || !u.Tolerances)
                return ErrorCode.Unauthorized;

            if (Connected)
            {
                // Defaults come from a freshly reset settings object, not from the device's
                // settings. Every write here is inline and stops at the first failure with
                // ProcessError.
                GlobalSettings gs = new GlobalSettings(new StringBuilder());
                gs.ResetDefaults();
                if (OverrideWriteGlobalSettings(gs, false) != ErrorCode.None)
                    return ErrorCode.ProcessError;
                
                if (!LpaOptions.Pawo)
                {
                    OutputSettings[] os = new OutputSettings[OutputCount];
                    for (int i = 0; i < os.Length; i++)
                    {
                        os[i] = new OutputSettings(new StringBuilder());
                        os[i].ResetDefaults(i + 1);
                    }
                    if (OverrideWriteOutputs(os, false) != ErrorCode.None)
                        return ErrorCode.ProcessError;

                    InputSettings[] inps = new InputSettings[InputCount];
                    for (int i = 0; i < inps.Length; i++)
                    {
                        inps[i] = new InputSettings(new StringBuilder());
                        // Each input gets its default from the first IOTable entry.
                        LpaDefaults.LoadDefault((InputNumber)i, LpaDefaults.IOTable[0], inps[i]);
                    }
                    if (OverrideWriteInputs(inps, false) != ErrorCode.None)
                        return ErrorCode.ProcessError;
                }

                MeasurementsSettings m = new MeasurementsSettings(new StringBuilder());
                m.ResetDefaults();
                // The same measurement object is written for wire 1 and then wire 2, changing only
                // WireNumber, so both wires receive the same defaults.
                m.WireNumber = 1;
                Instruction i2 = InstructionGenerator.CreateWriteMeasurements(m);
                if (Connection.Process(i2) != ProcessError.None)
                    return ErrorCode.ProcessError;
                MeasurementsResponse mr = i2.Tag as MeasurementsResponse;

                // Set 0 stores the echoed wire-1 measurements as both its memory and its pending
                // queue, so later set edits start from the defaults.
                _sets[0].MemoryPeek.Measurements = mr;
                _sets[0]._nextQueue = mr.Settings;
                _sets[0].AnalysisMode = mr.Settings.AnalysisMode;
                m.WireNumber = 2;

                i2 = InstructionGenerator.CreateWriteMeasurements(m);
                if (Connection.Process(i2) != ProcessError.None)
                    return ErrorCode.ProcessError;

                // The wire-2 reply is stored only when a second set exists. The device is written
                // either way.
                if (_sets.Count > 1)
                {
                    mr = i2.Tag as MeasurementsResponse;

                    _sets[1].MemoryPeek.Measurements = mr;
                    _sets[1]._nextQueue = mr.Settings;
                    _sets[1].AnalysisMode = mr.Settings.AnalysisMode;
                }
                // The global write above already refreshed the cache through its callback, so this
                // setter call also brings the set count in line with it.
                DoubleInspection = false;
            }

            return ErrorCode.None;
        }
        #endregion
        #endregion

        #region Events
        #region Subcribe/Unsubscribe


        public event EventHandler<ResponseParsedEventArgs> SystemMessageReceived;
        public event EventHandler GlobalSettingsWritten;
        public event EventHandler DoubleInspectionChanged;
        public event EventHandler OutputSettingsWritten;
        public event EventHandler InputSettingsWritten;
        /// <summary>
        /// Raised from Callback when the connection is gone and on inline write failures, always
        /// with null event args.
        /// </summary>
        public event EventHandler ProcessErrorOccurred;

        internal void TriggerConnectionErrorOccured()
        {
            if (ProcessErrorOccurred != null)
                ProcessErrorOccurred(this, null);
        }
        #endregion
        #endregion

        #region Properties

        public override XmlSettings Settings
        {
            get { return _registry; }
        }

        public override object this[int index]
        {
            get { return _sets[index]; }
        }

        public override string FirmwareVersion
        {
            // Null until an ID has been read.
            get { return _memPeek.IdRequest == null ? null : _memPeek.IdRequest.ProgramId; }
        }

        public override int ChannelCount
        {
            get { return _sets.Count; }
        }

        public LpaSettings Registry
        {
            get { return _registry; }
        }

        public LpaModelState State
        {
            get { return _state; }
        }

        public LpaMemory MemoryPeek
        {
            get { return _memPeek; }
        }

        public ReadOnlyCollection<LpaSet> Sets
        {
            get { return _setsReadonly; }
        }

        /// <summary>
        /// The setter first matches the set count to the cached global settings: two sets when they
        /// report double inspection, otherwise one. It removes from the end or adds with the next
        /// wire number. The cached flag, not the assigned value, decides the count. The event fires
        /// if sets changed or the value changed.
        /// </summary>
        public bool DoubleInspection
        {
            get { return _doubleinspection; }
            private set
            {
                bool addrmv = false;
                if (_memPeek.GlobalSettings != null)
                {

                    int setcount = _memPeek.GlobalSettings.Settings.DoubleInspection ? 2 : 1;
                    while (_sets.Count > setcount)
                    {
                        RemoveSet(_sets[_sets.Count - 1]);
                        addrmv = true;
                    }
                    while (_sets.Count < setcount)
                    {
                        AddSet(_sets.Count + 1);
                        addrmv = true;
                    }
                }

                if (addrmv || _doubleinspection != value)
                {
                    _doubleinspection = value;
                    if (DoubleInspectionChanged != null)
                        DoubleInspectionChanged(this, null);

                }
            }
        }

        /// <summary>
        /// When true, AddSet leaves the registry's set list alone, Dispose skips saving, and
        /// OnObjectParsed ignores every parsed object.
        /// </summary>
        public bool ReadOnly
        {
            get { return _ro; }
            set { _ro = value; }
        }
        #endregion

        #region fields

        #region Sets
        /// <summary>
        /// Wire channels in wire order: index 0 is wire 1 and index 1 is wire 2.
        /// </summary>
        private List<LpaSet> _sets = new List<LpaSet>(2);

        /// <summary>
        /// Last settings queued for each input that were not InputMode.Disabled, indexed by
        /// InputNumber.
        /// </summary>
        public readonly InputSettings[] InputSettingsMemory = new InputSettings[InputCount];

        // Wires
        private ReadOnlyCollection<LpaSet> _setsReadonly;

        #endregion
        #region Members
        // Model
        private LpaSettings _registry;
        private bool _doubleinspection;
        private bool _ro;
        #endregion

        // State
        private LpaModelState _state = new LpaModelState();

        // Memory
        private LpaMemory _memPeek = new LpaMemory();

        // Serial port
        internal const int SerialPortThresholdDefault = 1;
        /// <summary>
        /// Values for SerialPort.ReceivedBytesThreshold. GetConnection applies the default one.
        /// </summary>
        internal const int SerialPortThresholdRealtime = 2;
        #endregion

        #region Utility

        #region Counts
        public const int MemoryCount = 20;
        /// <summary>
        /// These sizes fix the pending arrays and the default arrays written by ResetDefaults.
        /// </summary>
        public const int OutputCount = 2;
        public const int InputCount = 4;
        #endregion

        #endregion
        #region Wire Management

        #region Add/Remove

        /// <summary>
        /// Adds a set and then attaches its scan image and trend graphs.
        /// </summary>
        public LpaSet AddSet(int wireNumber, ScanImage si, IList<TrendGraph> trends)
        {
            LpaSet set = AddSet(wireNumber);
            set.InitializeImageAndTrends(si, trends);
            return set;
        }

        private LpaSet AddSet(int wireNumber)
        {
            // Links the set to this model and the current user, subscribes it to StatusPoll, and
            // appends it. For a writable model, the registry is then padded with blank set
            // settings until it has one entry per set.
            LpaSet set = new LpaSet(wireNumber);
            set._model = this;
            set.State.CurrentUser = _state.CurrentUser;
            StatusPoll += set.OnStatusPollChanged;
            _sets.Add(set);
            if (!ReadOnly)
            {
                while (_registry.Sets.Count < _sets.Count)
                    _registry.Sets.Add(new LpaSettings.LpaSetSettings());
            }
            return set;
        }

        public void RemoveSet(LpaSet set)
        {
            // Unsubscribes and disposes the set. Its entry in the registry's set settings stays in
            // place.
            _sets.Remove(set);
            StatusPoll -= set.OnStatusPollChanged;
            set.Dispose();
        }
        #endregion
        #endregion

        #region String

        public override string ToString()
        {
            // The result is the registry name, or LPA if there is no registry, followed by the
            // connection text or the localized LPA_Offline string, then the Id in brackets.
            string name;
            if (_registry == null)
                name = "LPA";
            else
                name = _registry.Name;

            name += (Connected ? " - " + Connection.ToString() : " - " + LpaOps.RM.GetString("LPA_Offline")) + " [" + Id + "]";
            return name;
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Clears all event subscribers first, so no handler runs during teardown. The registry is
        /// saved only for a writable model with a COM port or IP address set. Each set is disposed,
        /// then the base class, then ImagingOps.Disposer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Events
            SystemMessageReceived = null;
            GlobalSettingsWritten = null;
            DoubleInspectionChanged = null;
            OutputSettingsWritten = null;
            InputSettingsWritten = null;
            ProcessErrorOccurred = null;

            // Model
            if (!ReadOnly)
                if (_registry.AC.ComPort != null || _registry.AC.IPAddress != null)
                    _registry.Save();

            // Image
            foreach (LpaSet set in _sets)
                set.Dispose();

            // Connection, poll thread and the Disposed event
            base.Dispose(disposing);

            // Resource
            ImagingOps.Disposer(this);
        }

        #endregion

        /// <summary>
        /// Dispatches parsed device objects. A read-only model ignores everything. System messages
        /// are forwarded before the auto-CCD flag is tested, so they still arrive while that dialog
        /// is on top. Exceptions from the set handlers are swallowed here.
        /// </summary>
        protected override void OnObjectParsed(object sender, object obj)
        {
            if (_ro)
                return;
            SystemMessageResponse s = obj as SystemMessageResponse;
            if (s != null && SystemMessageReceived != null)
                SystemMessageReceived(this, new ResponseParsedEventArgs(s));

            if (Flags.AutoCcdDialogOnTop)
                return;

            try
            {
                // The exact-type test excludes subclasses of Block.
                if (obj != null && obj.GetType() == typeof(Block)) // QC blocks are technically ising but useless for what we are doing here
                    ObjectParsedSetWorker(obj, obj as Block);
                else  // LEARN blocks are saved as measurements
                {
                    MeasurementsResponse learnMR = obj as MeasurementsResponse;
                    // Only measurements flagged as Learning are wrapped in a Block and routed like
                    // a scanned block.
                    if (learnMR != null && learnMR.Settings.ModeFlag == ModeFlags.Learning)
                        ObjectParsedSetWorker(obj, new Block(learnMR));
                    else
                    {
                        ValidationModeResponse vmr = obj as ValidationModeResponse;
                        // Validation-mode replies always go to set 0.
                        if (vmr != null)
                            _sets[0].TriggerObjectParsed(obj);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Wire 1 goes to set 0. Any other wire number goes to set 1 only when double inspection is
        /// on and that set exists; otherwise the block is dropped.
        /// </summary>
        private void ObjectParsedSetWorker(object obj, Block b)
        {
            if (b.Measurements.Settings.WireNumber == 1)
            {
                _sets[0].HandleNext(b);
                _sets[0].TriggerObjectParsed(obj);
            }
            else if (DoubleInspection && _sets.Count > 1)
            {
                _sets[1].HandleNext(b);
                _sets[1].TriggerObjectParsed(obj);
            }
        }

        #region Lpa Extentions

        /// <summary>
        /// Stores each color field of the trend and image color objects as an ARGB integer. Keys
        /// take the form TypeName.FieldName, with trend colors first, in parallel arrays. The color
        /// settings are then saved.
        /// </summary>
        public static void SaveColors(ScanImageColors imageColors, TrendGraphColors trendColors)
        {
            var trendFields = BaseColorChooser._trendFields;
            var imgFields = BaseColorChooser._imageFields;
            var trendType = BaseColorChooser._trendType;
            var imgType = BaseColorChooser._imageType;

            var keys = new string[trendFields.Length + imgFields.Length];
            var values = new int[keys.Length];
            int index = 0;
            for (int i = 0; i < trendFields.Length; index++, i++)
            {
                keys[index] = trendType.Name + "." + trendFields[i].Name;
                values[index] = ((Color)trendFields[i].GetValue(trendColors)).ToArgb();
            }
            for (int i = 0; i < imgFields.Length; index++, i++)
            {
                keys[index] = imgType.Name + "." + imgFields[i].Name;
                values[index] = ((Color)imgFields[i].GetValue(imageColors)).ToArgb();
            }
            LpaSettings.Colors.ColorNames = keys;
            LpaSettings.Colors.ColorValues = values;
            LpaSettings.Colors.Save();
        }
        #region LPA LOG
        // Logger
        internal LpaDbLogger _logger;

        /// <summary>
        /// Starts the logger, marks the state as logging, saves the log path into the registry and
        /// clears every set's memory. Always returns true; exceptions from the logger or the save
        /// propagate to the caller.
        /// </summary>
        public bool LogStart(LpaDbLogger logger)
        {
            var l = new LpaDbLogReader(logger.Path);
            _logger = logger;
            _logger.Start();
            _state.Logging = true;
            _registry.LogPath = logger.Path;
            _registry.Save();

            foreach (var set in _sets)
                set._memory.Clear();
            return true;
        }

        /// <summary>
        /// Stops the logger only if logging was on. The registry keeps the path unless clearpath is
        /// set. Each set allows tolerance dragging again only for a user with tolerance rights on a
        /// live connection.
        /// </summary>
        public void LogStop(bool clearpath)
        {
            if (_state.Logging)
                _logger.Stop();

            _state.Logging = false;
            if (clearpath)
            {
                _registry.LogPath = null;
                _registry.Save();
            }

            foreach (var set in _sets)
                set.SetTolerancesDraggable(_state.CurrentUser.Tolerances && Connected);
        }

        /// <summary>
        /// An empty reader changes nothing. Up to two entries load into sets 0 and 1, so a second
        /// entry needs a second set. Each set's syncer is reset and tolerance dragging is turned
        /// off.
        /// </summary>
        public void LogLoad(ILpaLogReader reader)
        {
            if (reader.Entries.Count == 0)
                return;

            _sets[0].SetLog(reader.Entries[0]);
            if (reader.Entries.Count > 1)
                _sets[1].SetLog(reader.Entries[1]);

            foreach (var set in _sets)
            {
                if (set.Syncer != null)
                    set.Syncer.Reset();
                set.SetTolerancesDraggable(false);
            }
        }

        public void LogWriteComment(LpaDbRow row)
        {
            // Needs the _logger that LogStart assigned.
            _logger.QueueUpdateComment(row);
        }

        #endregion

        #region Load Profile

        /// <summary>
        /// Applies the parts of a profile selected in load, with every write inline. Any failed
        /// write makes the result ProcessError, but loading continues with the remaining parts.
        /// </summary>
        public ErrorCode LoadProfile(ILpaProfile p, ProfileLoad load)
        {
            ErrorCode ec = ErrorCode.None;
            // QueueWrite skips permission and connection checks for the length of the load. The
            // written-event subscribers of the model and of each set are detached, so individual
            // writes raise no notifications until they are restored at the end.
            _ignoreCheckState = true;
            var outinv = OutputSettingsWritten == null ? null : OutputSettingsWritten.GetInvocationList();
            var ininv = InputSettingsWritten == null ? null : InputSettingsWritten.GetInvocationList();
            var global = GlobalSettingsWritten == null ? null : GlobalSettingsWritten.GetInvocationList();
            // Room for two sets' handler lists, matching the most sets the DoubleInspection setter
            // creates.
            var mrw = new Delegate[2][];
            for (int i = 0; i < _sets.Count; i++)
            {
                mrw[i] = _sets[i].MeasurementsWrittenInvocationList;
                _sets[i].ClearMeasurementsWrittenEvents();
            }
            OutputSettingsWritten = null;
            InputSettingsWritten = null;
            GlobalSettingsWritten = null;

            // QueueWrite results are not checked here. A failure shows up only through the later
            // Write result.
            if (load.MachineApplication)
                QueueWrite(p.Global.DoubleInspection);

            if (load.Inputs)
            {
                for (int i = 0; i < p.Inputs.Length; i++)
                    QueueWrite(p.Inputs[i]);
                if (WriteInputs(false) != ErrorCode.None)
                    ec = ErrorCode.ProcessError;
            }
            if (load.Outputs)
            {
                // I/O options are staged on the pending global copy together with outputs. They go
                // out in the single global write further down.
                QueueWrite(p.Global.IOOptions.DontWaitOnOutput, p.Global.IOOptions.SaveChopDataOnPower, p.Global.IOOptions.SaveChopDataOnLearn,
                            p.Global.ChopperStation, p.Global.DoublesTimeout, p.Global.LearnTimeout);

                for (int i = 0; i < p.Outputs.Length; i++)
                    QueueWrite(p.Outputs[i]);
                QueueWrite(p.Global.FiringPulseTimeout, p.Global.SetupMinDuration);
                if (WriteOutputs(false) != ErrorCode.None)
                    ec = ErrorCode.ProcessError;
            }
            if (load.CcdThreshold)
                QueueWrite(p.Global.CcdThreshold);
            // Global settings are sent once, after every global edit from the selected parts has
            // been staged on the same pending copy.
            if (load.MachineApplication || load.CcdThreshold || load.Outputs)
                if (WriteGlobalSettings(false) != ErrorCode.None)
                    ec = ErrorCode.ProcessError;

            // Tolerance entries beyond the current set count are ignored. ExecuteQueue runs for
            // each covered set even when no per-set option was selected.
            for (int i = 0; i < p.Tolerances.Length; i++)
            {
                MeasurementsSettings m = p.Tolerances[i];
                if (i >= _sets.Count)
                    break;
                if (load.Tolerances)
                {
                    _sets[i].QueueWrite((ITolerances)m);
                    _sets[i].QueueWrite(m.AnalysisMode);
                }
                if (load.AdvancedWire)
                {
                    _sets[i].QueueWrite(m.OtherBits.SealStripVariation, m.SealVariationLimit, m.StripVariationLimit, m.VariationFilter);
                    _sets[i].QueueWrite(m.SealWidthThreshold);
                }
                if (load.Learn)
                    _sets[i].QueueWrite(m.MultiLearnCount, m.LearnCountBeforeFail);
                if (_sets[i].ExecuteQueue(false) != ErrorCode.None)
                    ec = ErrorCode.ProcessError;
            }

            // Saved handlers are added back in their original order. Any subscriptions made during
            // the load stay alongside them.
            if (outinv != null)
                foreach (Delegate d in outinv)
                {
                    OutputSettingsWritten += (EventHandler)d;
                }
            if (ininv != null)
                foreach (Delegate d in ininv)
                {
                    InputSettingsWritten += (EventHandler)d;
                }
            if (global != null)
                foreach (Delegate d in global)
                {
                    GlobalSettingsWritten += (EventHandler)d;
                }
            for (int i = 0; i < mrw.Length && i < _sets.Count; i++)
                if (mrw[i] != null)
                    _sets[i].MeasurementsWrittenInvocationList = mrw[i];

            // From here on, QueueWrite checks permission and connection again.
            _ignoreCheckState = false;

            return ec;
        }

        #endregion

        #region Language

        /// <summary>
        /// Only the sets are translated.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            foreach (LpaSet set in _sets)
                set.Translate(resources, culture);
        }

        #endregion

        #region Controls

        public Control[] GetAllControls()
        {
            // Sized for six controls per set: one scan image plus its trends. Slots stay null when
            // a set has fewer than five trends.
            Control[] controls = new Control[_sets.Count * 6];
            int index = 0;
            for (int i = 0; i < _sets.Count; i++)
            {
                controls[index++] = _sets[i].ScanImage;
                for (int o = 0; o < _sets[i].Trends.Count; o++)
                    controls[index++] = _sets[i].Trends[o];
            }
            return controls;
        }

        #endregion

        #endregion

    }
}
