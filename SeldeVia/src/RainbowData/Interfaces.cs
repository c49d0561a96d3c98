using System;

namespace RainbowData
{
    /// <summary>
    /// A control or model that tracks unsaved changes and reports them.
    /// </summary>
    public interface IModifiable
    {
        bool Modified { get; set; }

        event EventHandler<ModifiedEventArgs> ControlModified;
    }

    /// <summary>
    /// A control or model whose edits can be undone and redone.
    /// </summary>
    public interface IUndoable
    {
        bool CanUndo { get; }

        bool CanRedo { get; }

        void Undo();

        void Redo();
    }
}
