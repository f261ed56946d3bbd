using System.Collections.Generic;
using TalriTiaAppUtilities.UndoRedo;
using Xunit;

namespace GsgStudio.Tests.TalriTiaAppUtilities
{
    public class UndoRedoTests
    {
        private readonly List<int> items = new List<int>();

        private IRevertibleAction Add(int value)
        {
            return new SimpleAction(() => { items.Add(value); return true; }, () => Remove(value));
        }

        private IRevertibleAction Remove(int value)
        {
            return new SimpleAction(() => items.Remove(value), () => Add(value));
        }

        [Fact]
        public void ComplexActionIsUndoneAndRedoneAsOne()
        {
            var manager = new UndoRedoManager();
            var client = new UndoRedoClient { Server = manager };
            client.DoAction(Add(1), "Add one");
            client.BeginComplexAction("Add two");
            client.DoAction(Add(2), "a");
            client.DoAction(Add(3), "b");
            client.EndComplexAction();
            Assert.Equal("Add two", manager.UndoActionText);

            manager.Undo();
            Assert.Equal(new[] { 1 }, items);
            Assert.Equal("Add two", manager.RedoActionText);
            manager.Undo();
            Assert.Empty(items);
            Assert.False(manager.CanUndo);

            manager.Redo();
            manager.Redo();
            Assert.Equal(new[] { 1, 2, 3 }, items);
            Assert.False(manager.CanRedo);

            // A new action drops what could be redone.
            manager.Undo();
            client.DoAction(Add(4), "Add four");
            Assert.False(manager.CanRedo);
            Assert.Equal(new[] { 1, 4 }, items);
        }
    }
}
