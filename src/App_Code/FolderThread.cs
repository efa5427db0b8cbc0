/*
 * Fills a folder tree node with its child folders, either on a background thread or on the calling
 * thread. Start marks the node's TreeViewFolderData as busy and runs GetFolderNodes.
 * GetFolderNodes lists subfolders of the node's path through the shell or through System.IO,
 * builds one child RadTreeNode per folder with its own TreeViewFolderData and small icon, and
 * hands the list to FolderExplorer.AddFolderNodes. The computer root, looked up once in the
 * constructor, is the one path whose children are narrowed to drive roots and mount points.
 */
using System;
using System.Threading;
using OBLARIA.UserControls;
using Telerik.WinControls.UI;
using System.Collections;
using System.IO;
using System.Drawing;

namespace OBLARIA.App_Code
{
    public class FolderThread
    {
        private readonly FolderExplorer parent;
        private Thread thread;
        /// <summary>
        /// Path of the shell's drives folder; if the lookup throws, the error is shown and this
        /// stays null, so no node path matches it.
        /// </summary>
        private readonly string pathMyComputer;

        public FolderThread(FolderExplorer _parent)
        {
            try
            {
                parent = _parent;
                ShellFolder sfTemp = DllSupport.GetSpecialFolder(CSIDL.CSIDL_DRIVES);
                pathMyComputer = sfTemp.path;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public void Start(RadTreeNode node, bool bMultiThread)
        {
            try
            {
                TreeViewFolderData eData = (TreeViewFolderData)node.Tag;
                // Set before the work starts, whether or not it runs on a new thread.
                eData.bThreadAlive = true;
                if (bMultiThread)
                {
                    // Only the most recently started thread is kept in this field.
                    thread = new Thread(GetFolderNodes);
                    // A background thread does not keep the process running when the application
                    // exits.
                    thread.IsBackground = true;
                    thread.Start(node);
                }
                else
                {
                    GetFolderNodes(node);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        private void GetFolderNodes(object obj)
        {
            try
            {
                RadTreeNode node = (RadTreeNode)obj;
                // AddFolderNodes is called on whichever thread runs this method, with an empty
                // list when no folders were found or they could not be read.
                ArrayList aNodes = new ArrayList();
                TreeViewFolderData eData = (TreeViewFolderData)node.Tag;
                string path = eData.Path;
                // A path like "C:\Photos" is read through the file system, and any other path is
                // read through the shell, as is a path shorter than three characters such as "/".
                bool shell32 = path.Length < 3 || path.Substring(1, 2) != @":\";
                // aFiles holds display names and aDirs full paths; they are filled together so
                // index i refers to the same folder in both.
                ArrayList aDirs = new ArrayList();
                ArrayList aFiles = new ArrayList();
                ArrayList aShells;
                bool bHasFolders = true;
                if (shell32)
                {
                    aShells = DllSupport.GetFolders(path);
                    if (aShells.Count < 1)
                    {
                        bHasFolders = false;
                    }
                    else
                    {
                        foreach (ShellFolder item in aShells)
                        {
                            aFiles.Add(item.name);
                            aDirs.Add(item.path);
                        }
                    }
                }
                else
                {
                    DirectoryInfo di;
                    DirectoryInfo[] subDirs;
                    try
                    {
                        di = new DirectoryInfo(path);
                        // Any failure here, such as a folder that cannot be read, is treated as
                        // having no subfolders.
                        subDirs = di.GetDirectories();
                        if (subDirs.Length < 1)
                        {
                            bHasFolders = false;
                        }
                        else
                        {
                            foreach (DirectoryInfo dir in subDirs)
                            {
                                // Hidden folders are left out of both lists, so the indexes stay
                                // paired.
                                if ((dir.Attributes & FileAttributes.Hidden) <= 0)
                                {
                                    aFiles.Add(dir.Name);
                                    aDirs.Add(dir.FullName);
                                }
                            }
                        }
                    }
                    catch
                    {
                        bHasFolders = false;
                    }
                }

                if (bHasFolders)
                {
                    bool specialFolder = path == pathMyComputer;
                    string name;
                    for (int i = 0; i < aFiles.Count; i++)
                    {
                        name = (string)aFiles[i];
                        // Under the computer root, only short paths such as "C:\" and mount points such
                        // as "/" are added, which keeps the drive roots.
                        if (!specialFolder || ((string)aDirs[i]).Length <= 3 || ((string)aDirs[i]).StartsWith("/"))
                        {
                            RadTreeNode subDir = new RadTreeNode(name, false);
                            // The child's TreeViewFolderData holds its full path, which this
                            // method reads if Start is later called for that child.
                            subDir.Tag = new TreeViewFolderData((string)aDirs[i]);
                            subDir.Image = DllSupport.GetSmallIcon((string)aDirs[i]).ToBitmap();
                            aNodes.Add(subDir);
                        }
                    }
                }

                parent.AddFolderNodes(node, aNodes);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

    }
}
