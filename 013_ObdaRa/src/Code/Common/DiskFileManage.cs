/*
 * Wraps common disk operations: it creates SQLite database files, reads and appends text files,
 * lists files and folders, copies files and directory trees, and creates or deletes folders. Most
 * methods that change or read a path first get a lock object from NetLock for that path and hold
 * it with Monitor. Concurrent calls in this process on the same path therefore run one after
 * another. Nearly every method catches all exceptions and turns them into a neutral result: an
 * empty array or list, false, or no action. A caller can't tell a failure from an empty or missing
 * target. FileExists, DirectoryExists and GetFileDirectory are the shared checks that the other
 * methods build on.
 */
using System;
using System.Data.SQLite;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Collections.Generic;
using System.Management;

namespace ObdaRa.Code.Common
{
    /// <summary>
    /// Command:   Disk File Contral Module;
    /// </summary>
    public class DiskFileManage
    {

        /// <summary>
        /// Command Description:创建数据库如果不存在;    
        /// Param name="sPhysicsPath":物理路径的完整性（包含文件名称） or 文件物理路径; 
        /// </summary>
        public static void CreateDBFile(string sPhysicsPath)
        {


            // The outer FileExists check skips taking the lock when the database file is already
            // there. Any exception, including one from getting the lock, is swallowed, so the
            // method never reports failure.
            try
            {
                #region 创建

                //文件不存在时创建;
                if (!FileExists(sPhysicsPath))
                {
                    //取得数据库文件锁;
                    object o_dbLockobject = NetLock.GetLockObject(sPhysicsPath, 60);

                    // The inner try creates the directory and the file while the path's lock is
                    // held. Its empty catch swallows failures from CreateDirectory or CreateFile,
                    // and the finally still releases the lock.
                    try
                    {
                        //锁住
                        System.Threading.Monitor.Enter(o_dbLockobject);



                        // GetFileDirectory keeps everything up to and including the last
                        // backslash. For example, "C:\data\app.db" gives "C:\data\". A path with
                        // no extension is returned unchanged, so it is treated as the directory
                        // itself.
                        string sPhysicsPath2 = GetFileDirectory(sPhysicsPath);



                        //目录不存在则创建;
                        if (!DirectoryExists(sPhysicsPath2))
                        {
                            // The directory must exist before SQLiteConnection.CreateFile can
                            // write the empty database file into it.
                            Directory.CreateDirectory(sPhysicsPath2);
                        }
                        else { }

                        // The directory is checked again after creation, so CreateFile is only
                        // tried when it really exists.
                        if (DirectoryExists(sPhysicsPath2))
                        {
                            //文件不存在;
                            if (!FileExists(sPhysicsPath))
                            {
                                // The file is checked a second time under the lock because another
                                // caller may have created it while this one waited. Without this
                                // check an existing database could be replaced by an empty file.
                                SQLiteConnection.CreateFile(sPhysicsPath);
                            }
                            else { }
                        }
                        else { }
                    }
                    catch { }
                    finally
                    {
                        //解锁;
                        if (o_dbLockobject != null)
                            System.Threading.Monitor.Exit(o_dbLockobject);
                    }

                }

                #endregion

            }
            catch { }

        }


        /// <summary>
        /// Command Description:读取文件的所有行;
        /// Param name="sPhysicsPath":物理路径的完整性（包含文件名称）;
        /// </summary>
        public static string[] ReadFileLines(string sPhysicsPath)
        {
            // Callers always get an array back, never null. A missing file, an empty path or any
            // error all give a zero-length array.
            try
            {
                //取得文件锁;
                object o_dbLockobject = NetLock.GetLockObject(sPhysicsPath, 60);


                // The read happens under the same per-path lock that WriteFile uses, so a read
                // does not interleave with an append made through this class.
                try
                {
                    //锁住
                    System.Threading.Monitor.Enter(o_dbLockobject);

                    //判断文件是否存在;
                    bool bFileExits = FileExists(sPhysicsPath);

                    // A null or empty path makes FileExists return false, so the method returns an
                    // empty array without touching the disk.
                    if (bFileExits)
                    {
                        // File.ReadAllLines splits on line breaks and drops them. An existing
                        // empty file gives an empty array, the same result as a missing file.
                        return File.ReadAllLines(sPhysicsPath);
                    }
                    else
                    {
                        // Returning inside the try still runs the finally, so the lock is released
                        // before the caller gets the array.
                        return new string[0];
                    }

                }
                catch
                {

                }
                finally
                {
                    //解锁;
                    if (o_dbLockobject != null)
                        System.Threading.Monitor.Exit(o_dbLockobject);
                }


            }
            catch
            {
            }

            // This is reached only when an exception was swallowed by one of the catches above.
            return new string[0];
        }








        /// <summary>
        /// Command Description:写入文件;     
        /// Param name="sInput":写入值;
        /// Param name="sPhysicsPath":物理路径的完整性（包含文件名称）;
        /// </summary>
        public static void WriteFile(string sInput, string sPhysicsPath)
        {
            // The text is appended, not written over the file. Calling this twice with "a" and "b"
            // leaves "ab" in the file. Nothing is written when an error occurs, and the caller is
            // not told.
            try
            {
                //取得文件锁;
                object o_dbLockobject = NetLock.GetLockObject(sPhysicsPath, 60);


                // The lock is keyed by the full file path, the same key that ReadFileLines and
                // FileCopy use for that path.
                try
                {
                    //锁住
                    System.Threading.Monitor.Enter(o_dbLockobject);





                    // For a path with an extension this is the parent folder with a trailing
                    // backslash. For a path without an extension it is the path itself, which
                    // would then be created as a folder.
                    string sPhysicsPath2 = GetFileDirectory(sPhysicsPath);

                    // Despite its name, this flag holds whether the parent directory exists, not
                    // the file.
                    bool bFileExits = DirectoryExists(sPhysicsPath2);

                    // File.AppendAllText creates a missing file but not a missing directory, so
                    // the directory is created first.
                    if (!bFileExits)
                    {
                        // Directory.CreateDirectory also creates every missing ancestor folder
                        // along the path.
                        Directory.CreateDirectory(sPhysicsPath2);

                        // Both branches end in the same append. Only the directory creation
                        // differs.
                        File.AppendAllText(sPhysicsPath, sInput);
                    }
                    else { File.AppendAllText(sPhysicsPath, sInput); }



                }
                catch
                {

                }
                finally
                {
                    //解锁;
                    if (o_dbLockobject != null)
                        System.Threading.Monitor.Exit(o_dbLockobject);
                }


            }
            catch
            {

            }

        }




        /// <summary>
        /// Command Description:取得当前文件物理路径父目录;
        /// Param name="sPhysicsPath":当前文件物理路径;
        /// </summary>
        public static string GetFileDirectory(string sPhysicsPath)
        {

            // Trim on a null path throws. The catch then swallows it, and the final return hands
            // the null back unchanged.
            try
            {
                // A path made only of whitespace counts as empty here, so an empty string is
                // returned.
                if (string.IsNullOrEmpty(sPhysicsPath.Trim()))
                {
                    // Callers such as WriteFile get an empty string here, and DirectoryExists
                    // reports false for it.
                    return string.Empty;
                }
                else
                {
                    // Only paths whose last segment has an extension are cut back to their parent.
                    // A folder path such as "C:\data\logs" is returned as given.
                    if (string.IsNullOrEmpty(GetFileExtension(sPhysicsPath)))//不包含扩展名
                    {
                        // This returns the path unchanged. A file name without an extension is
                        // therefore treated as a directory by WriteFile and CreateDBFile.
                        return sPhysicsPath;
                    }
                    else
                    {
                        // Only backslash is treated as a separator. If the path has none,
                        // LastIndexOf gives -1, the +1 makes it 0, and the result is an empty
                        // string.
                        return sPhysicsPath.Substring(0, sPhysicsPath.LastIndexOf("\\") + 1);
                    }
                }
            }
            catch
            {

            }

            // This is reached only through the catch, and it gives the input back unchanged.
            return sPhysicsPath;
        }




        /// <summary>
        /// Command Description:取得文件扩展名;
        /// Param name="PhysicsPath":物理路径的完整性（包含文件名称）;
        /// </summary>
        public static string GetFileExtension(string sPhysicsPath)
        {

            // The result includes the leading dot, for example ".db" for "app.db". It is empty
            // when there is no extension.
            try
            {
                // A null or empty path gives an empty string without calling Path.GetExtension.
                if (string.IsNullOrEmpty(sPhysicsPath))
                {
                    return string.Empty;
                }
                else
                {
                    // A path with no dot at all cannot have an extension, so the Path call is
                    // skipped.
                    if (sPhysicsPath.IndexOf('.') == -1)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        // A dot that appears only in a folder name gives an empty string here. For
                        // example, "C:\v1.2\file" has no extension.
                        return Path.GetExtension(sPhysicsPath);
                    }
                }
            }
            catch
            {

            }

            // This is reached only after an exception, and it repeats the same Path.GetExtension
            // call.
            return Path.GetExtension(sPhysicsPath);
        }




        /// <summary>
        /// Command Description:判断文件是否存在;
        /// Param name="sPhysicsPath":物理路径的完整性（包含文件名称）;
        /// </summary>
        public static bool FileExists(string PhysicsPath)
        {




            // Null and empty strings count as missing instead of being passed on to File.Exists.
            if (string.IsNullOrEmpty(PhysicsPath))
            {
                return false;
            }
            else
            {
                // File.Exists returns false for a directory path and for paths it cannot access,
                // without throwing.
                return File.Exists(PhysicsPath);
            }

        }




        /// <summary>
        /// Command Description:判断目录是否存在;
        /// Param name="sPhysicsPath":物理路径的完整性;
        /// </summary>
        public static bool DirectoryExists(string PhysicsPath)
        {




            // Empty input is treated as a missing directory. Several callers use this to skip work
            // quietly.
            if (string.IsNullOrEmpty(PhysicsPath))
            {
                return false;
            }
            else
            {
                // Directory.Exists returns false for a path that points to a file, not a folder.
                return Directory.Exists(PhysicsPath);
            }

        }



        /// <summary>
        /// Command Description:删除文件;
        /// Param name="sPath":物理路径的完整性（包含文件名称）;
        /// </summary>
        public static void FileDelete(string sPath)
        {
            // Deletion happens without taking the path lock. A missing file, or a file that can't
            // be deleted, is ignored quietly.
            try
            {
                // FileExists rejects null or empty paths, so File.Delete is only called for a file
                // that is present.
                if (FileExists(sPath))
                {
                    // The file is removed at once, with no backup copy.
                    File.Delete(sPath);
                }
                else { }
            }
            catch
            {

            }

        }


        /// <summary>
        /// Command Description:取得当前文件夹所有物理文件;
        /// Param name="dir":物理目录路径;
        /// </summary>
        public static List<string> GetCurrentDirectoryFiles(string dir)
        {

            // The list is created before the try so that every exit path returns a non-null list.
            List<string> hashList = new List<string>();

            // Only the top level is scanned. Files in subfolders are not included, unlike
            // GetDirectoryAllFiles.
            try
            {
                // A missing directory returns the empty list without raising an error.
                if (!DiskFileManage.DirectoryExists(dir))
                {
                    // The caller gets the same empty list whether the directory is missing or just
                    // empty.
                    return hashList;
                }
                else { }


                //获取类
                DirectoryInfo di_dirs = new DirectoryInfo(dir);

                // GetFiles returns full file entries. Their order comes from the file system, and
                // this code does not sort them.
                FileInfo[] fi_files = di_dirs.GetFiles();

                // An empty folder skips the loop and returns the empty list.
                if (fi_files != null && fi_files.Length > 0)
                {
                    // Each file in the top level of the folder is visited once.
                    foreach (FileInfo fi_temp in fi_files)
                    {
                        // Each entry's FullName holds the full path, for example "C:\data\a.txt",
                        // not just "a.txt".
                        if (!string.IsNullOrEmpty(fi_temp.FullName))
                        {
                            // Only the full path is kept in the list, not the FileInfo object.
                            hashList.Add(fi_temp.FullName);
                        }
                    }
                }
            }
            catch
            {

            }


            // The list holds whatever was collected before any exception, even if it is partial.
            return hashList;
        }
        /// <summary>
        /// Command Description:递归取得文件夹及其子文件夹下所有物理文件;
        /// Param name="dir":物理目录路径;
        /// Param name="containFileName":文件名称须包含的字符,为空时不过滤;
        /// </summary>
        public static void GetDirectoryAllFiles(string dir, Dictionary<string, object> list, string containFileName)
        {
            // Results are gathered into the caller's dictionary. Its keys are full file paths and
            // its values are null, so it works as a set. Repeated calls add to the same
            // collection.
            try
            {
                // A missing start directory leaves the dictionary unchanged.
                if (!DiskFileManage.DirectoryExists(dir))
                {
                    // Nothing is added to the dictionary and no error is raised.
                    return;
                }
                else { }

                //获取类
                DirectoryInfo di_dirs = new DirectoryInfo(dir);

                //文件
                FileInfo[] fi_files = di_dirs.GetFiles();

                // An empty folder skips the file loop but still goes on to its subfolders.
                if (fi_files != null && fi_files.Length > 0)
                {
                    // Each file in the current folder is tested against the name filter.
                    foreach (FileInfo fi_temp in fi_files)
                    {
                        // The flag starts as true, so every file is kept when no filter is given.
                        bool issf = true;
                        // The filter is a case-sensitive substring match on the file name only.
                        // For example, "log" matches "app.log" but not "LOG.txt".
                        if (!string.IsNullOrEmpty(containFileName))
                        {
                            // Only the file name is tested, not the folder part of the path.
                            if (!fi_temp.Name.Contains(containFileName))
                            {
                                // A file whose name does not contain the text is skipped.
                                issf = false;
                            }
                        }
                        // Only files that passed the filter reach the dictionary.
                        if (issf)
                        {
                            // This check stops Dictionary.Add from throwing when the same path is
                            // already present, for example from an earlier call.
                            if (!list.ContainsKey(fi_temp.FullName))
                            {
                                // The value is left null because only the key, the full path, is
                                // used.
                                list.Add(fi_temp.FullName, null);
                            }
                        }
                    }
                }

                //文件夹
                DirectoryInfo[] fi_dirs = di_dirs.GetDirectories();

                // Recursion goes depth-first into each subfolder, with the same dictionary and
                // filter.
                if (fi_dirs != null && fi_dirs.Length > 0)
                {
                    // Each subfolder is searched in full before the next one is started.
                    foreach (DirectoryInfo fi_temp in fi_dirs)
                    {
                        // An exception inside a subfolder is caught by that inner call. Its
                        // siblings are still scanned, and the entries already added are kept.
                        GetDirectoryAllFiles(fi_temp.FullName, list, containFileName);
                    }
                }
            }
            catch
            {

            }

        }



        /// <summary>
        /// Command Description:取得当前文件物理路径文件夹名称空间;
        /// Param name="pathFolder":当前文件夹物理路径;
        /// </summary>
        public static List<string> GetFolders(string pathFolder)
        {

            // The list holds only the last segment of each child folder's path, for example "img"
            // for "C:\site\img", not full paths.
            List<string> hashList = new List<string>();

            // Errors such as denied access leave the list empty or partly filled.
            try
            {
                // A missing parent folder returns an empty list.
                if (!DiskFileManage.DirectoryExists(pathFolder))
                {
                    // The caller gets an empty list here, not an error.
                    return hashList;
                }
                else { }


                //获取类
                var pathList = Directory.GetDirectories(pathFolder);//只能够取得文件夹下一级的文件夹

                // A folder with no subfolders returns the empty list.
                if (pathList.Length > 0)
                {
                    // Each immediate child folder is handled once. Deeper levels are not visited.
                    foreach (var p in pathList)
                    {
                        // The path is split on backslash only, to get the child folder's name.
                        var pList = p.Split('\\');
                        // The last segment of the path is the child folder's own name.
                        var nameSpace = pList[pList.Length - 1];
                        // An empty last segment, which would come from a path ending in a
                        // separator, is skipped.
                        if (!string.IsNullOrEmpty(nameSpace))
                        {
                            // Only the folder name is added, not its full path.
                            hashList.Add(nameSpace);
                        }
                    }
                }
            }
            catch
            {
            }

            // The list is returned even if an error stopped it partway.
            return hashList;
        }









        /// <summary>
        /// Command Description:复制文件;
        /// Param name="FromPhysicsPath":从源物理路径;
        /// Param name="NewPath":复制到文件的物理路径;
        /// Param name="cover":复制时是否进行覆盖操作;
        /// </summary>
        public static bool FileCopy(string FromPhysicsPath, string NewPath, bool cover = false)
        {


            // Returns true when the file was copied, and also when the target already exists and
            // cover is false. Returns false on empty paths or any error. The lock is keyed by the
            // destination path.
            try
            {

                //取得文件锁;
                object o_dbLockobject = NetLock.GetLockObject(NewPath, 60);


                // The empty-path check happens after the lock is taken, so the lock is always
                // released through the finally.
                try
                {
                    //锁住
                    System.Threading.Monitor.Enter(o_dbLockobject);

                    //源路径或目标路径为空;
                    if (string.IsNullOrEmpty(FromPhysicsPath) || string.IsNullOrEmpty(NewPath))
                    {
                        // Returning false still runs the finally, which releases the lock.
                        return false;
                    }
                    else { }

                    //存在文件,且覆盖
                    bool bNewfileIsExist = FileExists(NewPath) && cover;

                    // With cover set, the old file is deleted first, because File.Copy without its
                    // overwrite flag throws when the target exists.
                    if (bNewfileIsExist)
                    {
                        // The old file is gone from this point. If the copy below fails, the
                        // target no longer exists.
                        System.IO.File.Delete(NewPath);
                    }
                    else if (FileExists(NewPath) && !cover)
                    {
                        //存在文件,不覆盖;
                        return true;
                    }
                    else { }

                    //获取文件目录;
                    string newPathDir = Path.GetDirectoryName(NewPath);

                    // A missing destination folder is created with mode 1, which takes its own
                    // lock keyed by that folder's path.
                    if (!DiskFileManage.DirectoryExists(newPathDir))
                    {
                        // Mode 1 creates the folder when it is missing and leaves it alone when it
                        // is present.
                        DirectoryCreate(newPathDir, 1);
                    }
                    else { }

                    // A missing source file throws here, which makes the method return false.
                    System.IO.File.Copy(FromPhysicsPath, NewPath);
                    // Success means the file now exists at NewPath.
                    return true;
                }
                catch
                {
                    // A failed delete, folder creation or copy all end up here as false.
                    return false;
                }
                finally
                {
                    //解锁;
                    if (o_dbLockobject != null)
                        System.Threading.Monitor.Exit(o_dbLockobject);
                }


            }
            catch
            {
                // Errors raised before the inner try, such as in getting the lock, also give
                // false.
                return false;
            }

        }





        /// <summary>
        /// Command Description:复制文件,带文件属性,覆盖销毁原有文件属性,在新建文件夹时可能会用到;
        /// Param name="FromPhysicsPath":从源物理路径;
        /// Param name="NewPath":复制到文件的物理路径;
        /// Param name="cover":复制时是否进行覆盖操作;
        /// </summary>
        public static bool FileCopyWithFileAttributes(string FromPhysicsPath, string NewPath, System.IO.FileAttributes fileAttributes, bool cover = false)
        {


            // This works like FileCopy, but the given attributes are applied both to any folder it
            // creates and to the copied file. These attributes replace the ones that came from the
            // source.
            try
            {

                //取得文件锁;
                object o_dbLockobject = NetLock.GetLockObject(NewPath, 60);


                // The steps match FileCopy, under the lock for the destination path.
                try
                {
                    //锁住
                    System.Threading.Monitor.Enter(o_dbLockobject);

                    //源路径或目标路径为空;
                    if (string.IsNullOrEmpty(FromPhysicsPath) || string.IsNullOrEmpty(NewPath))
                    {
                        // An empty source or destination path returns false after the lock is
                        // taken.
                        return false;
                    }
                    else { }

                    //存在文件,且覆盖
                    bool bNewfileIsExist = FileExists(NewPath) && cover;

                    // An existing target is deleted only when cover is true.
                    if (bNewfileIsExist)
                    {
                        // The target is removed before the copy, so a failed copy leaves no file
                        // at NewPath.
                        System.IO.File.Delete(NewPath);
                    }
                    else if (FileExists(NewPath) && !cover)
                    {
                        //存在文件,不覆盖;
                        return true;
                    }
                    else { }

                    //获取文件目录;
                    string newPathDir = Path.GetDirectoryName(NewPath);

                    // A new destination folder gets the same attributes as the file.
                    if (!DiskFileManage.DirectoryExists(newPathDir))
                    {
                        // Mode 1 leaves an existing folder and its attributes untouched.
                        DirectoryCreateWithSetAttributes(newPathDir, fileAttributes, 1);
                    }
                    else { }

                    // The copy keeps the source's attributes until the next line replaces them.
                    System.IO.File.Copy(FromPhysicsPath, NewPath);
                    // SetAttributes replaces the attributes as a whole set. Passing Normal, as
                    // CopyDirectory does, clears a read-only flag taken from the source.
                    System.IO.File.SetAttributes(NewPath, fileAttributes);
                    // Success means the file was copied and its attributes were set.
                    return true;
                }
                catch
                {
                    // Any failure in this sequence gives false.
                    return false;
                }
                finally
                {
                    //解锁;
                    if (o_dbLockobject != null)
                        System.Threading.Monitor.Exit(o_dbLockobject);
                }


            }
            catch
            {
                // Errors outside the inner try also give false.
                return false;
            }

        }




        /// <summary>
        /// Command Description:复制文件夹,带文件属性,一层层进行匹配插入;
        /// Param name="sourceDirName":从源物理路径;
        /// Param name="destDirName":复制到文件的物理路径;
        /// Param name="cover":复制时是否进行覆盖操作;
        /// </summary>
        public static void CopyDirectory(string sourceDirName, string destDirName, bool cover = false)
        {

            // Copies the top-level files first and then recurses into each subfolder. Any
            // exception stops the rest of the work at that level without being reported, but
            // copies already made stay in place.
            try
            {


                /*判断目标路径是否存在，不存在则进行创建,然后取得从物理目录下包含的所有物理路径,最后覆盖文件;*/
                bool bIsFileExits = !DiskFileManage.DirectoryExists(destDirName);

                // Despite its name, the flag is true when the destination directory is missing.
                if (bIsFileExits)//如果DestDirName不存在则进行创建
                {
                    //文件目录创建存在不覆盖,文件属性不会随着而飘动;
                    DirectoryCreateWithSetAttributes(destDirName, System.IO.File.GetAttributes(sourceDirName), 1);

                }
                else { }

                //修复配置文件的路径
                if (!destDirName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    // A trailing separator is added so the plain concatenation below forms valid
                    // paths. For example, "D:\out" becomes "D:\out\", and file "a.txt" then maps
                    // to "D:\out\a.txt".
                    destDirName = destDirName + System.IO.Path.DirectorySeparatorChar;
                }
                else { }

                // This returns only the files directly in the source folder. Subfolders are
                // handled by the recursion below.
                string[] sFilesList = Directory.GetFiles(sourceDirName); //这个针对这个文件目录所包含的文件全路径，如果目录下面还包含目录则不能读取


                // Each file in the source folder is copied into the destination folder.
                for (int i = 0; i < sFilesList.Length; i++)
                {

                    // This is the full path of the file to copy.
                    string SourceFilePath = sFilesList[i];
                    // Only the file name is kept, so it can be joined onto the destination folder.
                    string fileName = System.IO.Path.GetFileName(SourceFilePath);



                    // Because of the trailing separator added above, this simple join forms a
                    // valid path.
                    string DestFilePath = string.Format("{0}{1}", destDirName, fileName);


                    //复制文件并遵照文件属性进行覆盖;
                    DiskFileManage.FileCopyWithFileAttributes(SourceFilePath, DestFilePath, System.IO.FileAttributes.Normal, true);




                }

                // Child folders are copied one level at a time. Each call adds its own trailing
                // separator before building the child paths.
                string[] sFilesPath = System.IO.Directory.GetDirectories(sourceDirName);
                // Without subfolders the recursion stops at this level.
                if (sFilesPath.Length > 0) //如果还存在子目录 则进行递归 并且统一在 DestDirName 文件夹下创建一个和FlieName相同的文件夹
                {
                    // Each subfolder is copied with its own recursive call.
                    for (int i = 0; i < sFilesPath.Length; i++)
                    {
                        // This is the full path of the source subfolder.
                        string dir = sFilesPath[i];
                        // The child destination is the parent destination plus the subfolder's
                        // name. For example, source "C:\src\img" maps to "D:\out\img".
                        CopyDirectory(dir, string.Format("{0}{1}", destDirName, Path.GetFileName(dir)));

                    }
                }
                else { } //没有子文件了 则退出


            }
            catch
            {

            }


        }






        /// <summary>
        /// Command Description:创建带文件属性文件夹;
        /// Param name="PhysicsPath":物理路径的完整性;
        /// ExistProceMethods:1:不覆盖;2:备份原文件夹后重新创建;3:删除原文件夹后重新创建;
        /// </summary>
        public static bool DirectoryCreateWithSetAttributes(string PhysicsPath, System.IO.FileAttributes fileAttributes, int ExistProceMethods = 1)
        {


            //判断是否为空;
            if (string.IsNullOrEmpty(PhysicsPath))
            {
                // An empty path returns false before any lock is taken.
                return false;
            }
            else { }


            // In modes 2 and 3 an existing folder is replaced, and the new empty folder gets the
            // given attributes. In mode 1 an existing folder is left alone. Any other mode value
            // leaves it untouched and still returns true.
            try
            {

                //取得文件锁;
                object o_dbLockobject = NetLock.GetLockObject(PhysicsPath, 60);


                // The existence check and the creation both happen under the folder path's lock.
                try
                {
                    //锁住
                    System.Threading.Monitor.Enter(o_dbLockobject);

                    // The flag is true when the folder already exists.
                    bool bFileExits = DirectoryExists(PhysicsPath);


                    // A missing folder is created and given the attributes, whatever mode was
                    // passed.
                    if (!bFileExits)
                    {
                        // Directory.CreateDirectory also creates any missing parent folders.
                        Directory.CreateDirectory(PhysicsPath);
                        // File.SetAttributes also works on directory paths. Here it sets the
                        // attributes of the new folder.
                        File.SetAttributes(PhysicsPath, fileAttributes);
                        // The folder was just created and has its attributes.
                        return true;
                    }
                    else
                    {
                        // Mode 1 counts an existing folder as success.
                        if (ExistProceMethods == 1)//不删除
                        {
                            // The existing folder and its attributes are not changed.
                            return true;
                        }
                        else if (ExistProceMethods == 2)
                        {
                            //必须使用此种方式才能达到效果;
                            Directory.Move(PhysicsPath.TrimEnd(new char[] { '\\' }), PhysicsPath.TrimEnd(new char[] { '\\' }) + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));

                            // The original path is free again after the move, so an empty folder
                            // is created there.
                            Directory.CreateDirectory(PhysicsPath);
                            // The new empty folder gets the requested attributes.
                            File.SetAttributes(PhysicsPath, fileAttributes);
                            // The old content now sits in the backup folder.
                            return true;
                        }
                        else if (ExistProceMethods == 3)
                        {
                            // Mode 3 deletes the folder recursively, so all of its contents are
                            // lost before it is recreated.
                            Directory.Delete(PhysicsPath, true);

                            // An empty folder is created at the same path.
                            Directory.CreateDirectory(PhysicsPath);
                            // The new folder gets the requested attributes.
                            File.SetAttributes(PhysicsPath, fileAttributes);
                            // The folder is now empty and has its attributes.
                            return true;
                        }
                        else { }
                    }


                }
                catch
                {
                    // An error from a move, delete or create gives false. A rename or delete that
                    // already happened is not undone.
                    return false;
                }
                finally
                {
                    //解锁;
                    if (o_dbLockobject != null)
                        System.Threading.Monitor.Exit(o_dbLockobject);
                }




            }
            catch
            {
                // Errors raised before the inner try also give false.
                return false;
            }


            // This is reached only when the folder exists and the mode is not 1, 2 or 3. Nothing
            // is changed and the result is still true.
            return true;
        }



        /// <summary>
        /// Command Description:创建文件夹;
        /// Param name="PhysicsPath":物理路径的完整性;
        /// ExistProceMethods:1:不覆盖;2:备份原文件夹后重新创建;3:删除原文件夹后重新创建;
        /// </summary>
        public static bool DirectoryCreate(string PhysicsPath, int ExistProceMethods = 1)
        {


            //判断是否为空;
            if (string.IsNullOrEmpty(PhysicsPath))
            {
                // An empty path returns false without taking a lock.
                return false;
            }
            else { }


            // This matches DirectoryCreateWithSetAttributes but sets no attributes. Its switch
            // also lets any unknown mode fall through to a harmless create.
            try
            {

                //取得文件锁;
                object o_dbLockobject = NetLock.GetLockObject(PhysicsPath, 60);


                // The existence check and the creation happen under the path's lock.
                try
                {
                    //锁住
                    System.Threading.Monitor.Enter(o_dbLockobject);

                    // The flag is true when the folder already exists.
                    bool bFileExits = DirectoryExists(PhysicsPath);


                    // A missing folder is created whatever the mode.
                    if (!bFileExits)
                    {
                        // Any missing parent folders are created as well.
                        Directory.CreateDirectory(PhysicsPath);
                        // The folder now exists.
                        return true;
                    }
                    else
                    {
                        // Modes 2 and 3 clear the path, and the shared CreateDirectory call after
                        // the switch recreates it empty.
                        switch (ExistProceMethods)
                        {
                            // Mode 1 leaves the existing folder in place.
                            case 1://不删除
                                // The existing folder is counted as success.
                                return true;
                            // Mode 2 renames the existing folder to a backup before a new one is
                            // made.
                            case 2:
                                //必须使用此种方式才能达到效果;
                                Directory.Move(PhysicsPath.TrimEnd(new char[] { '\\' }), string.Format("{0}_{1}", PhysicsPath.TrimEnd(new char[] { '\\' }), DateTime.Now.ToString("yyyyMMddHHmmss")));
                                // The break leads to the CreateDirectory call below.
                                break;
                            // Mode 3 deletes the folder and its contents.
                            case 3:
                                // The folder and everything in it are removed.
                                Directory.Delete(PhysicsPath, true);
                                // The break leads to the CreateDirectory call below.
                                break;
                            // Any other mode value changes nothing here.
                            default:
                                // The existing folder is left in place.
                                break;
                        }

                        // For an unknown mode the folder still exists, and
                        // Directory.CreateDirectory does nothing for an existing folder.
                        Directory.CreateDirectory(PhysicsPath);
                        // Success means a folder exists at the path.
                        return true;
                    }


                }
                catch
                {
                    // Any failure in these steps gives false.
                    return false;
                }
                finally
                {
                    //解锁;
                    if (o_dbLockobject != null)
                        System.Threading.Monitor.Exit(o_dbLockobject);
                }




            }
            catch
            {
                // Errors outside the inner try also give false.
                return false;
            }
        }


        /// <summary>
        /// Command Description:删除文件夹;
        /// Param name="sPath":物理路径的完整性;
        /// </summary>
        public static bool DirectoryDelete(string sPath)
        {

            // The whole folder tree is deleted under its path lock. A folder that is already
            // missing counts as success.
            try
            {

                //取得文件锁;
                object o_dbLockobject = NetLock.GetLockObject(sPath, 60);


                // The existence check and the delete happen under the path's lock.
                try
                {
                    //锁住
                    System.Threading.Monitor.Enter(o_dbLockobject);

                    // Null or empty paths count as missing, so they also return true.
                    bool bValidateFileExists = DiskFileManage.DirectoryExists(sPath);


                    // The delete runs only when the folder is present.
                    if (bValidateFileExists)//存在则删除;
                    {
                        // The recursive flag removes all files and subfolders. Without it,
                        // Directory.Delete throws for a folder that is not empty.
                        Directory.Delete(sPath, true);
                    }
                    else { }

                }
                catch
                {
                    // A failed delete, for example because a file is in use, gives false. Items
                    // already deleted stay deleted.
                    return false;
                }
                finally
                {
                    //解锁;
                    if (o_dbLockobject != null)
                        System.Threading.Monitor.Exit(o_dbLockobject);
                }




            }
            catch
            {
                // Errors raised before the inner try also give false.
                return false;
            }


            // The folder is gone, or it never existed.
            return true;
        }















    }




}
