/*
 * Defines three public enumerations: horizontal or vertical orientation, alignment to one side or
 * the middle, and a choice among five scale units.
 */
using System.Windows.Forms;

namespace Editortoolbox
{
    public enum enumOrientation
    {
        orHorizontal,
        orVertical
    }

    public enum enumRulerAlignment
    {
        raTopOrLeft,
        raMiddle,
        raBottomOrRight
    }

    public enum enumScaleMode
    {
        smPoints,
        smPixels,
        smCentimetres,
        smInches,
        smMillimetres
    }

}
