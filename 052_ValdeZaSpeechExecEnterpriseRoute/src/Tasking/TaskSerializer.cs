/*
 * Converts single tasks and task arrays to and from bytes with BinaryFormatter over a
 * MemoryStream, which is why Task and its parts are marked Serializable. Serializing lets any
 * formatter exception reach the caller, while deserializing logs the failure and throws
 * InvalidTaskException instead. A payload of another type gives null rather than an exception,
 * because the result is cast with as.
 */
using ValdeZa.SpeechExec.Enterprise.RouterInterface.Exceptions;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ValdeZa.SpeechExec.Enterprise.RouterInterface.Tasking
{
    public static class TaskSerializer
    {
        public static ITask DeserializeTask(byte[] bytes)
        {
            Trace.LogEnter("TaskSerializer", "DeserializeTask");

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream(bytes);
            try
            {
                // Any deserialized object that is not a Task comes back as null.
                return bf.Deserialize(ms) as Task;
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                // The original exception is only logged; callers see InvalidTaskException without
                // it as an inner exception.
                throw new InvalidTaskException("Some error occured during deserializing task. Task information can be old or corrupted.");
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }
            }
        }

        public static byte[] SerializeTask(ITask task)
        {
            Trace.LogEnter("TaskSerializer", "SerializeTask");

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, task);
            // ToArray copies just the bytes written, not the whole internal buffer.
            byte[] bytes = ms.ToArray();
            ms.Close();

            return bytes;
        }

        public static ITask[] DeserializeTasks(byte[] bytes)
        {
            Trace.LogEnter("TaskSerializer", "DeserializeTasks");

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream(bytes);
            try
            {
                // Yields null when the payload is not an array of Task.
                return bf.Deserialize(ms) as Task[];
            }
            catch (Exception exc)
            {
                Trace.LogError(exc);
                throw new InvalidTaskException("Some error occured during deserializing task list. Task list information can be old or corrupted.");
            }
            finally
            {
                if (ms != null)
                {
                    ms.Close();
                }
            }
        }

        public static byte[] SerializeTasks(ITask[] tasks)
        {
            Trace.LogEnter("TaskSerializer", "SerializeTasks");

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, tasks);
            byte[] bytes = ms.ToArray();
            ms.Close();

            return bytes;
        }
    }
}
