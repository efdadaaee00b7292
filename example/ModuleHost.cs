// The control system's part, for the example and the tests: it creates the module, sets its
// parameters, runs its initialisation and FunctionMain, drives its inputs by the module's own
// signal names and reports each output change by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Crestron.Logos.SplusObjects;
using UserModule_ELTELOR_V2_0;

namespace Example
{
    public class ModuleHost
    {
        private UserModuleClass_ELTELOR_V2_0 myModule;
        private Dictionary<object, string> myOutputNames = new Dictionary<object, string>();

        /// <summary>
        /// An output changed: its name, such as PHANTOM_FB[2] or IP_ADDRESS$, and its new value.
        /// </summary>
        public event Action<string, string> OutputChanged;

        public ModuleHost(ushort deviceType, string remoteAddress, ushort remotePort, ushort adapterType)
        {
            myModule = new UserModuleClass_ELTELOR_V2_0("ELTELOR_V2_0", "1", CrestronStringEncoding.eEncodingASCII);
            myModule.LogosSplusInitialize();

            ((UShortParameter)GetSignal("DEVICE_TYPE")).Value = deviceType;
            ((StringParameter)GetSignal("IP_REMOTE_ADDRESS$")).Value = remoteAddress;
            ((UShortParameter)GetSignal("IP_REMOTE_PORT")).Value = remotePort;
            ((UShortParameter)GetSignal("IP_ETHERNET_ADAPTER_TYPE")).Value = adapterType;

            foreach (FieldInfo field in typeof(UserModuleClass_ELTELOR_V2_0).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                string name = field.Name.Replace("___DOLLAR__", "$");
                object signal = field.GetValue(myModule);
                if (signal is SplusUShortOutput || signal is StringOutput)
                    myOutputNames[signal] = name;
                for (uint i = 1; i <= 4 && (signal is InOutArray<DigitalOutput> || signal is InOutArray<AnalogOutput>); i++)
                    myOutputNames[(signal is InOutArray<DigitalOutput>) ? ((InOutArray<DigitalOutput>)signal)[i] : ((InOutArray<AnalogOutput>)signal)[i]] = string.Format("{0}[{1}]", name, i);
            }
            myModule.OutputChanged += (output, value) => OutputChanged?.Invoke(myOutputNames[output], value);

            myModule.LogosSimplSharpInitialize();
            myModule.FunctionMain(null);
        }

        private object GetSignal(string name)
        {
            FieldInfo field = typeof(UserModuleClass_ELTELOR_V2_0).GetField(name.Replace("$", "___DOLLAR__"), BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null)
                throw new ArgumentException(string.Format("No signal {0}", name));
            return field.GetValue(myModule);
        }

        /// <summary>
        /// One input, by its name: INITIALIZE pushes a digital input, PHANTOM_ON 2 element 2 of an
        /// array; TS_LED_R_ALL_BRIGHT_LEVEL 128 and TS_LED_R_BRIGHT_LEVEL 3 128 set analog inputs;
        /// TO_DEVICE$ GAS sets a serial input to the rest of the line.
        /// </summary>
        public void Input(string line)
        {
            string[] words = line.Split(' ', 2);
            object signal = GetSignal(words[0]);

            if (signal is StringInput)
            {
                ((StringInput)signal).SetValue((words.Length > 1) ? words[1] : string.Empty);
                return;
            }

            string[] numbers = (words.Length > 1) ? words[1].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
            ushort[] values = Array.ConvertAll(numbers, number => ushort.Parse(number, CultureInfo.InvariantCulture));

            if (signal is DigitalInput && values.Length == 0)
                ((DigitalInput)signal).Push();
            else if (signal is InOutArray<DigitalInput> && values.Length == 1)
                ((InOutArray<DigitalInput>)signal)[values[0]].Push();
            else if (signal is AnalogInput && values.Length == 1)
                ((AnalogInput)signal).SetValue(values[0]);
            else if (signal is InOutArray<AnalogInput> && values.Length == 2)
                ((InOutArray<AnalogInput>)signal)[values[0]].SetValue(values[1]);
            else
                throw new ArgumentException(string.Format("Not an input in this form: {0}", line));
        }
    }
}
