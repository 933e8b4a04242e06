/*
 * Turns typed device settings and request parameters into framed Instruction objects. Each public
 * factory encodes its arguments as fixed-width text, mostly zero-padded hex or decimal fields, and
 * pairs it with a two-letter command code and a response handler. It passes both to
 * GenerateInstruction, which frames the message through CommandStructure and wraps it in an
 * LpaInstruction carrying the bytes to send. The array overloads call the single-item factories in
 * order, giving one request per output, input or settings object.
 */
using System;
using System.Text;

using Talrenix.Communications;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Protocol
{
    public static class InstructionGenerator
    {
        private static Instruction GenerateInstruction(PredicateEventHandler<ResponseEventArgs> handler,
                                                        string command, string data)
        {
            CommandStructure cs = CommandStructure.Generate(command, data);

            // The LpaInstruction keeps the command structure for later inspection, while Command
            // holds the byte form of the framed message produced by CommOps.GetBytes.
            Instruction instr = new LpaInstruction(cs, handler)
            {
                Command = CommOps.GetBytes(cs.Message)
            };

            return instr;
        }

        public static Instruction CreateReadImage(WireNumber wire)
        {
            // Encodes the wire number as at least two uppercase hex digits: wire 10 gives data
            // "0A".
            Instruction i = GenerateInstruction(CommHandlers.BlockExpected,
                                            "CV", ((int)wire).ToString("X").PadLeft(2, '0'));
            
            //Initialize the response tag to hold a Rdrn and Sdrn response for this instruction
            i.Tag = new Response[2];
            
            return i;
        }

        public static Instruction CreateWriteGlobalSettings(GlobalSettings s)
        {
            StringBuilder sb = new StringBuilder(s.ToString());
            // The settings text must be non-empty; its first character is replaced with 'W' to
            // mark a write, while the read form below starts with 'R'.
            sb[0] = 'W';

            return GenerateInstruction(CommHandlers.GlobalSettingsExpected,
                                        "GN", sb.ToString());
        }

        public static Instruction CreateReadGlobalSettings()
        {
            // The data is 'R' followed by fourteen '0's, fifteen characters in total.
            return GenerateInstruction(CommHandlers.GlobalSettingsExpected,
                                        "GN", "R".PadRight(15, '0'));
        }

        public static Instruction CreateReadId()
        {
            return GenerateInstruction(CommHandlers.IdExpected,
                                        "ID", "");
        }

        public static Instruction CreateReadMeasurements(WireNumber wire)
        {           
            // Here the wire number is folded into the command itself and data is empty: wire 3
            // gives command "RD03".
            return GenerateInstruction(CommHandlers.MeasurementsExpected,
                                        "RD"+((int)wire).ToString("X").PadLeft(2, '0'), "");
        }

        public static Instruction CreateWriteMeasurements(MeasurementsSettings s)
        {
            return GenerateInstruction(CommHandlers.MeasurementsExpected,
                                        "WR", s.ToString());
        }

        public static Instruction CreateReadOutputs(int number)
        {           
            // Unlike the wire fields, this number is decimal: output 1 gives "R01"; PadLeft never
            // truncates, so 100 or more yields three digits.
            return GenerateInstruction(CommHandlers.OutputsExpected,
                                        "CO", "R"+number.ToString().PadLeft(2,'0')); 
        }

        public static Instruction CreateReadInputs(InputNumber inputNumber)
        {
            return GenerateInstruction(CommHandlers.InputsExpected,
                                        "CI", "R"+((int)inputNumber).ToString().PadLeft(2, '0'));
        }

        public static Instruction CreateWriteOutputs(OutputSettings settings)
        {
            StringBuilder sb = new StringBuilder(settings.ToString());
            sb[0] = 'W';
            return GenerateInstruction(CommHandlers.OutputsExpected,
                                        "CO", sb.ToString()); 
        }

        public static Instruction CreateWriteInputs(InputSettings settings)
        {
            StringBuilder sb = new StringBuilder(settings.ToString());
            sb[0] = 'W';
            return GenerateInstruction(CommHandlers.InputsExpected,
                                        "CI", sb.ToString());
        }

        public static Instruction CreateWriteAutoConfig(AutoConfigType type,WireNumber wire,
                                                        int seallocation, int striplocation)
        {
            StringBuilder sb = new StringBuilder();
            // Builds four two-digit hex fields, eight characters in all: type 1, wire 2, seal 16,
            // strip 255 give "010210FF"; a value over 255 widens its field and shifts the rest.
            sb.Append(( (int)type).ToString("X").PadLeft(2,'0'));
            sb.Append(((int)wire).ToString("X").PadLeft(2, '0'));
            sb.Append(seallocation.ToString("X").PadLeft(2, '0'));
            sb.Append(striplocation.ToString("X").PadLeft(2, '0'));

            return GenerateInstruction(CommHandlers.AnyResponseExpected,
                                       "AC", sb.ToString());
        }

        public static Instruction CreateWriteRealtimeControl(RTControl control)
        {
            // The enum's numeric value is sent as a single character.
            return GenerateInstruction(CommHandlers.GenericResponseExpected,
                                       "RC", ((char)control).ToString());
        }

        public static Instruction CreateWriteRealtimeTrigger(RTType type, int maxDuration,
                                                        int ccdLowRange, int ccdHighRange)
        {
            StringBuilder sb = new StringBuilder();
            // Lays out the type character, a space, four hex digits of duration, then two hex
            // digits each for the CCD low and high bounds: duration 100, low 5, high 200 give
            // "0064", "05", "C8" after the space.
            sb.Append((char)type);
            sb.Append(" ");
            sb.Append(maxDuration.ToString("X").PadLeft(4, '0'));
            sb.Append(ccdLowRange.ToString("X").PadLeft(2, '0'));
            sb.Append(ccdHighRange.ToString("X").PadLeft(2, '0'));

            return GenerateInstruction(CommHandlers.AnyResponseExpected,
                                       "RT", sb.ToString());
        }

        public static Instruction CreateWriteRealtimeCcdRange(int ccdlow, int ccdhigh)
        {
            // Sends a trigger with Input1 and a duration of 1, so only the CCD range values vary.
            return CreateWriteRealtimeTrigger(RTType.Input1, 1, ccdlow, ccdhigh);
        }

        public static Instruction CreateWriteValidationMode(int channel, Talrenix.Utilities.ValidationMode mode)
        {
            // Encodes channel and mode as two decimal digits each: channel 3, mode 1 gives "0301".
            return GenerateInstruction(CommHandlers.ValidationModeExpected,
                                       "VM", channel.ToString().PadLeft(2,'0')+((int)mode).ToString().PadLeft(2,'0'));
        }

        public static Instruction CreateReadValidationMode(int channel)
        {
            return GenerateInstruction(CommHandlers.ValidationModeExpected,
                                       "VQ", channel.ToString().PadLeft(2,'0'));
        }

        public static Instruction CreateReadDeviceInfo()
        {
            return GenerateInstruction(CommHandlers.DeviceInfoExpected,
                                       "SN", "");
        }

        public static Instruction CreateWriteDeviceInfo(string serialnumber, string macaddress)
        {
            // Builds data of a fixed 26 characters: the serial number truncated or space-padded to
            // 14, then the MAC address to 12; serial "AB12" becomes "AB12" plus ten spaces. Null
            // strings throw.
            StringBuilder sb = new StringBuilder();
            //max serial number is 14 characters
            for(int i = 0; i < 14; i++)
            {
                if (i < serialnumber.Length)
                {
                    sb.Append(serialnumber[i]);
                }
                else
                {
                    sb.Append(' ');
                }
            }
            //mac addresses are 12 characters
            for (int i = 0; i < 12; i++)
            {
                if (i < macaddress.Length)
                {
                    sb.Append(macaddress[i]);
                }
                else
                {
                    sb.Append(' ');
                }
            }

            return GenerateInstruction(CommHandlers.DeviceInfoExpected, "WS", sb.ToString());
        }

        public static Instruction[] CreateReadOutputs()
        {
            // Outputs are numbered from 1, and the two requests are returned in that order.
            return new Instruction[]{
                CreateReadOutputs(1),
                CreateReadOutputs(2)
            };
        }

        public static Instruction[] CreateReadInputs()
        {
            // Requests edge and level for each input, input 1 before input 2.
            return new Instruction[]{
                CreateReadInputs(InputNumber.Input1Edge),
                CreateReadInputs(InputNumber.Input1Level),
                CreateReadInputs(InputNumber.Input2Edge),
                CreateReadInputs(InputNumber.Input2Level)
            };
        }

        public static Instruction[] CreateWriteOutputs(OutputSettings[] os)
        {
            // The result has one instruction per settings object at the same index; an empty array
            // gives an empty result.
            Instruction[] outputs = new Instruction[os.Length];
            for (int i = 0; i < outputs.Length; i++)
            {
                outputs[i] = CreateWriteOutputs(os[i]);
            }
            return outputs;
        }

        public static Instruction[] CreateWriteInputs(InputSettings[] isettings)
        {
            Instruction[] inputs = new Instruction[isettings.Length];
            for (int i = 0; i < inputs.Length; i++)
            {
                inputs[i] = CreateWriteInputs(isettings[i]);
            }
            return inputs;
        }
    }
}
