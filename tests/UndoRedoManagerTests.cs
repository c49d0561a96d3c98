using RainbowData;
using System;
using Xunit;

namespace Tests
{
    public class UndoRedoManagerTests
    {
        [Fact]
        public void UndoAndRedoHandBackTheSavedEntriesInStackOrder()
        {
            var manager = new UndoRedoManager();
            object undone = null, redone = null;
            manager.HandleUndo += (s, e) => undone = e.Data;
            manager.HandleRedo += (s, e) => redone = e.Data;
            manager.Save(UndoRedoManager.Action.Add, "item", 3);
            manager.Save(UndoRedoManager.Action.Move, 1, 2);

            manager.Undo();
            Assert.Equal(Tuple.Create(UndoRedoManager.Action.Move, (object)1, (object)2), undone);
            manager.Redo();
            Assert.Same(undone, redone);
            manager.Undo();
            manager.Undo();
            Assert.Equal(Tuple.Create(UndoRedoManager.Action.Add, (object)"item", (object)3), undone);
            Assert.False(manager.CanUndo);

            // A new edit drops what could still be redone
            manager.Save(UndoRedoManager.Action.Remove, "other", 0);
            Assert.False(manager.CanRedo);
        }
    }
}
