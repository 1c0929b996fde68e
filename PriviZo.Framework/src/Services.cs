using System;
using System.Collections.Generic;
using System.Drawing;

namespace PriviZo.Framework
{
    /// <summary>
    /// The host program as the plug-ins see it: its services, its main view and its exit.
    /// </summary>
    public interface IApplication
    {
        event EventHandler<AppExitEventArgs> BeginExit;

        object MainView { get; }

        T GetService<T>() where T : class;
    }

    public class AppExitEventArgs : EventArgs
    {
    }

    public interface ILanguageService
    {
        string GetString(string key);
    }

    /// <summary>
    /// The skin: images and icons by key, form sizes, work areas and the background's split.
    /// </summary>
    public interface IResource
    {
        T GetResource<T>(string key) where T : class;
        object GetResource(string key);
        Icon GetIcon(string key);
        Size GetFormSize(string key);
        Size GetDefaultFormSize();
        Rectangle GetWorkArea(string key);
        Rectangle GetDefaultWorkArea();
        string GetDefaultSplit();
    }

    public interface IPlugin
    {
        string Name { get; }
    }

    public interface IPluginService
    {
        IPlugin[] GetAllPlugin();
    }

    public interface IDeviceService
    {
        object CurrentDevice { get; }
    }

    public interface IDeviceInfo
    {
    }

    /// <summary>
    /// One entry point of a plug-in: the host shows it and runs its Handler, which the plug-in
    /// sets by the entry's HandlerKey.
    /// </summary>
    public interface IPluginEntry
    {
        string HandlerKey { get; }
        EventHandler Handler { get; set; }
    }
}
