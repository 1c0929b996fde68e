/*
 * Models a node in an Android device's file tree that loads its children from the device the first
 * time they are needed. Each node keeps the full path it was built with, the attributes copied
 * from the device listing, a link to its parent and the device interface it shares with the whole
 * tree. Reading Children fetches the listing only once, and RefreshChildren fetches it again. Each
 * child's path is built from its parent's path plus its own name.
 */
using System;
using System.Collections.Generic;
using PriviZo.Devices;

namespace PriviZo.Plugin
{
    class FileEntry : AndroidFileInfo
    {
        /// <summary>
        /// Stays null until a listing succeeds, and Builded and the lazy Children getter both rely
        /// on that null.
        /// </summary>
        private List<FileEntry> mChildren;
        /// <summary>
        /// Defaults to "/", so a node built with the single-argument constructor counts as the
        /// root.
        /// </summary>
        private string mFileName = "/";
        private bool mIsRoot = false;
        private FileEntry mParent;
        /// <summary>
        /// The same interface is handed to every child, so the whole tree lists files through one
        /// device connection.
        /// </summary>
        private AndroidInterface adb;

        internal FileEntry(AndroidInterface adb)
        {
            this.adb = adb;
        }

        internal FileEntry(AndroidInterface adb, string fileName)
        {
            this.adb = adb;
            this.mFileName = fileName;
        }

        internal string FileName
        {
            get { return this.mFileName; }
        }

        internal List<FileEntry> Children
        {
           
            get
            {
                if (this.mChildren == null)
                {
                    // If the device listing returns null, this field is still null and the getter
                    // returns null; the next read tries the listing again.
                    this.GetChildren(false);
                }
                return this.mChildren;
            }
        }

        internal FileEntry Parent
        {
            get { return this.mParent; }
        }

        internal bool IsRoot
        {
            get
            {
                // A path of exactly "/" is always treated as root, whatever value was assigned
                // through the setter.
                if (this.mFileName.Equals("/"))
                {
                    return true;
                }
                return mIsRoot;
            }
            set { mIsRoot = value; }
        }

        internal bool Builded
        {
            get { return this.mChildren != null; }
        }

        internal void RefreshChildren()
        {
            GetChildren(true);
        }

        private void GetChildren(bool reload)
        {
            if (reload || this.mChildren == null)
            {
                AndroidFileInfo[] files = adb.GetFiles(this.mFileName);
                // A failed listing leaves any earlier children in place, so a failed refresh keeps
                // the old list.
                if (files == null)
                {
                    return;
                }
                List<FileEntry> children = new List<FileEntry>();
                // A node that is not a directory, link or root gets an empty list, which still
                // marks it as built.
                if (IsDir || IsLink || this.IsRoot)
                {
                    foreach (AndroidFileInfo info in files)
                    {
                        string fileName = string.Empty;
                        // For example, under "/" a child named "DCIM" becomes "/DCIM", and under
                        // "/sdcard" it becomes "/sdcard/DCIM". Trimming leading slashes keeps the
                        // result to one "/" even if the parent path lacks a leading slash.
                        if (FileName.Equals("/"))
                        {
                            fileName = string.Format("/{0}", info.Name);
                        }
                        else
                        {
                             fileName = string.Format("/{0}/{1}", this.mFileName.TrimStart(new char[] {'/'}), info.Name);
                        }
                        FileEntry entry = new FileEntry(adb, fileName);
                        entry.Date = info.Date;
                        entry.Group = info.Group;
                        entry.IsDir = info.IsDir;
                        entry.IsLink = info.IsLink;
                        entry.LinkTo = info.LinkTo;
                        entry.Name = info.Name;
                        entry.Owner = info.Owner;
                        entry.Power = info.Power;
                        entry.Size = info.Size;
                        // The parent is set directly because the child is built here, and Parent
                        // has no setter.
                        entry.mParent = this;
                        children.Add(entry);
                    }
                }
                this.mChildren = children;
            }
        }

    }
}
