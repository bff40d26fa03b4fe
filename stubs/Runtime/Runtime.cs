// Stand-in for the host CAD program's runtime API (Autodesk.AutoCAD.Runtime): only the members the parts call.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// The stub drops groupName, while AutoCAD's CommandMethodAttribute keeps it as its GroupName
    /// property.
    /// </summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [Flags]
    public enum CommandFlags
    {
        Modal = 0,
        Transparent = 1,
        Session = 0x200000,
    }

    /// <summary>Marks a method the host runs when its command name is typed.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed partial class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) : this(null, globalName, CommandFlags.Modal) { }
        public CommandMethodAttribute(string globalName, CommandFlags flags) : this(null, globalName, flags) { }
        public CommandMethodAttribute(string groupName, string globalName, CommandFlags flags)
        {
            GlobalName = globalName;
            Flags = flags;
        }
        public string GlobalName { get; }
        public CommandFlags Flags { get; }
    }

    /// <summary>Names the native class a managed type wraps; information only.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string wrappedClass) { }
    }

    public enum ErrorStatus
    {
        OK = 0,
        Ok = 0,
        InvalidName = 0x5a,
        InvalidInput = 5,
        KeyNotFound = 0x12b,
        DuplicateKey = 0x12c,
        WasErased = 0x142,
        FileNotFound = 0x3e8,
        NotApplicable = 0x8b,
        NullObjectId = 0x5d,
        NoDatabase = 0x1ac,
        UserBreak = 0x78f,
    }

    public partial class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : base(errorStatus.ToString()) { ErrorStatus = errorStatus; }
        public Exception(ErrorStatus errorStatus, string message) : base(message) { ErrorStatus = errorStatus; }
        public ErrorStatus ErrorStatus { get; }
    }
}
