// Stand-in for the control system's runtime, namespace Crestron.Logos.SplusObjects: the base of a
// SIMPL+ module and its signals, with the host's side (pushing or changing an input, setting a
// parameter, learning that an output changed) for the program that loads the module.
using System;
using System.Collections.Generic;
using System.Net;

namespace Crestron.Logos.SplusObjects
{
    public enum CrestronStringEncoding
    {
        eEncodingASCII
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine { get; set; }
    }

    /// <summary>
    /// Names the signal that changed.
    /// </summary>
    public class SignalEventArgs : EventArgs
    {
        public SplusInput Signal { get; private set; }

        public SignalEventArgs(SplusInput signal)
        {
            Signal = signal;
        }
    }

    public class InputChangeHandlerWrapper
    {
        private Func<object, object> myHandler;

        public InputChangeHandlerWrapper(Func<object, object> handler, bool runOnThread)
        {
            myHandler = handler;
        }

        public void Invoke(SignalEventArgs args)
        {
            myHandler(args);
        }
    }

    /// <summary>
    /// An input at a join, alone or as one element of an array that starts at arrayBaseJoin.
    /// </summary>
    public abstract class SplusInput
    {
        public uint Join { get; private set; }
        public uint ArrayBaseJoin { get; private set; }
        public bool IsInArray { get; private set; }

        protected SplusInput(uint join, uint arrayBaseJoin, bool isInArray)
        {
            Join = join;
            ArrayBaseJoin = arrayBaseJoin;
            IsInArray = isInArray;
        }

        protected void Run(List<InputChangeHandlerWrapper> handlers)
        {
            foreach (InputChangeHandlerWrapper handler in handlers)
                handler.Invoke(new SignalEventArgs(this));
        }
    }

    public class DigitalInput : SplusInput
    {
        public List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();

        public DigitalInput(uint join, SplusObject owner) : base(join, 0, false)
        {
        }

        public DigitalInput(uint join, uint arrayBaseJoin, SplusObject owner) : base(join, arrayBaseJoin, true)
        {
        }

        /// <summary>
        /// Host side: the input goes high, which runs the module's push handlers.
        /// </summary>
        public void Push()
        {
            Run(OnDigitalPush);
        }
    }

    public class AnalogInput : SplusInput
    {
        public List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();

        public ushort UshortValue { get; private set; }

        public AnalogInput(uint join, SplusObject owner) : base(join, 0, false)
        {
        }

        public AnalogInput(uint join, uint arrayBaseJoin, SplusObject owner) : base(join, arrayBaseJoin, true)
        {
        }

        /// <summary>
        /// Host side: the input takes the value, which runs the module's change handlers.
        /// </summary>
        public void SetValue(ushort value)
        {
            UshortValue = value;
            Run(OnAnalogChange);
        }
    }

    public class StringInput : SplusInput
    {
        public List<InputChangeHandlerWrapper> OnSerialChange = new List<InputChangeHandlerWrapper>();
        private string myValue = string.Empty;
        private int myMaxLength;

        public StringInput(uint join, int maxLength, SplusObject owner) : base(join, 0, false)
        {
            myMaxLength = maxLength;
        }

        /// <summary>
        /// Host side: the input takes the text, cut to its maximum length, which runs the module's
        /// change handlers.
        /// </summary>
        public void SetValue(string value)
        {
            myValue = (value.Length > myMaxLength) ? value.Substring(0, myMaxLength) : value;
            Run(OnSerialChange);
        }

        public override string ToString()
        {
            return myValue;
        }
    }

    /// <summary>
    /// An output keeps its value and tells its module's host when the value changes.
    /// </summary>
    public abstract class SplusUShortOutput
    {
        private SplusObject myOwner;
        private ushort myValue;

        protected SplusUShortOutput(SplusObject owner)
        {
            myOwner = owner;
        }

        public ushort Value
        {
            get { return myValue; }
            set
            {
                if (myValue != value)
                {
                    myValue = value;
                    myOwner.OnOutputChanged(this, value.ToString());
                }
            }
        }
    }

    public class DigitalOutput : SplusUShortOutput
    {
        public DigitalOutput(uint join, SplusObject owner) : base(owner)
        {
        }
    }

    public class AnalogOutput : SplusUShortOutput
    {
        public AnalogOutput(uint join, SplusObject owner) : base(owner)
        {
        }
    }

    public class StringOutput
    {
        private SplusObject myOwner;
        private string myValue = string.Empty;

        public StringOutput(uint join, SplusObject owner)
        {
            myOwner = owner;
        }

        public void UpdateValue(CrestronString value)
        {
            if (myValue != value.ToString())
            {
                myValue = value.ToString();
                myOwner.OnOutputChanged(this, myValue);
            }
        }
    }

    /// <summary>
    /// Parameters are set by the host after LogosSplusInitialize has made them.
    /// </summary>
    public class UShortParameter
    {
        public ushort Value { get; set; }

        public UShortParameter(uint join, SplusObject owner)
        {
        }
    }

    public class StringParameter
    {
        public string Value { get; set; }

        public StringParameter(uint join, SplusObject owner)
        {
            Value = string.Empty;
        }

        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// A signal array indexed 1 to size.
    /// </summary>
    public class InOutArray<T>
    {
        private T[] myItems;

        public InOutArray(int size, SplusObject owner)
        {
            myItems = new T[size];
        }

        public T this[uint index]
        {
            get { return myItems[index - 1]; }
            set { myItems[index - 1] = value; }
        }
    }

    /// <summary>
    /// A SIMPL+ string: it holds at most capacity characters and compares by its text.
    /// </summary>
    public class CrestronString
    {
        private string myText = string.Empty;
        private int myCapacity;

        public CrestronString(CrestronStringEncoding encoding, int capacity, SplusObject owner)
        {
            myCapacity = capacity;
        }

        public void UpdateValue(string text)
        {
            myText = (text.Length > myCapacity) ? text.Substring(0, myCapacity) : text;
        }

        public override string ToString()
        {
            return myText;
        }

        public static bool operator ==(CrestronString a, CrestronString b)
        {
            return string.Equals(a?.myText, b?.myText);
        }

        public static bool operator !=(CrestronString a, CrestronString b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return (obj is CrestronString) && (this == (CrestronString)obj);
        }

        public override int GetHashCode()
        {
            return myText.GetHashCode();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int size, bool isNVRAM, bool isGlobal)
        {
        }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject owner)
        {
        }

        public void PopulateCustomAttributeList(bool isNVRAM)
        {
        }
    }

    public class SocketInfo
    {
        public SocketInfo(int socketCount, SplusObject owner)
        {
        }

        public string ResolveHostName(string hostName)
        {
            return Dns.GetHostAddresses(hostName)[0].ToString();
        }
    }

    public static class InitialParametersClass
    {
        public static Func<string, string> ResolveHostName;
    }

    /// <summary>
    /// The base of a module: its signals by join number, its start-up steps, which the host runs
    /// in order (LogosSplusInitialize, LogosSimplSharpInitialize, FunctionMain), and its trace.
    /// </summary>
    public abstract class SplusObject
    {
        protected Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        protected Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        protected Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        protected Dictionary<uint, DigitalOutput> m_DigitalOutputList = new Dictionary<uint, DigitalOutput>();
        protected Dictionary<uint, AnalogOutput> m_AnalogOutputList = new Dictionary<uint, AnalogOutput>();
        protected Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected Dictionary<uint, object> m_ParameterList = new Dictionary<uint, object>();

        protected SplusStructureBase NVRAM { get; set; }

        /// <summary>
        /// Host side: an output of this module changed; the arguments are the output and its new
        /// value as text.
        /// </summary>
        public event Action<object, string> OutputChanged;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding)
        {
        }

        internal void OnOutputChanged(object output, string value)
        {
            Action<object, string> handler = OutputChanged;
            if (handler != null)
                handler(output, value);
        }

        public virtual void LogosSplusInitialize()
        {
        }

        public virtual void LogosSimplSharpInitialize()
        {
        }

        public virtual object FunctionMain(object obj)
        {
            return obj;
        }

        /// <summary>
        /// Writes one line; a carriage return or zero byte in it is shown as \r or \0.
        /// </summary>
        public void Trace(string format, params object[] args)
        {
            Console.WriteLine(string.Format(format, args).Replace("\r", "\\r").Replace("\0", "\\0"));
        }

        /// <summary>
        /// Every signal the module made is wired to the host's program.
        /// </summary>
        public int IsSignalDefined(object signal)
        {
            return (signal != null) ? 1 : 0;
        }

        /// <summary>
        /// The host runs FunctionMain only after the initialisation steps, so nothing is left to
        /// wait for.
        /// </summary>
        public void WaitForInitializationComplete()
        {
        }

        public SplusExecutionContext SplusThreadStartCode(SignalEventArgs args)
        {
            return new SplusExecutionContext();
        }

        public SplusExecutionContext SplusFunctionMainStartCode()
        {
            return new SplusExecutionContext();
        }

        public SplusExecutionContext SplusSimplSharpDelegateThreadStartCode()
        {
            return new SplusExecutionContext();
        }

        public void ObjectCatchHandler(Exception e)
        {
            Trace("{0}.Exception[{1}]", GetType().Name, e.Message);
        }

        public void ObjectFinallyHandler()
        {
        }

        public void ObjectFinallyHandler(SignalEventArgs args)
        {
        }
    }
}
