/*
 * Declares Discharge as a VALUE subtype, adding only an empty parameterless constructor.
 */
using NORRARIO;
using IronPython.Hosting;

namespace RenvoFen.Units
{
    // http://en.wikipedia.org/wiki/Discharge_%28hydrology%29

    class Discharge : VALUE
    {
        public Discharge( ) 
        {
        }
    }

}
