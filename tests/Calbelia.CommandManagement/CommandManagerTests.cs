/*
 * Exercises the command manager with xunit facts in which small command and context subclasses
 * make its behaviour visible: commands count on a shared one-element array, so running, undoing,
 * redoing and failing show up as numbers, and contexts report what a drag or a refresh asked of
 * them. Each fact builds its own CommandManager, adds commands and their invocation contexts, then
 * raises control events or runs commands directly and checks the counter, the commands' Runnable
 * and the controls' Enabled, Visible and Text. NewManagerWithUndoRedo is the shared setup that
 * wires the predefined undo and redo commands to two menu items.
 */
using System;
using System.Windows.Forms;
using Calbelia.CommandManagement;
using Calbelia.CommandManagement.Events;
using Xunit;

namespace Calbelia.Tests
{
    public class CommandManagerTests
    {
        /// <summary>Adds one to a shared counter; undo takes it back.</summary>
        private class IncrementCommand : AbstractReversibleCommand
        {
            /// <summary>
            /// An array of one element rather than an int, so every command built with the same
            /// array, clones and macro parts included, moves one shared count.
            /// </summary>
            public readonly int[] Counter;

            public IncrementCommand(string name, int[] counter) : base(name)
            {
                Counter = counter;
            }

            public override void Execute(object sender, EventArgs e)
            {
                Counter[0]++;
            }

            public override void Undo()
            {
                Counter[0]--;
            }

            public override object Clone()
            {
                // The clone is given the same array, so running or undoing either the clone or
                // this instance moves the same count.
                IncrementCommand clone = new IncrementCommand(CommandName, Counter);
                CopyTo(clone);
                return clone;
            }

            public override string Description
            {
                get { return "Increment"; }
            }
        }

        /// <summary>A reversible command whose run fails.</summary>
        private class FailingCommand : IncrementCommand
        {
            /// <summary>
            /// Undo and Clone come from IncrementCommand; only Execute differs, and it throws
            /// before touching the counter, so an unchanged count shows the failed run had no
            /// effect.
            /// </summary>
            public FailingCommand(int[] counter) : base("Failing", counter)
            {
            }

            public override void Execute(object sender, EventArgs e)
            {
                throw new InvalidOperationException("the run fails");
            }
        }

        private class TwoIncrements : MacroCommand
        {
            /// <summary>
            /// Each part adds one, so one run of the macro adds two;
            /// MacroIsUndoneAsOneTransactionAndNewCommandDropsRedo expects a single undo to take
            /// both back.
            /// </summary>
            public TwoIncrements(int[] counter) : base("Two")
            {
                Add(new IncrementCommand("A", counter));
                Add(new IncrementCommand("B", counter));
            }
        }

        private class SwitchCommand : AbstractCommand
        {
            /// <summary>
            /// Public and writable so a test can flip Runnable between refreshes or from inside
            /// another command.
            /// </summary>
            public bool CanRun = true;

            public SwitchCommand() : base("Switch")
            {
            }

            public override bool Runnable
            {
                get { return CanRun; }
            }

            public override void Execute(object sender, EventArgs e)
            {
            }
        }

        private class HiddenContext : DefaultCommandInvocationContext
        {
            public HiddenContext(object control) : base(control, MenuItemEvents.Click)
            {
            }

            /// <summary>
            /// Asks to hide the control whatever the runnable state, so the shared menu item can
            /// only stay visible through the other command's context.
            /// </summary>
            public override bool Visible(bool commandRunnable)
            {
                return false;
            }
        }

        /// <summary>Lets the switch run and refreshes while it executes, as a command showing a dialog does.</summary>
        private class ShowDialogCommand : AbstractCommand
        {
            public SwitchCommand Inner;
            public MenuItem InnerItem;
            public bool InnerItemEnabledInside;

            public ShowDialogCommand() : base("ShowDialog")
            {
            }

            /// <summary>
            /// Runs while the manager is executing this command; the item's state is read here,
            /// before the run ends, to show that a refresh made mid-execution reaches the controls.
            /// </summary>
            public override void Execute(object sender, EventArgs e)
            {
                Inner.CanRun = true;
                Manager.RefreshUserInterface();
                InnerItemEnabledInside = InnerItem.Enabled;
            }
        }

        private class ClickableButton : Button
        {
            public void RaiseClick()
            {
                // OnClick is protected, so this subclass exposes it to raise Click without a form
                // or user input.
                OnClick(EventArgs.Empty);
            }
        }

        /// <summary>Accepts a drag with the effects it is given; its own instance is the drop's argument.</summary>
        private class DropContext : DefaultCommandInvocationContext
        {
            public DragDropEffects OnEnter;
            public DragDropEffects OnOver;
            public int Leaves;

            public DropContext(Control control, DragDropEffects onEnter, DragDropEffects onOver)
                : base(control, DragDropEvents.Drop)
            {
                OnEnter = onEnter;
                OnOver = onOver;
            }

            /// <summary>
            /// Returning None refuses the drag at this step; any other effect accepts it.
            /// </summary>
            public override DragDropEffects DragEnter(object sender, DragEventArgs e)
            {
                return OnEnter;
            }

            public override DragDropEffects DragOver(object sender, DragEventArgs e)
            {
                return OnOver;
            }

            public override void DragLeave(object sender, EventArgs e)
            {
                Leaves++;
            }

            /// <summary>
            /// Returns the context itself, so DropCommand.RunWith shows which context's arguments
            /// reached SetUp.
            /// </summary>
            public override object CommandArgs
            {
                get { return this; }
            }
        }

        private class DropCommand : AbstractCommand
        {
            public object RunWith;

            public DropCommand(string name) : base(name)
            {
            }

            public override void SetUp(object commandArgs)
            {
                // Stays null until a drop reaches this command, which lets a test tell which of
                // two commands got the drop.
                RunWith = commandArgs;
            }

            public override void Execute(object sender, EventArgs e)
            {
            }
        }

        private class DropTarget : Panel
        {
            public void Drag(bool drop)
            {
                // Data "x", no keys held, point (1, 1), Copy allowed and None as the starting
                // effect; enter, over, then drop or leave are raised in the order a real drag over
                // the panel gives.
                DragEventArgs e = new DragEventArgs(new DataObject("x"), 0, 1, 1, DragDropEffects.Copy, DragDropEffects.None);
                OnDragEnter(e);
                OnDragOver(e);
                if (drop)
                {
                    OnDragDrop(e);
                }
                else
                {
                    OnDragLeave(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Undo and redo each get a menu-item context of their own kind, tied to the manager, so
        /// the items' Enabled and Text follow the history.
        /// </summary>
        private static CommandManager NewManagerWithUndoRedo(MenuItem undoItem, MenuItem redoItem)
        {
            CommandManager manager = new CommandManager();
            manager.Commands.Add(new UndoCommand(PredefinedCommands.Undo));
            manager.Commands.Add(new RedoCommand(PredefinedCommands.Redo));
            manager.Commands[PredefinedCommands.Undo].InvocationContexts.Add(
                new DefaultUndoCommandInvocationContext(manager, undoItem, MenuItemEvents.Click));
            manager.Commands[PredefinedCommands.Redo].InvocationContexts.Add(
                new DefaultRedoCommandInvocationContext(manager, redoItem, MenuItemEvents.Click));
            return manager;
        }

        [Fact]
        public void ButtonClickRunsCommandAndUndoRedoMenuItemsFollowHistory()
        {
            int[] counter = new int[1];
            MenuItem undoItem = new MenuItem();
            MenuItem redoItem = new MenuItem();
            CommandManager manager = NewManagerWithUndoRedo(undoItem, redoItem);
            ClickableButton button = new ClickableButton();
            manager.Commands.Add(new IncrementCommand("Increment", counter));
            manager.Commands["Increment"].InvocationContexts.Add(button, ControlEvents.Click);
            AbstractCommand undo = manager.Commands[PredefinedCommands.Undo];
            AbstractCommand redo = manager.Commands[PredefinedCommands.Redo];
            // Nothing has run yet, so the history is empty and undo cannot run.
            Assert.False(undo.Runnable);

            // Trace: the click runs Increment (0 to 1), undo takes it back (1 to 0), redo runs it
            // again (0 to 1).
            button.RaiseClick();
            Assert.Equal(1, counter[0]);
            Assert.True(undo.Runnable);
            Assert.True(undoItem.Enabled);
            // The undo item's text is expected to carry the last command's Description after
            // "&Undo", and to fall back to "&Undo" once nothing is left to undo.
            Assert.Equal("&Undo Increment", undoItem.Text);
            Assert.False(redoItem.Enabled);

            undoItem.PerformClick();
            Assert.Equal(0, counter[0]);
            Assert.False(undo.Runnable);
            Assert.False(undoItem.Enabled);
            Assert.Equal("&Undo", undoItem.Text);
            Assert.True(redoItem.Enabled);

            redoItem.PerformClick();
            Assert.Equal(1, counter[0]);
            Assert.True(undo.Runnable);
            Assert.False(redo.Runnable);
        }

        [Fact]
        public void RefreshUserInterfaceDisablesMenuItemOfCommandThatCannotRun()
        {
            CommandManager manager = new CommandManager();
            SwitchCommand command = new SwitchCommand();
            MenuItem item = new MenuItem("Switch");
            manager.Commands.Add(command);
            command.InvocationContexts.Add(item, MenuItemEvents.Click);

            // The item's text is expected to stay unchanged when it is disabled; only Enabled
            // follows Runnable.
            command.CanRun = false;
            manager.RefreshUserInterface();
            Assert.False(item.Enabled);
            Assert.Equal("Switch", item.Text);

            command.CanRun = true;
            manager.RefreshUserInterface();
            Assert.True(item.Enabled);
        }

        [Fact]
        public void RefreshDuringACommandsExecutionUpdatesTheControls()
        {
            CommandManager manager = new CommandManager();
            SwitchCommand inner = new SwitchCommand();
            ShowDialogCommand show = new ShowDialogCommand();
            show.Inner = inner;
            show.InnerItem = new MenuItem("Switch");
            manager.Commands.Add(inner);
            manager.Commands.Add(show);
            inner.InvocationContexts.Add(show.InnerItem, MenuItemEvents.Click);
            // The item starts disabled here, so finding it enabled inside
            // ShowDialogCommand.Execute can only come from the refresh made during that run.
            inner.CanRun = false;
            manager.RefreshUserInterface();

            show.ExecuteCommand(null, EventArgs.Empty);
            Assert.True(show.InnerItemEnabledInside);
        }

        [Fact]
        public void ControlSharedByCommandsStaysShownAndEnabledWhileAnyOfThemAllowsIt()
        {
            CommandManager manager = new CommandManager();
            SwitchCommand blocked = new SwitchCommand();
            NopCommand hidden = new NopCommand(PredefinedCommands.Nop);
            MenuItem item = new MenuItem();
            manager.Commands.Add(blocked);
            manager.Commands.Add(hidden);
            blocked.InvocationContexts.Add(item, MenuItemEvents.Click);
            hidden.InvocationContexts.Add(new HiddenContext(item));

            // Blocked cannot run, yet the item is expected enabled, as the Nop command sharing it
            // allows it; HiddenContext hides it, yet it is expected visible, as blocked's default
            // context shows it.
            blocked.CanRun = false;
            manager.RefreshUserInterface();
            Assert.True(item.Visible);
            Assert.True(item.Enabled);
        }

        [Fact]
        public void DropAndLeaveGoToThePairThatAcceptedTheDrag()
        {
            CommandManager manager = new CommandManager();
            DropTarget target = new DropTarget();
            DropCommand pages = new DropCommand("Pages");
            DropCommand documents = new DropCommand("Documents");
            // Pages accepts on enter (Copy) and refuses on over; documents refuses both until the
            // second drag.
            DropContext pagesContext = new DropContext(target, DragDropEffects.Copy, DragDropEffects.None);
            DropContext documentsContext = new DropContext(target, DragDropEffects.None, DragDropEffects.None);
            manager.Commands.Add(pages);
            manager.Commands.Add(documents);
            pages.InvocationContexts.Add(pagesContext);
            documents.InvocationContexts.Add(documentsContext);

            // Accepted on enter only, then the pointer leaves.
            target.Drag(false);
            Assert.Equal(1, pagesContext.Leaves);

            // Accepted on enter by one pair, on over by the other: the drop is the latter's.
            documentsContext.OnOver = DragDropEffects.Copy;
            target.Drag(true);
            Assert.Same(documentsContext, documents.RunWith);
            Assert.Null(pages.RunWith);
        }

        [Fact]
        public void MacroIsUndoneAsOneTransactionAndNewCommandDropsRedo()
        {
            int[] counter = new int[1];
            CommandManager manager = NewManagerWithUndoRedo(new MenuItem(), new MenuItem());
            manager.Commands.Add(new IncrementCommand("Single", counter));
            manager.Commands.Add(new TwoIncrements(counter));

            // Trace: Single brings the count to 1, the macro to 3; one undo takes the whole macro
            // back to 1 and leaves it to redo.
            manager.Commands["Single"].ExecuteCommand(null, EventArgs.Empty);
            manager.Commands["Two"].ExecuteCommand(null, EventArgs.Empty);
            Assert.Equal(3, counter[0]);

            manager.Commands[PredefinedCommands.Undo].ExecuteCommand(null, EventArgs.Empty);
            Assert.Equal(1, counter[0]);
            Assert.True(manager.CanRedoLastCommand());

            // Running a new command after an undo is expected to drop redo; the count is 2, and
            // two undos bring it to 0 with nothing left to undo.
            manager.Commands["Single"].ExecuteCommand(null, EventArgs.Empty);
            Assert.False(manager.Commands[PredefinedCommands.Redo].Runnable);
            manager.UndoLastCommand();
            manager.UndoLastCommand();
            Assert.Equal(0, counter[0]);
            Assert.False(manager.CanUndoLastCommand());
        }

        [Fact]
        public void FailedCommandIsNotRecordedAndKeepsRedo()
        {
            int[] counter = new int[1];
            CommandManager manager = NewManagerWithUndoRedo(new MenuItem(), new MenuItem());
            manager.Commands.Add(new IncrementCommand("Single", counter));
            manager.Commands.Add(new FailingCommand(counter));

            // Trace: Single gives 1, undo gives 0 with Single to redo; Failing throws inside
            // ExecuteCommand, and as the test catches nothing the failure is expected not to
            // escape.
            manager.Commands["Single"].ExecuteCommand(null, EventArgs.Empty);
            manager.UndoLastCommand();
            manager.Commands["Failing"].ExecuteCommand(null, EventArgs.Empty);

            // The failed run is expected to leave no undo entry and to keep the redo of Single, so
            // redo brings the count back to 1.
            Assert.False(manager.CanUndoLastCommand());
            Assert.True(manager.CanRedoLastCommand());
            manager.RedoLastCommand();
            Assert.Equal(1, counter[0]);
        }
    }
}
