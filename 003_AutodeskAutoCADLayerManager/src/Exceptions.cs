using System;

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>
    /// A record refused a value. The proposed value is kept so the caller can still apply it to the
    /// other selected rows; ReportOnUI says whether the message is shown.
    /// </summary>
    internal class InvalidPropertyValueException : System.Exception
    {
        private object proposedValue_;

        public InvalidPropertyValueException(string message, object proposedValue)
            : base(message)
        {
            proposedValue_ = proposedValue;
        }

        public object ProposedValue
        {
            get { return proposedValue_; }
        }

        public virtual bool ReportOnUI
        {
            get { return true; }
        }
    }

    /// <summary>
    /// The user chose not to turn off the current layer; the question was the message, so nothing
    /// more is shown.
    /// </summary>
    internal class CurrentLayerOffAbortedException : InvalidPropertyValueException
    {
        public CurrentLayerOffAbortedException(object proposedValue)
            : base(string.Empty, proposedValue)
        {
        }

        public override bool ReportOnUI
        {
            get { return false; }
        }
    }

    /// <summary>
    /// The current layer cannot be frozen.
    /// </summary>
    internal class CurrentLayerFreezeException : InvalidPropertyValueException
    {
        public CurrentLayerFreezeException(string message, object proposedValue)
            : base(message, proposedValue)
        {
        }
    }
}
