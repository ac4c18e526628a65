using System;
using System.Reflection;
using SmartStart.Plugin.Interface;

namespace SmartStart.Plugin.TodoList
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a host call the plugin through a proxy across an
    /// AppDomain boundary.
    /// </summary>
    public class TodoListPlugin : MarshalByRefObject, IDynamicEntityPlugin
    {
        PluginMetadata _metadata;
        static readonly string[] KEYWORDS = new []{ "ToDo" };

        public TodoListPlugin()
        {
            var assembly = Assembly.GetExecutingAssembly();
            _metadata = new PluginMetadata(assembly);
        }

        public Entity[] Process(string input)
        {
            if (!CanProcess(input)) {
                return Entity.EmptyArray;
            }

            var entity = new Entity
            {
                Name = "吃饭",
            };
            // All three elements are the same object, so a change to one shows in all.
            return new Entity[]{entity,
                                entity,
                                entity};
        }

        public void Active(string key)
        {
           
        }

        public PluginMetadata Metadata
        {
            get { return _metadata; }
        }

        public bool HasOptionDialog
        {
            get { return false; }
        }

        public void ShowOptionDialog()
        {

        }

        public void Init()
        {
            
        }

        static bool CanProcess(string input)
        {
            var matched = false;
            foreach (var word in KEYWORDS) {
                if (StringComparer.InvariantCultureIgnoreCase.Equals(input, word)) {
                    matched = true;
                    break;
                }
            }
            return matched;
        }
    }
}
