using System;

namespace SmartStart.PluginInterface
{
    /// <summary>
    /// Serializable lets entries be copied by value or across boundaries; Empty has every string
    /// null and Priority zero.
    /// </summary>
    [Serializable]
    public struct Entity
    {
        /// <summary>
        /// EmptyEntity
        /// </summary>
        public static readonly Entity Empty = new Entity();

        /// <summary>
        /// EmptyEntity Collection
        /// </summary>
        public static readonly Entity[] EmptyArray = new Entity[] { };

        /// <summary>
        /// Name
        /// </summary>
        public string Name;

        /// <summary>
        /// TargetPath
        /// </summary>
        public string TargetPath;

        /// <summary>
        /// IconLocation
        /// </summary>
        public string IconLocation;

        /// <summary>
        /// Arguments
        /// </summary>
        public string Arguments;

        /// <summary>
        /// Priority
        /// </summary>
        public int Priority;

        /// <summary>
        /// 动作
        /// </summary>
        public string ShiftValue;

        /// <summary>
        /// To object[]
        /// </summary>
        public object[] ToObjectArray()
        {
            // Element order is fixed: Name, TargetPath, IconLocation, Arguments, Priority,
            // ShiftValue; callers indexing this array depend on it, and Priority is boxed.
            return new object[] { Name, TargetPath, IconLocation, Arguments, Priority,ShiftValue };
        }

        /// <summary>
        /// To String
        /// </summary>
        public override string ToString()
        {
            // Null fields print as empty text, and the result ends with a newline so several
            // entries concatenate line by line.
            return string.Format("Entity: Name:{0}; TargetPath:{1}; IconLocation:{2}; Arguments:{3}; Priority:{4}; ShiftValue:{5}\n", Name, TargetPath, IconLocation, Arguments, Priority, ShiftValue);
        }
    }
}
