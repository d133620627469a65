/*
 * Declares MINMAX, an empty public class whose only member is a parameterless constructor.
 */
using System.Security.Permissions;

namespace NORRARIO
{
    public class MINMAX
    {
        public MINMAX()
        { }
    }
}
