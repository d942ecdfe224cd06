using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace DORLERIA.RenditionEngine.PageImageStore
{
    /// <summary>
    /// Subclasses decide which directories go by implementing getDeletionList. The base class keeps
    /// the statistics that list is built from.
    /// </summary>
    public abstract class DiskCacheManager
    {
        public virtual int DiskCacheCapacityGB
        {
            get { return diskCacheCapacityGB; }
            set { diskCacheCapacityGB = value; }
        }
        protected int diskCacheCapacityGB;

        public DiskCacheManager() { }

        public DiskCacheManager(int sizeGB)
        {
            diskCacheCapacityGB = sizeGB;
        }

        /// <summary>
        /// Setting the write time to now moves this directory to the newest end of the time-sorted
        /// list, so it is deleted last.
        /// </summary>
        public static void TouchCacheDirectory(string fullDirPath)
        {
            // touch updates the file or directory's last write time
            System.IO.Directory.SetLastWriteTime(fullDirPath, System.DateTime.Now);
        }

        /* 
         * Returns the last computed value, which may not be the true state
         * until CalculateAllocatedBytes has been run again.
         */
        public virtual long CurrentAllocatedByteCount { get { return currentAllocatedByteCount; } }
        protected long currentAllocatedByteCount;

        /// <summary>
        /// Walks the directories in the sorted cache list and sums the
        /// number of bytes used by their files.
        /// </summary>
        public virtual void CalculateAllocatedBytes()
        {
            // The count is reset first, so each run sums from zero instead of adding to the
            // previous total.
            currentAllocatedByteCount = 0L;

            DirectoryInfo dir;
            FileInfo[] fileList;

            foreach (System.Collections.DictionaryEntry item in sortedCacheList)
            {
                dir = (System.IO.DirectoryInfo)item.Value;

                // Only files directly inside each cached directory are counted. Deeper
                // subdirectories are not counted.
                fileList = dir.GetFiles();
                
                foreach (FileInfo file in fileList)
                {
                    currentAllocatedByteCount += file.Length;
                }
            }
        }

        /// <summary>
        /// the base/root dir containing the desired cache. Configuration value
        /// may be a more precise or complex path which we, here, can't validate.
        /// </summary>
        public virtual string CacheRootPath { get { return cacheRootPath; } set { cacheRootPath = value; } }
        protected string cacheRootPath;

        public int CeilingGB
        {
            get
            {
                // The result is truncated to whole gigabytes. 100 GB gives 80, and 7 GB gives 5
                // (from 5.6).
                int ceilingReal = (int)((double)CeilingPercent / 100 * DiskCacheCapacityGB);
                return ceilingReal;
            }
        }
        public int FloorGB
        {
            get
            {
                int floor = 0;
                // With 100 GB the floor is 60. With 7 GB it is 4 (from 4.2), and truncation can
                // lower it below the exact figure.
                floor = (int)((double)FloorPercent / 100 * DiskCacheCapacityGB);
                return floor;
            }
        }

        public const float GigaByte = 1.0737418E+9f; // 1024^3

        public const int CeilingPercent = 80;
        public const int FloorPercent = 60;

        public virtual long ReclamationAmountBytes { get { return reclamationAmountBytes; } }
        protected long reclamationAmountBytes;

        public virtual void CalculateReclamationBytes()
        {
            reclamationAmountBytes = 0L;
            // Nothing is reclaimed until usage reaches the ceiling. With 100 GB capacity and 85 GB
            // in use, 25 GB is reclaimed to get back down to 60 GB.
            if (CurrentAllocatedByteCount >= CeilingGB * GigaByte)
            {
                reclamationAmountBytes = CurrentAllocatedByteCount - (long)(FloorGB * GigaByte);
            }
        }

        public SortedList SortedCacheList { get { return sortedCacheList; } }
        protected SortedList sortedCacheList;

        /// <summary>
        /// Build a time sorted list of the 2nd level directories found
        /// below the "db-*" directories of the cache root.
        /// </summary>
        public virtual void BuildSortedCacheList()
        {
            // The list is keyed by LastWriteTime, so the oldest directory comes first. A
            // subdirectory whose time is already present is keyed one tick later.
            sortedCacheList = new SortedList(65536); // 256^2
            DirectoryInfo rootDir = new System.IO.DirectoryInfo(CacheRootPath);
            
            // Only top-level directories matching "db-*" are scanned, and only their direct
            // children become cache entries.
            DirectoryInfo[] childDirs = rootDir.GetDirectories("db-*");
            DirectoryInfo[] dirList = null;

            foreach (System.IO.DirectoryInfo childDir in childDirs)
            {
                dirList = childDir.GetDirectories();

                foreach (System.IO.DirectoryInfo subDir in dirList)
                {
                    DateTime key = subDir.LastWriteTime;
                    while (SortedCacheList.ContainsKey(key))
                    {
                        key = key.AddTicks(1);
                    }
                    SortedCacheList.Add(key, subDir);
                }
            }
        }

        protected abstract string[] getDeletionList();

        public virtual void DoImmediateReclamation()
        {
            string[] deletionList = null;

            // The list, byte count and reclamation amount are rebuilt in that order, because each
            // step reads the one before.
            generateCacheStatistics();

            if (ReclamationAmountBytes > 0)
            {
                deletionList = getDeletionList();
            }
            if (deletionList != null && deletionList.Length > 0)
            {
                foreach (string dir in deletionList)
                {
                    // Each directory is deleted recursively with all of its contents.
                    System.IO.Directory.Delete(dir, true);
                }
            }
        }

        protected virtual void generateCacheStatistics()
        {
            BuildSortedCacheList();
            CalculateAllocatedBytes();
            CalculateReclamationBytes();
        }

        public virtual void DoDeferredReclamation(int sec)
        {
            // Sleep blocks the calling thread for the whole delay before reclamation runs.
            System.Threading.Thread.Sleep(sec * 1000);
            DoImmediateReclamation();
        }

    }
}
