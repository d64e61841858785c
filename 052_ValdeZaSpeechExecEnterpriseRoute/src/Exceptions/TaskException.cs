using System;
using System.Runtime.Serialization;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions
{
	/// <summary>
	/// Base for all task exceptions
	/// </summary>
	[Serializable]
	public abstract class TaskException : RouterException
	{
		public TaskException(string message) : base(message) { }

		public TaskException(string message, string localizedMessage) : base(message, localizedMessage) { }

		protected TaskException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Thrown when a task is incomplete or can't be deserialized
	/// </summary>
	[Serializable]
	public sealed class InvalidTaskException : TaskException
	{
		public InvalidTaskException(string message) : base(message) { }

		public InvalidTaskException(string message, string localizedMessage) : base(message, localizedMessage) { }

		private InvalidTaskException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Thrown when a task with the same id or order number is already in the task list
	/// </summary>
	[Serializable]
	public sealed class TaskAlreadyExistsException : TaskException
	{
		public TaskAlreadyExistsException(string message, string localizedMessage) : base(message, localizedMessage) { }

		private TaskAlreadyExistsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>
	/// Thrown when the task is not in the task list (it may have been deleted)
	/// </summary>
	[Serializable]
	public sealed class TaskNotFoundException : TaskException
	{
		public TaskNotFoundException(string message, string localizedMessage) : base(message, localizedMessage) { }

		private TaskNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
