using System;
using System.Collections.Generic;

namespace RainbowData
{
    /// <summary>
    /// Keeps the undo and redo stacks of (action, first, second) entries. The owner applies an
    /// entry in its HandleUndo and HandleRedo handlers.
    /// </summary>
    public class UndoRedoManager
    {
        public enum Action { Add, Modify, Remove, Move }

        private readonly Stack<Tuple<Action, object, object>> _undo = new Stack<Tuple<Action, object, object>>();
        private readonly Stack<Tuple<Action, object, object>> _redo = new Stack<Tuple<Action, object, object>>();

        public event EventHandler<DataEventArgs> HandleUndo;
        public event EventHandler<DataEventArgs> HandleRedo;

        public bool CanUndo { get { return _undo.Count > 0; } }

        public bool CanRedo { get { return _redo.Count > 0; } }

        /// <summary>
        /// Records a new edit; any redo entries are dropped.
        /// </summary>
        public void Save(Action action, object first, object second)
        {
            _undo.Push(Tuple.Create(action, first, second));
            _redo.Clear();
        }

        public void Undo()
        {
            if (!CanUndo)
                return;
            var entry = _undo.Pop();
            _redo.Push(entry);
            var ev = HandleUndo;
            if (ev != null)
                ev(this, new DataEventArgs(entry));
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            var entry = _redo.Pop();
            _undo.Push(entry);
            var ev = HandleRedo;
            if (ev != null)
                ev(this, new DataEventArgs(entry));
        }
    }
}
