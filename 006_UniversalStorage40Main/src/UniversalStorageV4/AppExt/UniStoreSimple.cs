using UniversalStorageV4.Main;

namespace UniversalStorageV4.AppExt
{
  /// <summary>
  /// The storage the application's tasks share.
  /// </summary>
  public static class UniStoreSimple
  {
    public static StorageMain Storage;
  }
}
