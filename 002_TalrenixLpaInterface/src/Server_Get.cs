/*
 * Handles each PC request type once ParseMessage has routed it. Each handler resolves the target
 * models or wire sets from the message and reads or writes their settings, then replies with an
 * Acknowledge. Set and model change handlers are detached before a write, so the write does not
 * also produce an unsolicited Write. ParseMessage reattaches the set handlers afterwards.
 * Connection state replies are built by the two SendLpaConnected overloads, and device create or
 * delete requests are passed to the CreateDevice and DeleteDevice event subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Talrenix.Communications;
using Talrenix.Utilities;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using System.IO.Ports;

namespace Talrenix.Lpa.Interface
{
    static partial class Server
    {
        #region Read/Write Methods

        /// <summary>
        /// Gets the LpaModel of the message device ID
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private static LpaModel[] GetModel(Message msg)
        {
            // Device id 0 returns every model, which is an empty array when none are registered.
            // It skips VerifyResponses, which runs only for a single matched model.
            if (msg.DeviceId == 0) return Models.ToArray();
            foreach (LpaModel m in Models)
                if (m.Id == msg.DeviceId)
                {
                    m.VerifyResponses();
                    return new LpaModel[] { m };
                }
            // An id matching no model throws InvalidDeviceId, which WriteDevice relies on to
            // detect unknown devices.
            throw new RequestException(msg, RequestError.InvalidDeviceId);
        }

        /// <summary>
        /// Gets the LpaSet of the message device ID and wire number
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private static LpaSet[] GetSet(Message msg)
        {
            List<LpaSet> l = new List<LpaSet>();
            foreach (LpaModel m in GetModel(msg))
            {
                // With device id 0, a single disconnected model fails the whole request.
                if (!m.Connected) throw new RequestException(msg, RequestError.InvalidDeviceId); // Disconnected
                // Wire 0 takes all sets, 1 the first, and 2 the second if it exists. For example,
                // two models with two sets each and wire 0 give four sets.
                switch ((msg as IWireNumber).WireNumber)
                {
                    case 0: // all wires
                        l.AddRange(m.Sets);
                        break;
                    case 1: // main wire
                        l.Add(m.Sets[0]);
                        break;
                    case 2:
                        if (m.Sets.Count < 2)
                            throw new RequestException(msg, RequestError.DataOutOfRange, "wire number");
                        else
                            l.Add(m.Sets[1]);
                        break;
                    default:
                        throw new RequestException(msg, RequestError.DataOutOfRange, "wire number");

                }
            }
            return l.ToArray();
        }

        /// <summary>
        /// Removes the LpaSet events associated with Message packets
        /// </summary>
        /// <param name="set"></param>
        private static void RemoveEvents(LpaSet set)
        {
            set.MeasurementsWritten -= _delLpaSetMeasurementsChanged;
            set.Learned -= _delLpaSetLearnChanged;
            set.Learning -= _delLpaSetLearnChanged;
        }

        private static void ReadProfile(Message msg)
        {
            LpaSet[] lpasets = GetSet(msg);

            foreach (LpaSet set in lpasets)
            {
                RemoveEvents(set);
                // The reply carries each set's current settings and profile name, one Acknowledge
                // per set.
                ProfileMessage pm = Convert.Profile(set.LpaModel.Id, set.MemoryPeek.Measurements.Settings, CommandType.Acknowledge, set.ProfileName);
                Send(pm);
            }
        }

        private static void WriteProfile(object o)
        {
            ProfileMessage msg = o as ProfileMessage;
            // Validation runs before any set is touched, so a bad profile changes nothing.
            ErrorCheck.Profile(msg);
            LpaSet[] lpasets = GetSet(msg);

            foreach (LpaSet set in lpasets)
            {
                // Conversion happens per set, so each set is given its own settings object.
                MeasurementsSettings mc = Convert.Profile(msg);

                RemoveEvents(set);
                // Only a successful write raises ProfileReceived and acknowledges. A failed write
                // sends no reply.
                if (set.OverrideWriteMeasurements(mc, false) == ErrorCode.None)
                {
                    RaiseProfileReceived(set, msg.ShortName);
                    ProfileMessage pm = Convert.Profile(set.LpaModel.Id, set.MemoryPeek.Measurements.Settings,
                        CommandType.Acknowledge, msg.ShortName);
                    Send(pm);
                }
            }
        }

        private static void ReadFirmware(object o)
        {
            IdMessage msg = o as IdMessage;
            IdMessage resr;
            foreach (LpaModel m in GetModel(msg))
            {
                // Any disconnected model stops the loop with InvalidDeviceId. Models already
                // answered keep their replies.
                if (!m.Connected) throw new RequestException(msg, RequestError.InvalidDeviceId); // Disconnected
                resr = Convert.Id(m.Id, m.MemoryPeek.IdRequest);
                Send(resr);
            }
        }

        private static void ReadDoubleMode(object o)
        {
            DoubleModeMessage msg = o as DoubleModeMessage;
            DoubleModeMessage resr;
            foreach (LpaModel m in GetModel(msg))
            {
                if (!m.Connected) throw new RequestException(msg, RequestError.InvalidDeviceId); // Disconnected
                resr = Convert.DoubleMode(m.Id, m.MemoryPeek.GlobalSettings, CommandType.Acknowledge);
                Send(resr);
            }

        }

        private static void WriteDoubleMode(object o)
        {
            DoubleModeMessage msg = o as DoubleModeMessage;
            GlobalSettings gs;
            DoubleModeMessage resm;
            foreach (LpaModel m in GetModel(msg))
            {
                if (!m.Connected) throw new RequestException(msg, RequestError.InvalidDeviceId); // Disconnected
                // Detached during the write so the change does not also go out as an unsolicited
                // double mode Write.
                m.DoubleInspectionChanged -= _delDoubleInspectionChanged;

                // The write works on the clone returned by Cloner.GetClone, with only
                // DoubleInspection changed.
                gs = Cloner.GetClone(m.MemoryPeek.GlobalSettings);
                gs.DoubleInspection = msg.Enabled;
                if (m.OverrideWriteGlobalSettings(gs, false) == ErrorCode.None)
                {
                    resm = Convert.DoubleMode(m.Id, m.MemoryPeek.GlobalSettings, CommandType.Acknowledge);
                    Send(resm);
                }
                m.DoubleInspectionChanged += _delDoubleInspectionChanged;
            }
        }

        private static void ReadLearn(object o)
        {
            LearnMessage msg = o as LearnMessage;
            LpaSet[] lpasets = GetSet(msg);
            LearnMessage resr;
            foreach (LpaSet set in lpasets)
            {
                RemoveEvents(set);
                resr = Convert.Learn(set.LpaModel.Id, set.MemoryPeek.Measurements.Settings, CommandType.Acknowledge);
                Send(resr);
            }
        }

        private static void WriteLearn(object o)
        {
            LearnMessage msg = o as LearnMessage;
            ErrorCheck.Learn(msg);
            LpaSet[] lpasets = GetSet(msg);
            MeasurementsSettings mc;
            LearnMessage resm;
            foreach (LpaSet set in lpasets)
            {
                RemoveEvents(set);
                // Only ModeFlag is changed on the clone of the current measurements before it is
                // written back.
                mc = Cloner.GetClone(set.MemoryPeek.Measurements);
                mc.ModeFlag = msg.LearnStatus;
                if (set.OverrideWriteMeasurements(mc, false) == ErrorCode.None)
                {
                    resm = Convert.Learn(set.LpaModel.Id, set.MemoryPeek.Measurements.Settings, CommandType.Acknowledge);
                    Send(resm);
                }
            }
        }

        private static void ReadList(object o)
        {
            ListMessage msg = o as ListMessage;
            // The list applies to the whole server, so it must target device 0.
            if (msg.DeviceId != 0) throw new RequestException(msg, RequestError.InvalidDeviceId);

            List<int> ids = new List<int>();
            foreach (LpaModel m in Models)
                if (m.Connected) ids.Add(m.Id);

            ListMessage resp = new ListMessage();
            resp.SetIds(ids.ToArray());
            resp.SetProperties("LS", CommandType.Acknowledge, msg.ProductId, msg.DeviceId);
            Send(resp);
        }

        private static void ReadFailed(object o)
        {
            FailResultMessage msg = o as FailResultMessage;
            LpaSet[] lpasets = GetSet(msg);
            FailResultMessage resf;
            foreach (LpaSet set in lpasets)
            {
                // Sends one fail result reply per resolved set.
                resf = Convert.Fails(set.LpaModel.Id, set.MemoryPeek.Measurements.Settings);
                Send(resf);
            }
        }

        private static void WriteConnected(object o)
        {
            ConnectionMessage msg = o as ConnectionMessage;
            // Connection changes need one specific device, so 0 is rejected before GetModel would
            // return every model.
            if (msg.DeviceId == 0) throw new RequestException(msg, RequestError.InvalidDeviceId);
            LpaModel[] l = GetModel(msg);
            if (l.Length != 1) throw new RequestException(msg, RequestError.InvalidDeviceId);
            switch (msg.ConnectionOption)
            {
                case ConnectionOption.Connect:
                    // Clears the current connection first, then sets new arguments. Connect sends
                    // no reply from here; connection replies come from SendLpaConnected through
                    // OnLpaModelConnectionStateChanged, as Acknowledge while FlagWriteConnect is
                    // set.
                    if (l[0].Connected) l[0].ConnectionArgs = null;        // disconnect the current port
                    
                    ConnectionInfo ci = new ConnectionInfo();
                    switch (msg.ConnectionType)
                    {
                        case Talrenix.Communications.ConnectionType.Serial:
                            // Only Serial fills in the port, and it always uses 115200 baud; other
                            // connection types are passed on with empty connection info.
                            ci.ComPort = ("COM" + msg.ComPort.ToString());
                            ci.BaudRate = SerialBaudRate.Baud115200;
                            break;
                    }

                    ConnectEventArgs ce = new ConnectEventArgs(msg.ConnectionType, ci, false);
                    l[0].ConnectionArgs = ce;

                    break;
                case ConnectionOption.Disconnect:
                    // After any existing connection is cleared, the model's state is acknowledged
                    // at once.
                    if (l[0].Connection != null) l[0].ConnectionArgs = null;        // disconnect the current port
                    SendLpaConnected(
                        l[0], 
                        CommandType.Acknowledge, 
                        l[0].Connection
                        );
                    break;
                default:
                    throw new RequestException(msg, RequestError.DataFormat);
            }
        }

        private static void ReadConnected(object o)
        {
            ConnectionMessage msg = o as ConnectionMessage;
            LpaModel[] l = GetModel(msg);

            foreach (LpaModel m in l)
            {
                SendLpaConnected(m, CommandType.Acknowledge, m.Connection);
            }
        }

        /// <summary>
        /// Fills out the status and model connection of each PC when they first connect up.
        /// </summary>
        /// <param name="m"></param>
        /// <param name="connecterror"></param>
        private static void SendLpaConnected(LpaModel m, ConnectError connecterror)
        {
            ConnectionMessage cm = new ConnectionMessage();
            
            // if this is change status
            CommandType t;
            // Acknowledge answers a CN write, while Write reports a change the PC did not ask for.
            if (FlagWriteConnect)
                t = CommandType.Acknowledge;
            else
                t = CommandType.Write;

            // Any other connect error leaves ConnectionError.None but still takes the error branch
            // below.
            ConnectionError e = ConnectionError.None;
            if (connecterror == ConnectError.PortInUse)
                e = ConnectionError.PortAlreadyInUse;
            if (connecterror == ConnectError.PortDoesNotExist)
                e = ConnectionError.PortDoesNotExist;
            
            // Get Port Number
            if (m.ConnectionArgs != null && m.ConnectionArgs.ConnectionInfo.ComPort != null)
                cm.ComPort = int.Parse(m.ConnectionArgs.ConnectionInfo.ComPort.Replace("COM", "").Replace("/dev/ttyS", ""));

            if (connecterror == ConnectError.None)
            {
                // Connection & Port
                cm.ConnectionOption = m.Connected ? ConnectionOption.Connect : ConnectionOption.Disconnect;
                cm.SetProperties("CN", t, ProductId.Lpa56b, m.Id);
                Send(cm);
            }
            else
            {
                // The error frame's optional field is type, port and error, two hex digits each,
                // and its text is the error's name.
                t = CommandType.Error;
                StringBuilder sb = new StringBuilder();
                // type
                sb.Append(((int)cm.ConnectionType).ToString("X").PadLeft(2, '0'));
                //port
                sb.Append(cm.ComPort.ToString("X").PadLeft(2, '0'));
                // error type
                sb.Append(((int)e).ToString("X").PadLeft(2, '0'));
                
                // optional is type (1byte), port (1byte), error type (1byte)
                SendError("CN", m.Id, RequestError.Other, sb.ToString(), e.ToString());
            }
        }
        
        private static void SendLpaConnected(LpaModel m, CommandType t, Connection c)
        {
            ConnectionMessage cm = new ConnectionMessage();
            cm.ConnectionOption = m.Connected ? ConnectionOption.Connect : ConnectionOption.Disconnect;
            if (c == null) { cm.ComPort = 0; }
            else
            {
                int i;
                // Only "COM" is stripped here, so a name such as "/dev/ttyS2" fails to parse and
                // is reported as port 0.
                if (int.TryParse(c.Name.Replace("COM", ""), out i))
                    cm.ComPort = i;
                else
                    cm.ComPort = 0;
            }
            cm.SetProperties("CN", t, ProductId.Lpa56b, m.Id);
            Send(cm);
        }

        private static void ReadSerialPorts(Message msg)
        {
            if (msg.DeviceId != 0) throw new RequestException(msg, RequestError.InvalidDeviceId); 
            // Only COMn (here /dev/ttySn) has a port number; Linux's ttyUSB and ttyACM ports have none.
            string[] ports = Array.FindAll(SerialPort.GetPortNames(), p => !p.StartsWith("/dev/") || p.StartsWith("/dev/ttyS"));
            int[] nums = new int[ports.Length];
            for (int i = 0; i < nums.Length; i++)
                nums[i] = int.Parse(ports[i].Replace("COM", "").Replace("/dev/ttyS", ""));

            SerialPortsMessage resp = new SerialPortsMessage();
            resp.SetPorts(nums);
            resp.SetProperties("SP", CommandType.Acknowledge, msg.ProductId, msg.DeviceId);
            Send(resp);
        }

        private static void WriteDevice(Message msg)
        {
            if (msg.DeviceId == 0) throw new RequestException(msg, RequestError.InvalidDeviceId); 
            DeviceMessage dm = msg as DeviceMessage;
            CustomMessage resp = new CustomMessage("DA", CommandType.Acknowledge, msg.DeviceId, "");

            // get the model otherwise throw DeviceId exception
            LpaModel[] model = null;
            // An unknown id is expected for Create. Delete of an unknown id becomes DataFormat.
            try { model = GetModel(msg); }
            catch (RequestException) 
            {
                if (dm.Option == DeviceOption.Create)
                {
                    // With no CreateDevice subscriber, model stays null and the Create check below
                    // throws InvalidDeviceId.
                    if (CreateDevice != null)
                    {
                        CreateDevice(null, new CreateOrDeleteDeviceEventArgs(msg.DeviceId));
                        Send(resp);
                        return;
                    }
                }
                else throw new RequestException(msg, RequestError.DataFormat);
            }

            // For a known model, Delete raises DeleteDevice and acknowledges. Create throws
            // InvalidDeviceId. Delete with no subscriber sends nothing.
            if (DeleteDevice != null && dm.Option == DeviceOption.Delete)
            {
                DeleteDevice(null, new CreateOrDeleteDeviceEventArgs(model[0].Id));
                Send(resp);
                return;
            }
            else if (dm.Option == DeviceOption.Create)
                throw new RequestException(msg, RequestError.InvalidDeviceId);
        }

        #endregion
    }
}
