namespace valtaTia.My {
    /// <summary>
    /// The My namespace objects of the application: its start-up object, the computer and the
    /// default instances of its forms.
    /// </summary>
    [Microsoft.VisualBasic.HideModuleName()]
    internal static class MyProject {
        private static MyApplication m_Application;
        private static MyComputer m_Computer;
        private static MyForms m_Forms;

        internal static MyApplication Application {
            get { return m_Application ?? (m_Application = new MyApplication()); }
        }

        internal static MyComputer Computer {
            get { return m_Computer ?? (m_Computer = new MyComputer()); }
        }

        internal static MyForms Forms {
            get { return m_Forms ?? (m_Forms = new MyForms()); }
        }

        internal sealed class MyForms {
            private global::valtaTia.MainForm m_MainForm;

            /// <summary>
            /// The default instance: created on first use and again after it was disposed.
            /// </summary>
            public global::valtaTia.MainForm MainForm {
                get {
                    if (m_MainForm == null || m_MainForm.IsDisposed) {
                        m_MainForm = new global::valtaTia.MainForm();
                    }
                    return m_MainForm;
                }
            }
        }
    }
}
