/*
 * Declares an empty public class whose only member is a parameterless constructor that does
 * nothing.
 */
namespace NORRARIO
{
    public class MATRIX
    {
        public MATRIX()
        {
        }
    }
}
