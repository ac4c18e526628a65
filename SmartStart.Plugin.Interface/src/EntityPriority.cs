/*
 * Priority levels for Entity.Priority, where High is 0 and Low is 2.
 */
namespace SmartStart.Plugin.Interface {
  public enum EntityPriority {
    Low = 2,
    Normal = 1,
    High = 0
  }
}
