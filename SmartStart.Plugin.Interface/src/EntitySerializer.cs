/*
 * Stores arrays of Entity in a file with BinaryFormatter, either through an instance bound to one
 * file name or through the static methods. All instances share one formatter. Its binder accepts
 * only the Entity and Entity[] type names, so a file that names any other type fails with
 * SerializationException.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SmartStart.Plugin.Interface {

  public class EntitySerializer {
    private static readonly IFormatter _formatter;
    private readonly string _filename;

    public EntitySerializer(string filename) {
      _filename = filename;
    }

    public Entity[] Deserialize() {
      return Deserialize(_filename);
    }

    public void Serialize(Entity[] entities) {
      Serialize(entities, _filename);
    }

    static EntitySerializer() {
      _formatter = new BinaryFormatter { Binder = new EntityBinder() };
    }

    public static Entity[] Deserialize(string filename) {
      // A missing file reads as an empty array rather than an error.
      if (!File.Exists(filename))
        return new Entity[] {};
      using (Stream stream = new FileStream(filename, FileMode.Open)) {
        return (Entity[]) _formatter.Deserialize(stream);
      }
    }

    public static void Serialize(Entity[] entities, string filename) {
      // FileMode.Create replaces any existing file.
      using (Stream stream = new FileStream(filename, FileMode.Create)) {
        _formatter.Serialize(stream, entities);
      }
    }

    private sealed class EntityBinder : SerializationBinder {
      /// <summary>
      /// Only the type name is compared; the assembly name is ignored.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName) {
        if (typeName == typeof (Entity).FullName)
          return typeof (Entity);
        if (typeName == typeof (Entity[]).FullName)
          return typeof (Entity[]);
        throw new SerializationException("Unexpected type in entity file: " + typeName);
      }
    }
  }
}
