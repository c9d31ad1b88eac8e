// Stand-in (stubs/): replaces the VS2015 dock theme package, not served by any registry. Only the Windows branch
// of the program uses a dock theme (Unix uses its own dock container), so these themes just carry a colour palette.
using System.Drawing;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>Light VS2015-style colours.</summary>
    public class VS2015LightTheme : ThemeBase
    {
        public VS2015LightTheme()
        {
            ColorPalette = new DockPanelColorPalette(new PlainPaletteFactory(Color.FromArgb(0xEE, 0xEE, 0xF2)));
        }
    }

    /// <summary>Blue VS2015-style colours.</summary>
    public class VS2015BlueTheme : ThemeBase
    {
        public VS2015BlueTheme()
        {
            ColorPalette = new DockPanelColorPalette(new PlainPaletteFactory(Color.FromArgb(0x29, 0x39, 0x55)));
        }
    }

    /// <summary>Sets the main window background of a palette.</summary>
    internal class PlainPaletteFactory : IPaletteFactory
    {
        private readonly Color _background;

        public PlainPaletteFactory(Color background)
        {
            _background = background;
        }

        public void Initialize(DockPanelColorPalette palette)
        {
            palette.MainWindowActive.Background = _background;
        }
    }
}
