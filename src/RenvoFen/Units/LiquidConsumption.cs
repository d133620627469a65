/*
 * Declares an internal class with only an empty public constructor.
 */
using NORRARIO;
using NORRARIO.Tools;

namespace RenvoFen.Units
{
    class LiquidConsumption
    {

        #region constructor
        public LiquidConsumption()
        {
        
        }
        #endregion
    }
}
