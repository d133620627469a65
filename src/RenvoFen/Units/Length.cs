
/*
 * Declares an internal class that has only an empty parameterless constructor.
 */
namespace RenvoFen.Units {
    class Length {
        public Length() {
        }
    }
}
