namespace RalreRio.Properties
{
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
  [System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  internal class Resources
  {
    private static System.Resources.ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    internal Resources()
    {
    }

    internal static System.Drawing.Bitmap Accept
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Bitmap Arrow
    {
      get
      {
        return null;
      }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    internal static System.Drawing.Bitmap Ellipse
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Icon Error
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Bitmap Exit
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Icon Information
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Bitmap Line
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Icon Question
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Bitmap Rectangular
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Bitmap Redo
    {
      get
      {
        return null;
      }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Bitmap Save
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Bitmap Text
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Bitmap TopRight
    {
      get
      {
        return null;
      }
    }

    internal static System.Drawing.Icon Warning
    {
      get
      {
        return null;
      }
    }
  }
}
