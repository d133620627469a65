/*
 * Declares KinematicViscosity, an internal class with no members, in RenvoFen.Units.
 */
namespace RenvoFen.Units
{
    class KinematicViscosity
    {
    }
}
