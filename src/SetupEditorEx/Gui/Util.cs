using System;
using System.ComponentModel;

namespace LANNOLOR.SetupEditorEx.Gui
{
    public static class Util
    {
        /// <summary>
        /// A string from the resources of a type, such as a control's caption, or null when the
        /// resources lack it.
        /// </summary>
        public static string GetResourceString(Type type, string name)
        {
            return new ComponentResourceManager(type).GetString(name);
        }
    }
}
