using System;

namespace ImEditor.Common
{
    public delegate void InfoEventHandler(object sender, InfoEventArgs e);

    /// <summary>
    /// Carries one piece of information to a listener: a message string or a FindTextInfo.
    /// </summary>
    public class InfoEventArgs : EventArgs
    {
        public InfoEventArgs(object Info)
        {
            this.info = Info;
        }

        private object info;
        public object Info
        {
            get { return info; }
        }
    }
}
