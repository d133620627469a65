
/*
 * Declares an internal class that has only an empty parameterless constructor.
 */
namespace NORRARIO.Units {
    class Acceleration {
        public Acceleration() {
        }
    }
}
