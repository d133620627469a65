/*
 * Declares the Tension class in RenvoFen.Units, which has no members.
 */
namespace RenvoFen.Units
{
    class Tension
    {
    }
}
