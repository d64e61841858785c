/*
 * Works through TasklistManager's add, update, reorder, copy and delete on tasks with fresh
 * folders, and checks what TaskStoreManager then loads from the storage file. Ids start at 1 after
 * the list is cleared, and an id of 0 or one already in use gets the next free id. Tasks that are
 * invalid or unfinished are kept disabled when added; an invalid one is refused when updated.
 */
using System.IO;
using System.Linq;
using ValdeZa.SpeechExec.Enterprise.Router.Storage;
using ValdeZa.SpeechExec.Enterprise.Router.TaskManagement;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking;
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Operation;
using Xunit;
using Task = ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking.Task;

namespace ValdeZa.SpeechExec.Enterprise.Router.Tests
{
    /// <summary>
    /// The task list behind IRouterManager's add, update, copy, reorder and delete (TasklistManager), kept in tasks.storage.
    /// </summary>
    public class TaskListTests
    {
        /// <summary>
        /// A new instance per test clears the list, so ids restart at 1 in every test.
        /// </summary>
        public TaskListTests()
        {
            Engine.ClearTaskList();
        }

        /// <summary>
        /// Each task gets its own source and destination folders, so tasks never share files.
        /// </summary>
        private static Task Add(string comment)
        {
            Task task = Engine.NewTask(new CopyAction(Engine.NewFolder("dest"), false), Engine.NewFolder("src"), "SMITH");
            task.Comment = comment;
            TasklistManager.I.AddTask(task);
            return task;
        }

        [Fact]
        public void Added_changed_copied_reordered_and_deleted_tasks_are_kept_in_the_task_storage()
        {
            Task first = Add("first");
            Task second = Add("second");
            Assert.Equal(new long[] { 1, 2 }, TasklistManager.I.Tasks.Select(t => t.TaskId));
            Assert.Equal(TaskState.Queued, first.State);

            // A change is made on the task GetCopyOfTask returns and handed back through
            // UpdateTask; disabling it puts it in Stopped.
            Task changed = TasklistManager.I.GetCopyOfTask(first.TaskId);
            changed.Comment = "first, changed";
            changed.Enabled = false;
            TasklistManager.I.UpdateTask(changed);
            Assert.Equal(TaskState.Stopped, TasklistManager.I.GetCopyOfTask(first.TaskId).State);

            TasklistManager.I.MoveTaskToLowerPriority(changed);
            // Moving the first task lower swaps it with the second; moving it higher gives it
            // order 1 again.
            Assert.Equal(new[] { "second", "first, changed" }, TasklistManager.I.Tasks.OrderBy(t => t.Order).Select(t => t.Comment));
            TasklistManager.I.MoveTaskToHigherPriority(changed);
            Assert.Equal(1, TasklistManager.I.GetCopyOfTask(first.TaskId).Order);

            Task copy = TasklistManager.I.GetCopyOfTask(second.TaskId);
            // Id 0 marks a new task: it gets 3, the one after the highest id.
            copy.TaskId = 0;
            TasklistManager.I.AddTask(copy);
            Assert.Equal(3, copy.TaskId);

            TasklistManager.I.DeleteTask(second, true);

            Assert.True(File.Exists(Settings.AppSettings.I.StorageFilePath));
            Task[] stored = TaskStoreManager.I.LoadTasks();
            // The store holds the changed first task and the copy of the second, which keeps the
            // comment "second" under id 3.
            Assert.Equal(new[] { "first, changed", "second" }, stored.OrderBy(t => t.Order).Select(t => t.Comment));
            Assert.Equal(new long[] { 1, 3 }, stored.OrderBy(t => t.Order).Select(t => t.TaskId));
        }

        [Fact]
        public void A_new_task_with_a_used_id_gets_the_next_free_id()
        {
            Task first = Add("first");
            Task clash = Engine.NewTask(new DeleteAction(false), Engine.NewFolder("src"), "SMITH");
            // The new task takes the id of a task already in the list.
            clash.TaskId = first.TaskId;

            TasklistManager.I.AddTask(clash);

            Assert.Equal(first.TaskId + 1, clash.TaskId);
        }

        [Fact]
        public void A_task_with_an_unknown_property_is_kept_disabled_when_added_and_refused_when_updated()
        {
            Task task = Add("unknown property");
            Task invalid = TasklistManager.I.GetCopyOfTask(task.TaskId);
            // The condition names a dictation property that does not exist.
            invalid.Rule.AddCondition(new RouterInterface.Tasking.Rules.Condition("NoSuchProperty", RouterInterface.Tasking.Rules.ConditionOperator.EQUALS, "x"));

            // An update with the unknown property is refused; added as new, the same task is kept,
            // but disabled, flagged failed and Stopped.
            Assert.Throws<ConditionPropertyIdNotValidException>(() => TasklistManager.I.UpdateTask(invalid));

            invalid.TaskId = 0;
            TasklistManager.I.AddTask(invalid);
            Task kept = TasklistManager.I.GetCopyOfTask(invalid.TaskId);
            Assert.False(kept.Enabled);
            Assert.True(kept.ErrorOccured);
            Assert.Equal(TaskState.Stopped, kept.State);
        }

        [Fact]
        public void An_empty_task_with_no_action_or_schedule_yet_is_kept_disabled_when_added()
        {
            Task empty = TasklistManager.I.GetEmptyTask();

            // The empty task has no action yet and is still accepted.
            TasklistManager.I.AddTask(empty);

            Task kept = TasklistManager.I.GetCopyOfTask(empty.TaskId);
            Assert.False(kept.Enabled);
            Assert.Null(kept.Action);
        }

        [Fact]
        public void A_deleted_task_is_not_found()
        {
            Task task = Add("gone");
            TasklistManager.I.DeleteTask(task, false);

            // After deletion the id is unknown, and GetCopyOfTask throws.
            Assert.Throws<TaskNotFoundException>(() => TasklistManager.I.GetCopyOfTask(task.TaskId));
        }

        [Fact]
        public void Exported_task_list_is_imported_again_and_a_corrupt_one_is_refused()
        {
            Add("first");
            Add("second");
            // The serialized list is loaded back into the emptied list with its order and
            // comments, and three arbitrary bytes are refused with InvalidTaskException.
            byte[] exported = TaskStoreManager.I.SerializeTasks(TasklistManager.I.Tasks);
            Engine.ClearTaskList();

            TasklistManager.I.LoadTasks(TaskStoreManager.I.DeSerializeTasks(exported));

            Assert.Equal(new[] { "first", "second" }, TasklistManager.I.Tasks.OrderBy(t => t.Order).Select(t => t.Comment));
            Assert.Throws<InvalidTaskException>(() => TaskStoreManager.I.DeSerializeTasks(new byte[] { 1, 2, 3 }));
        }
    }
}
