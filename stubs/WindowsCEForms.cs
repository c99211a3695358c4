// Stand-in for Microsoft.WindowsCE.Forms, the Windows Mobile screen settings. There is no phone
// screen here: the orientation is only kept, as last set. The orientation type is Windows Forms'
// own ScreenOrientation (Angle0, Angle90, Angle180, Angle270).
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public static class SystemSettings
    {
        public static ScreenOrientation ScreenOrientation { get; set; }
    }
}
