/*
 * Defines how far a descriptor reaches (a word, to end of line, or to a closing token), three
 * recognition modes, and a public list of language styles including NONE.
 */
using System.Windows.Forms;

namespace Editortoolbox
{
    // -----------------------------------------------------------------------------------
    // Structures and types
    // -----------------------------------------------------------------------------------
    internal enum DescriptorType
    {
        Word,
        ToEOL,
        ToCloseToken
    }

    internal enum DescriptorRecognition
    {
        WholeWord,
        StartsWith,
        Contains
    }

    public enum Styles
    {
        NONE,
        CSHARP,
        JAVA,
        XML,
        HTML,
        PYTHON
    }
}
