/*
 * Gives names to three Windows mouse-tracking message codes as an internal enum.
 */
using System.Windows.Forms;

namespace Editortoolbox
{
    internal enum Msg
    {
        WM_MOUSEMOVE = 0x200,
        WM_MOUSELEAVE = 0x2A3,
        WM_NCMOUSELEAVE = 0x2A2,
    }
}
