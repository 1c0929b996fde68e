using System;
using System.Configuration;
using System.IO;
using System.Threading;
using PriviZo.Service.BroadCastService;
using PriviZo.Service.ConfigService;
using Xunit;

namespace Tests
{
    public class ConfigTests
    {
        /// <summary>
        /// Registers both section types so that GetSection returns them typed.
        /// </summary>
        private const string Sections = @"<configSections>
    <section name='ApplicationConfig' type='PriviZo.Service.ConfigService.ApplicationConfig, PriviZo.Service' />
    <section name='AppDeviceConfig' type='PriviZo.Service.ConfigService.AppDeviceConfig, PriviZo.Service' />
  </configSections>";

        private static Configuration Open(string body)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            File.WriteAllText(file, "<?xml version='1.0'?><configuration>" + Sections + body + "</configuration>");
            // Reads this file instead of the test's own App.config.
            return ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None);
        }

        [Fact]
        public void ConfigFile_WithNamedDevicesPluginsAndEntryPoints_ReadsBack()
        {
            Configuration config = Open(@"
  <ApplicationConfig>
    <Runtime><AssemblyBinding PrivatePath='Plugins' /></Runtime>
    <Devices>
      <Device Name='Android' Path='Devices' CurrentDeviceConfig='Default'>
        <DeviceConfigInfos><DeviceConfigInfo Name='Default' Path='Android.config' /></DeviceConfigInfos>
      </Device>
    </Devices>
    <Language Current='en-US' />
    <LangPacks><LangPack Name='en-US' Path='en_US.txt' /></LangPacks>
    <AttachSections><Section Key='Home' Value='index.html' /></AttachSections>
  </ApplicationConfig>
  <AppDeviceConfig For='Android'>
    <Skin Name='Blue' Path='Skins\Blue'><ResourceMappings><Resource Key='Logo' Value='logo.png' /></ResourceMappings></Skin>
    <Plugins>
      <Plugin Name='Alarm' Path='PriviZo.Plugin.Alarm.dll'>
        <EntryPoints><EntryPoint Name='AlarmEntry' Icon='alarm.png' Container='Tools' Index='2' /></EntryPoints>
      </Plugin>
    </Plugins>
  </AppDeviceConfig>");
            ApplicationConfig app = (ApplicationConfig)config.GetSection("ApplicationConfig");
            Assert.Equal("Plugins", app.Runtime.AssemblyBinding.PrivatePath);
            // Keys are lowercased names, so "ANDROID" finds the device named Android.
            Device device = app.Devices["ANDROID"];
            Assert.Equal("Default", device.CurrentDeviceConfig);
            Assert.Equal("Android.config", device.DeviceConfigInfos[device.CurrentDeviceConfig].Path);
            Assert.Equal("en-US", app.Language.Current);
            // Default is not set in the file, so the default zh-CN comes back.
            Assert.Equal("zh-CN", app.Language.Default);
            Assert.Equal("en_US.txt", app.LangPacks["en-us"].Path);
            Assert.Equal("index.html", app.AttachSections[0].Value);

            AppDeviceConfig dev = (AppDeviceConfig)config.GetSection("AppDeviceConfig");
            Assert.Equal("Android", dev.For);
            Assert.Equal("logo.png", dev.Skin.ResourceMappings[0].Value);
            PluginElement plugin = dev.Plugins["alarm"];
            Assert.Equal("Alarm", plugin.Name);
            Assert.Equal("PriviZo.Plugin.Alarm.dll", plugin.Path);
            EntryPoint entry = plugin.EntryPoints["AlarmEntry"];
            Assert.Equal("alarm.png", entry.Icon);
            Assert.Equal("Tools", entry.Container);
            // Index is read as a string, "2", not as a number.
            Assert.Equal("2", entry.Index);
            // Eventhandler is not set in the file, so it falls back to "default".
            Assert.Equal("default", entry.Eventhandler);
        }

        [Fact]
        public void Collections_KeyByLowercaseNameAndReplaceDuplicates()
        {
            DeviceCollection devices = new DeviceCollection();
            devices.Add(new Device("Phone", "a", "x"));
            // The same name in another case replaces the first entry rather than adding a second
            // one.
            devices.Add(new Device("PHONE", "b", "y"));
            Assert.Single(devices);
            Assert.Equal("b", devices["phone"].Path);
            // Removal ignores case as well.
            devices.Remove("Phone");
            Assert.Empty(devices);

            AttachSectionCollection sections = new AttachSectionCollection();
            sections.Add(new AttachSection("key", "1"));
            // A second section with the same key replaces the first in place.
            sections.Add(new AttachSection("key", "2"));
            Assert.Single(sections);
            Assert.Equal("2", sections[0].Value);
        }
    }

    public class BroadCastTests
    {
        [Fact]
        public void InvokeList_HoldsHandlersByTokenAndInvokesThemAll()
        {
            int calls = 0;
            Action<int> add = n => calls += n;
            BroadCastHandlerInvokeList list = new BroadCastHandlerInvokeList();
            list.Add(new BroadCastHandler("a", add));
            list.Add(new BroadCastHandler("b", add));
            Assert.Equal(2, list.Count);
            Assert.True(list.Contains("a"));
            Assert.Equal("b", list["b"].Token);
            // An unknown token gives null instead of throwing.
            Assert.Null(list["c"]);

            // Invoke returns how many handlers ran. Each handler adds 5, so calls ends at 10.
            Assert.Equal(2, list.Invoke(5));
            Assert.Equal(10, calls);

            list.Remove("a");
            Assert.False(list.Contains("a"));
            // Dispose empties the list.
            list.Dispose();
            Assert.Equal(0, list.Count);
        }

        [Fact]
        public void Handler_KeepsTheFailureAndRejectsMissingTokenOrHandler()
        {
            BroadCastHandler failing = new BroadCastHandler("t", new Action(() => { throw new InvalidOperationException("boom"); }));
            // The exception is caught and kept, and Invoke reports false.
            Assert.False(failing.Invoke());
            Assert.IsType<InvalidOperationException>(failing.InvokeException);
            failing.Dispose();
            Assert.True(failing.IsEmpty);
            // A disposed handler is empty and no longer runs.
            Assert.False(failing.Invoke());

            Assert.Throws<ArgumentNullException>(() => new BroadCastHandler(null, new Action(() => { })));
            Assert.Throws<ArgumentNullException>(() => new BroadCastHandler("t", null));
        }

        [Fact]
        public void Handler_BoundAsync_RunsOnAnotherThreadAndCallsBack()
        {
            ManualResetEvent done = new ManualResetEvent(false);
            int ran = 0;
            BroadCastHandler handler = new BroadCastHandler("t", new Action<int>(n => ran = n), true, ar => done.Set());
            Assert.True(handler.IsAsyncInvoke);
            // Invoke can return before the handler has run, so the test waits for the callback.
            Assert.True(handler.Invoke(3));
            Assert.True(done.WaitOne(5000));
            Assert.Equal(3, ran);
        }
    }
}
