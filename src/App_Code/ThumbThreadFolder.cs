/*
 * Scans a folder for image files on a background thread or on the caller's thread, and hands each
 * match to a ThumbViewer. The constructor stores the settings and starts the scan at once.
 * ProcessDirectory turns each matching file into a ThumbInfo with a display name and passes it to
 * cThumb.NewFileFound, tagged with the ID given to the constructor. When recursion is on, it then
 * walks subfolders depth first. StopThread sets a shared flag that the scan checks between steps,
 * so the scan ends at its next check.
 */
using System;
using System.IO;
using System.Threading;

namespace OBLARIA.App_Code
{
    public class ThumbThreadFolder
    {
        /// <summary>
        /// Receives every match, and is also read for thumbType and bHideExtention to decide how
        /// names are shaped.
        /// </summary>
        readonly OBLARIA.UserControls.ThumbViewer cThumb;

        private Thread thread;

        /// <summary>
        /// Volatile because StopThread writes it from another thread while the scan reads it.
        /// Nothing resets it, so a stopped instance stays stopped.
        /// </summary>
        private volatile bool bStopThread;

        // Récupère un ID du thread
        private long threadID;

        private bool bRecursivePath;

        /// <summary>
        /// Entries have no leading dot and are matched as plain suffixes, ignoring case. A null
        /// argument in the constructor keeps this default list.
        /// </summary>
        string[] FileExtensions = new string[] { "jpg", "png", "gif", "tif", "bmp", "tiff", "jpeg", "oblaria" };

        public ThumbThreadFolder(OBLARIA.UserControls.ThumbViewer _cThumb, string[] _FileExtensions, long _threadID, string pathStart, bool bMultiThread, bool _bRecursivePath)
        {

            try
            {

                cThumb = _cThumb;
                if (_FileExtensions != null)
                {
                    FileExtensions = _FileExtensions;
                }
                threadID = _threadID;
                bRecursivePath = _bRecursivePath;
                // Crée l'instance du thread
                thread = new Thread(ProcessDirectory);

                thread.IsBackground = true;

                // When false, the whole scan, including all subfolders, runs on the caller's
                // thread before the constructor returns.
                if (bMultiThread)
                {
                    // Crée l'instance du thread
                    thread = new Thread(ProcessDirectory);

                    thread.IsBackground = true;

                    thread.Start(pathStart);
                }
                else
                {

                    ProcessDirectory(pathStart);

                }

            }
            catch (Exception ex)
            {
                // Any error while starting the scan is shown to the user and is not thrown on.
                Messages.ShowErrorForm(ex);
            }
        }

        protected void ProcessDirectory(object _pathStart)
        {

            try
            {

                if (bStopThread)
                {
                    return;
                }

                string path = (string)_pathStart;

                string[] files;

                // A folder that cannot be listed is skipped quietly, and so are its subfolders.
                try
                {
                    files = System.IO.Directory.GetFiles(path);
                }
                catch
                {
                    return;
                }

                if (bStopThread) { return; }

                // Boucle de fichiers
                foreach (string fileName in files)
                {
                    if (bStopThread)
                    {
                        return;
                    }
                    // The loop does not stop after a match. A name that ends with more than one
                    // entry is reported once for each entry.
                    foreach (string ext in FileExtensions)
                    {
                        if (bStopThread)
                        {
                            return;
                        }

                        if (fileName.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                        {

                            ThumbInfo _thumbData = new ThumbInfo();
                            _thumbData.path = fileName;
                            // Takes the last backslash or slash (paths built with "\\" on this system
                            // mix both). If neither is found, lastSeparator stays -1 and the whole path becomes the name.
                            int lastSeparator = Math.Max(_thumbData.path.LastIndexOf("\\"), _thumbData.path.LastIndexOf("/"));

                            _thumbData.name = _thumbData.path.Substring(lastSeparator + 1);

                            // Cas spécial d'un effet (nom propre de l'effet + ordre du l'effet (ex. 1Flashback)
                            if (cThumb.thumbType == OBLARIA.UserControls.ThumbViewer.ThumbType.Effect)
                            {
                                int i;
                                // Only one leading digit is removed. For example "1Flashback.png"
                                // becomes "Flashback.png", and "12X.png" becomes "2X.png".
                                if (int.TryParse(_thumbData.name.Substring(0, 1),
                                    System.Globalization.NumberStyles.Integer, Program.cultureUS, out i))
                                {
                                    _thumbData.name = _thumbData.name.Substring(1);
                                }
                            }

                            // Affiche un fond gris sur l'image choisi automatique lors d'un RECHERCHER
                            if (_thumbData.name.EndsWith("..png", true, null))
                            {
                                _thumbData.bGrayBackground = true;
                                // Example: "photo..png" is cut at its last dot, giving "photo.",
                                // and "png" is added back, so it becomes "photo.png" with a gray
                                // background.
                                _thumbData.name = _thumbData.name.Substring(0, _thumbData.name.LastIndexOf(".")) + "png";
                            }

                            // Ne pas afficher l'extention du fichier dans le nom de l'image (ex. image.jpg sans .jpg)
                            if (cThumb.bHideExtention)
                            {
                                // Example: "image.jpg" becomes "image". A name with no dot makes
                                // Substring throw, and the outer catch then ends the scan of this
                                // folder.
                                _thumbData.name = _thumbData.name.Substring(0, _thumbData.name.LastIndexOf("."));
                            }

                            if (bStopThread)
                            {
                                return;
                            }
                            cThumb.NewFileFound(_thumbData, threadID);
                        }
                    }
                }

                if (bStopThread)
                {
                    return;
                }

                //recursive process subdirectories
                {
                    string[] ss;
                    if (bRecursivePath)
                    {
                        // Unlike GetFiles, a failure here is not skipped quietly. It goes to the
                        // outer catch and is shown as an error.
                        ss = System.IO.Directory.GetDirectories(path);

                        foreach (string d in ss)
                        {

                            if (bStopThread)
                            {
                                return;
                            }

                            // The match is case-sensitive and looks only at the end of the path.
                            if (!d.EndsWith(".svn"))
                            {
                                // Each nested call has its own catch, so an error in one subfolder
                                // does not stop its siblings.
                                ProcessDirectory(d);
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public void StopThread()
        {
            // A NewFileFound call that is already running still finishes.
            bStopThread = true;
        }

    }

    /// <summary>
    /// Pairs a path with a scan ID in public fields. The constructor only copies the two values.
    /// </summary>
    public class ThumbPathData
    {
        public string path;
        public long threadID;

        public ThumbPathData(string _path, long _threadID)
        {
            path = _path;
            threadID = _threadID;
        }

    }
}
