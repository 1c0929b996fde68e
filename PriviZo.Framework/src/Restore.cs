using System;
using System.Collections.Generic;
using PriviZo.ndUtilityPlus;

namespace PriviZo.Framework
{
    public enum RestoreGroup
    {
        Common,
        APP,
        Sys,
        Third,
        User,
        Custom,
        Other,
        OtherFile,
        AllGroup
    }

    /// <summary>
    /// Kinds combine as bits, e.g. Self | CrossVersion is 9.
    /// </summary>
    [Flags]
    public enum RestoreKind
    {
        /// <summary>
        /// Normal is zero, so it means no flag, and a HasFlag(Normal) test is true for every value.
        /// </summary>
        Normal = 0,
        Self = 1,
        Directory = 2,
        CrossPlatform = 4,
        CrossVersion = 8
    }

    public enum RestoreResult
    {
        Ok,
        SomeItemError,
        AllItemError,
        NotBackup,
        NotRegister,
        Failed
    }

    public enum RestoreCompatible
    {
        Full,
        WindowsOnly
    }

    public enum BackupRestoreType
    {
        Backup,
        Restore
    }

    public enum BackupType
    {
        Backup,
        Restore
    }

    /// <summary>
    /// A module that backs its data up into a RestoreItem's folder and restores it from there.
    /// </summary>
    public interface IRestore
    {
        event EventHandler<ProgressEventArgs> RestoreProgress;
        event EventHandler<CompletedEventArgs> RestoreCompleted;
        RestoreKind RestoreKind { get; }
        RestoreGroup RestoreType { get; }
        string RestoreName { get; }
        string RestoreText { get; }
        string RestoreDisplay { get; }
        int BackupIndex { get; }
        int RestoreIndex { get; }
        string RestoreExternalKey { get; }
        bool Backup(RestoreItem restoreItem);
        bool Restore(RestoreItem restoreItem);
        RestoreResult RestoreExternal(string folder);
    }

    /// <summary>
    /// One backup: the phone it came from, when, where it is kept, its memo and its items. Saved
    /// as Restore.Info in its folder.
    /// </summary>
    [Serializable]
    public class RestoreInfo : IRestoreInfo
    {
        /// <summary>
        /// Memo starts empty and RestoreItems starts as an empty list, never null.
        /// </summary>
        public RestoreInfo(string serial, string mobileName, string version, DateTime date, string backupFolder)
        {
            this.Serial = serial;
            this.MobileName = mobileName;
            this.Version = version;
            this.BackupDate = date;
            this.BackupFolder = backupFolder;
            this.Memo = string.Empty;
            this.RestoreItems = new List<RestoreItem>();
        }

        public string Serial { get; set; }
        public string MobileName { get; set; }
        public string Version { get; set; }
        public DateTime BackupDate { get; set; }
        public string BackupFolder { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// The list instance is fixed. Items are added to it, never replaced.
        /// </summary>
        public List<RestoreItem> RestoreItems { get; private set; }
    }

    [Serializable]
    public class RestoreItem
    {
        /// <summary>
        /// The owner link lets an item reach its backup. Serializing an item through its fields
        /// therefore reaches the whole RestoreInfo.
        /// </summary>
        public RestoreItem(RestoreInfo owner)
        {
            this.Owner = owner;
            this.ItemDetails = new List<ItemDetail>();
        }

        public RestoreItem(RestoreInfo owner, string name, string text, RestoreGroup group, RestoreKind kind)
            : this(owner)
        {
            this.Name = name;
            this.Text = text;
            this.Group = group;
            this.RestoreKind = kind;
        }

        /// <summary>
        /// Owner must be set: AlarmProvider.BackUp builds its folder from Owner.BackupFolder.
        /// </summary>
        public RestoreInfo Owner { get; private set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public RestoreGroup Group { get; set; }
        public RestoreKind RestoreKind { get; set; }
        public bool IsCheck { get; set; }
        public int RestoreIndex { get; set; }
        public bool ExcuSuccess { get; set; }
        public List<ItemDetail> ItemDetails { get; private set; }
    }

    /// <summary>
    /// A phone path in an item, and where its copy lies on the PC.
    /// </summary>
    [Serializable]
    public class ItemDetail
    {
        public ItemDetail(RestoreItem owner, string name, string mobilePath)
        {
            this.Owner = owner;
            this.Name = name;
            this.MobilePath = mobilePath;
        }

        public RestoreItem Owner { get; private set; }
        public string Name { get; set; }
        public string MobilePath { get; set; }
        /// <summary>
        /// The constructor does not set LocalPath, so it stays null until assigned.
        /// </summary>
        public string LocalPath { get; set; }
    }
}
