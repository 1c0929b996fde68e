using System;

namespace PriviZo.ndUtilityPlus
{
    /// <summary>
    /// Progress of a long job: Step of Total, with a text; a handler that sets Cancel stops it.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs()
        {
        }

        public ProgressEventArgs(int step, int total, string text)
        {
            this.Step = step;
            this.Total = total;
            this.Text = text;
        }

        public float Step { get; set; }
        public float Total { get; set; }
        public string Text { get; set; }
        public bool Cancel { get; set; }
    }

    public class CompletedEventArgs : EventArgs
    {
        public CompletedEventArgs()
        {
        }

        public CompletedEventArgs(string folder)
        {
            this.Folder = folder;
        }

        public string Folder { get; private set; }
        public bool Cancel { get; set; }
        public Exception LastErr { get; set; }
    }
}
