/*
 * Declares an empty Area class whose only constructor does nothing.
 */
using RenvoFen.Units;

namespace RenvoFen.Units
{
    class Area
    {
        public Area()
        {

        }
    }
}
