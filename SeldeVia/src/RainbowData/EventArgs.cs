using System;

namespace RainbowData
{
    /// <summary>
    /// Raised when a control becomes modified; a handler may set Modified to false to refuse it.
    /// </summary>
    public class ModifiedEventArgs : EventArgs
    {
        public bool Modified { get; set; }

        public ModifiedEventArgs(bool modified)
        {
            Modified = modified;
        }
    }

    public class ErrorMessageEventArgs : EventArgs
    {
        public readonly string Message;

        public ErrorMessageEventArgs(string message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// A numeric info code or state, with an optional text and value.
    /// </summary>
    public class InformationEventArgs : EventArgs
    {
        public readonly int Info;
        public readonly string Text;
        public readonly object Data;

        public InformationEventArgs(int info, string text = null, object data = null)
        {
            Info = info;
            Text = text;
            Data = data;
        }
    }

    /// <summary>
    /// Asks the handlers whether a value may change from OldValue to NewValue; a handler sets
    /// Result to false to refuse.
    /// </summary>
    public class ChangeValueEventArgs : EventArgs
    {
        public readonly string OldValue;
        public readonly string NewValue;
        public bool Result { get; set; }

        public ChangeValueEventArgs(string oldValue, string newValue, bool result)
        {
            OldValue = oldValue;
            NewValue = newValue;
            Result = result;
        }
    }

    public class DataEventArgs : EventArgs
    {
        public readonly object Data;

        public DataEventArgs(object data)
        {
            Data = data;
        }
    }
}
