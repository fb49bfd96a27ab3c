// A stand-in for the runtime of a Crestron control processor (Crestron.SimplSharp and the SIMPL+ libraries),
// which no registry serves. It holds only what the BG_8K_88MA module calls, and for the host's side
// DigitalInput.Push, AnalogInput.Set and StringOutput.Sent. Handlers run at once, on the caller's thread.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Crestron.SimplSharpPro { }
namespace Crestron.SimplSharp.CrestronIO { }

namespace Crestron.SimplSharp
{
    public enum CrestronStringEncoding { eEncodingUTF8 }

    /// <summary>
    /// This stub is empty, unlike the library's CCriticalSection, which offers Enter, Leave and
    /// TryEnter to guard a section of code.
    /// </summary>
    public class CCriticalSection { }

    public class CEvent
    {
        readonly ManualResetEvent handle = new ManualResetEvent(false);
        public void Close() { handle.Close(); }
        public bool Reset() { return handle.Reset(); }
        public bool Set() { return handle.Set(); }
        public bool Wait(int timeOutInMs) { return handle.WaitOne(timeOutInMs); }
    }

    public class CMutex
    {
        readonly Mutex mutex = new Mutex();
        public void Close() { mutex.Close(); }
        public void ReleaseMutex() { mutex.ReleaseMutex(); }
        public bool WaitForMutex() { return mutex.WaitOne(); }
    }
}

namespace Crestron.Logos.SplusLibrary
{
    using Crestron.Logos.SplusObjects;

    public static class Functions
    {
        public static bool TestForTrue(int value) { return value != 0; }
        public static int BoolToInt(bool value) { return value ? 1 : 0; }
        public static string ItoA(int value) { return value.ToString(); }
        public static uint GetLastModifiedArrayIndex(SignalEventArgs e) { return e.ArrayIndex; }
    }
}

namespace Crestron.Logos.SplusObjects
{
    using Crestron.SimplSharp;

    public abstract class SplusObject
    {
        public readonly Dictionary<uint, DigitalInput> m_DigitalInputList = new Dictionary<uint, DigitalInput>();
        public readonly Dictionary<uint, AnalogInput> m_AnalogInputList = new Dictionary<uint, AnalogInput>();
        public readonly Dictionary<uint, StringInput> m_StringInputList = new Dictionary<uint, StringInput>();
        public readonly Dictionary<uint, StringOutput> m_StringOutputList = new Dictionary<uint, StringOutput>();
        protected SplusStructureBase NVRAM;

        protected SplusObject(string instanceName, string referenceId, CrestronStringEncoding encoding) { }
        public abstract void LogosSplusInitialize();
        public abstract void LogosSimplSharpInitialize();

        protected SplusExecutionContext SplusThreadStartCode(SignalEventArgs e) { return new SplusExecutionContext(); }
        protected void ObjectCatchHandler(Exception e) { Console.Error.WriteLine(e); }
        protected void ObjectFinallyHandler(SignalEventArgs e) { }
        protected void MakeString(CrestronString target, string format, params object[] args) { target.UpdateValue(string.Format(format, args)); }
        protected void MakeString(StringOutput target, string format, params object[] args) { target.UpdateValue(string.Format(format, args)); }
    }

    public class SplusExecutionContext
    {
        public int SourceCodeLine;
    }

    public class SignalEventArgs : EventArgs
    {
        public readonly uint ArrayIndex; // 1-based place of the input in its InOutArray, 0 outside one
        public SignalEventArgs(uint arrayIndex) { ArrayIndex = arrayIndex; }
    }

    public class InputChangeHandlerWrapper
    {
        readonly Func<object, object> handler;
        public InputChangeHandlerWrapper(Func<object, object> handler, bool unused) { this.handler = handler; }
        public void Invoke(SignalEventArgs e) { handler(e); }
    }

    public class DigitalInput
    {
        public readonly List<InputChangeHandlerWrapper> OnDigitalPush = new List<InputChangeHandlerWrapper>();
        public DigitalInput(uint number, SplusObject owner) { }
        public void Push() { foreach (var h in OnDigitalPush) h.Invoke(new SignalEventArgs(0)); }
    }

    public class AnalogInput
    {
        readonly uint arrayIndex;
        public readonly List<InputChangeHandlerWrapper> OnAnalogChange = new List<InputChangeHandlerWrapper>();
        public ushort UshortValue { get; private set; }
        public AnalogInput(uint number, SplusObject owner) { }
        public AnalogInput(uint number, uint firstNumber, SplusObject owner) { arrayIndex = number - firstNumber + 1; }

        public void Set(ushort value)
        {
            UshortValue = value;
            foreach (var h in OnAnalogChange) h.Invoke(new SignalEventArgs(arrayIndex));
        }
    }

    public class StringInput
    {
        public StringInput(uint number, int maxLength, SplusObject owner) { }
    }

    public class StringOutput
    {
        public event Action<string> Sent;
        public StringOutput(uint number, SplusObject owner) { }
        public void UpdateValue(string value) { Sent?.Invoke(value); }
    }

    public class CrestronString
    {
        string value = "";
        /// <summary>
        /// This stub ignores maxLength and keeps any string whole, while a SIMPL+ string holds at
        /// most its declared length.
        /// </summary>
        public CrestronString(CrestronStringEncoding encoding, int maxLength, SplusObject owner) { }
        public void UpdateValue(string newValue) { value = newValue; }
        public override string ToString() { return value; }
    }

    public class InOutArray<T>
    {
        readonly T[] items;
        public InOutArray(int size, SplusObject owner) { items = new T[size]; }
        public T this[uint index] { get { return items[index - 1]; } set { items[index - 1] = value; } }
    }

    public class SplusStructureBase
    {
        public SplusStructureBase(SplusObject caller) { }
        public void PopulateCustomAttributeList(bool value) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SplusStructAttribute : Attribute
    {
        public SplusStructAttribute(int id, bool first, bool second) { }
    }

    public class SocketInfo
    {
        public readonly bool ResolveHostName;
        public SocketInfo(int count, SplusObject owner) { }
    }

    public static class InitialParametersClass
    {
        public static bool ResolveHostName;
    }
}
