using System;

namespace RalreRio {
    /// <summary>
    /// Event data carrying the index of an added control.
    /// </summary>
    public class FormWndlessControlAddEventArgs : EventArgs {
        private int _index;

        public FormWndlessControlAddEventArgs() {
        }

        public FormWndlessControlAddEventArgs(int index) {
            this._index = index;
        }

        /// <summary>
        ///    <para>Gets or sets the index for the control added to the component.</para>
        /// </summary>
        public int Index {
            get {
                return this._index;
            }
            set{
                this._index = value;
            }
        }
    }
}
