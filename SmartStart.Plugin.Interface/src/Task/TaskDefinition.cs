/*
 * Stores one task as an executor type name plus its argument object in a fixed file, then reloads
 * and runs it. The constructor records the executor's type and assembly file names as one string
 * through StringUtils. Save writes the whole object with a binary formatter and Restore reads it
 * back. Execute resolves that name, checks the type implements ITaskExecutor, builds an instance
 * and hands it the stored info. A nested binder limits which types reading may resolve to this
 * class, TaskExecuteInfo subtypes, simple value types, strings, and arrays or lists of those.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Velvino.Util;

namespace SmartStart.Plugin.Interface.Task
{
    [Serializable]
    public class TaskDefinition : IDisposable
    {
        /// <summary>
        /// Save, Restore and Delete all share this one path, so only a single definition can be
        /// stored at a time.
        /// </summary>
        public const string TaskDefinitionFile = @"c:\smartstart.td";
        private string _executorTypeName;
        private TaskExecuteInfo _info;

        public TaskDefinition(Type executorType, TaskExecuteInfo info)
        {
            // A name is kept instead of the Type itself, so the definition can be written to the
            // file and resolved again in a later process.
            _executorTypeName = StringUtils.ArrayToCommaDelimitedString(
                new object[]
                {
                    executorType.FullName,
                    Path.GetFileNameWithoutExtension(executorType.Assembly.Location)
                });
            _info = info;
        }

        public string RunnerTypeName
        {
            get { return _executorTypeName; }
            set { _executorTypeName = value; }
        }

        public TaskExecuteInfo ExecuteInfo
        {
            get { return _info; }
            set { _info = value; }
        }

        public void Save()
        {
            // FileMode.Create truncates any existing file, so each Save replaces the previous
            // definition.
            using (FileStream stream = new FileStream(TaskDefinitionFile, FileMode.Create))
            {
                IFormatter formatter = CreateFormatter();
                // The whole object is written, including _info, so the info's runtime type must be
                // serializable and pass the binder when it is read back.
                formatter.Serialize(stream, this);
            }
        }

        public void Delete()
        {
            // File.Delete does not throw when the file is already absent.
            File.Delete(TaskDefinitionFile);
        }

        public static TaskDefinition Restore()
        {
            // FileMode.Open throws FileNotFoundException when nothing has been saved yet.
            using (FileStream stream = new FileStream(TaskDefinitionFile, FileMode.Open))
            {
                IFormatter formatter = CreateFormatter();
                // If the root object is a different allowed type, for example a bare
                // TaskExecuteInfo, the cast gives null instead of throwing.
                return formatter.Deserialize(stream) as TaskDefinition;
            }
        }

        public void Execute()
        {
            Type taskType = ReflectionUtils.GetType(_executorTypeName);
            CheckUtils.ReqireArgumentNotNull(taskType, "ITaskExecutor");
            // Only a task executor is created; any other named type is refused before it is built.
            if (!typeof(ITaskExecutor).IsAssignableFrom(taskType))
                throw new ArgumentException("Not a task executor: " + _executorTypeName);

            // Activator.CreateInstance needs a public parameterless constructor and throws
            // MissingMethodException without one.
            ITaskExecutor executor = (ITaskExecutor)Activator.CreateInstance(taskType);
            executor.Execute(_info);
        }

        private static IFormatter CreateFormatter()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder is consulted for every type named in the stream while reading.
            formatter.Binder = new TaskDefinitionBinder();
            return formatter;
        }

        #region IDisposable Members

        /// <summary>
        /// Nothing is held that needs releasing, so disposal has no effect.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        private sealed class TaskDefinitionBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The assembly-qualified lookup runs first, and the scan of loaded assemblies by
                // exact full name covers assemblies that Type.GetType cannot locate.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null)
                {
                    foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (assembly.FullName == assemblyName)
                        {
                            type = assembly.GetType(typeName, false);
                            break;
                        }
                    }
                }

                // An unresolved or refused type throws, which aborts the whole Deserialize call.
                if (type == null || !IsAllowed(type))
                {
                    throw new SerializationException("Type not allowed: " + typeName);
                }

                return type;
            }

            /// <summary>
            /// Containers are checked through their element type, so List&lt;int[]&gt; passes via
            /// int[] and then int, while a Dictionary is refused.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                {
                    return IsAllowed(type.GetElementType());
                }

                // Any TaskExecuteInfo subtype is accepted, so its fields must themselves be of
                // types this method allows.
                if (type == typeof(TaskDefinition) || typeof(TaskExecuteInfo).IsAssignableFrom(type))
                {
                    return true;
                }

                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                    || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid))
                {
                    return true;
                }

                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    return IsAllowed(type.GetGenericArguments()[0]);
                }

                return false;
            }
        }
    }
}
