// Stand-in for the DockPanelSuite theme package (ThemeVS2005), which no registry here serves.
// DockPanelSuite 3.1.1 holds no public theme, and a DockPanel refuses to show content without
// one. This theme takes every factory of the library's own internal default theme and an empty
// colour palette, so contents show docked (plainly, without tab strip styling).
using System;
using System.Reflection;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2005Theme : ThemeBase
    {
        public VS2005Theme()
        {
            Type defaultType = typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme");
            ThemeBase source = (ThemeBase)Activator.CreateInstance(defaultType, true);
            foreach (PropertyInfo p in typeof(DockPanelExtender).GetProperties())
                if (p.CanWrite && p.Name.EndsWith("Factory"))
                    p.SetValue(Extender, p.GetValue(source.Extender));
            ColorPalette = new DockPanelColorPalette(new EmptyPaletteFactory());
        }

        private class EmptyPaletteFactory : IPaletteFactory
        {
            public void Initialize(DockPanelColorPalette palette)
            {
            }
        }
    }
}
