/*
 * An exception type that adds nothing to Exception.
 */
using System;
using System.Windows.Forms;

namespace RalreRio.Utility {
    public class HotkeyException : Exception{}
} 
