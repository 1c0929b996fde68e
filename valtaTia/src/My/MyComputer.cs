namespace valtaTia.My {
    /// <summary>
    /// Provides properties for accessing your computer&apos;s underlying devices, such as the file system, printers, and sound etc.
    /// </summary>
    /// <remarks>
    /// <para>Use My.Computer to execute actions on local devices. For example, you can use My.Computer.Clock to get or set
    /// the computer&apos;s clock property. My.Computer methods allow you to play a sound file, copy a file to a directory, and so on.</para>
    /// <para>For a complete list of My.Computer methods, type <b>My.Computer.</b> in the Code Editor.</para>
    /// </remarks>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : Microsoft.VisualBasic.Devices.Computer {
        [System.Diagnostics.DebuggerHidden()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() {
        }
    }
}
