/*
 * Named List<T> types, one per item kind. None adds members of its own, so each behaves exactly
 * like the generic list it derives from.
 */
using System.Collections.Generic;

namespace WindowsMobile
{
  #region unhandler
  /// <summary>
  /// The contact delete, create and edit calls use this to carry OIDs to the device and to return
  /// them.
  /// </summary>
  public class IntCollection : List<int>
  {

  }
  public class StringCollection : List<string>
  {

  }
  #endregion

  #region handler
  public class AppCollection : List<AppItem>
  {

  }
  public class AppFileCollection : List<AppFileItem>
  {

  }
  public class CallLogCollection : List<CallLogItem>
  {

  }
  public class ContactCollection : List<ContactItem>
  {
  }
  public class SIMContactCollection : List<ContactSIMItem>
  {

  }
  public class FileCollection : List<FileItem>
  {

  }
  public class FileStructCollection : List<FileStructItem>
  {

  }
  public class PhotoCollection : List<PhotoItem>
  {

  }
  public class ReaderHistoryCollection : List<ReaderHistoryItem>
  {

  }
  public class WindowCollection : List<WindowItem>
  {

  }
  public class ProcessCollection : List<ProcessItem>
  {

  }
  public class SMSFolderCollection : List<SMSFolderItem>
  {

  }
  public class SMSCollection : List<SMSItem>
  {

  }
  #endregion
}
