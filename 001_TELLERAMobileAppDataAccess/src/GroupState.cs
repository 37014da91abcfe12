/*
 * Adds an Owner string to the inherited red, amber and green state, stored without checks.
 */
namespace TELLERA.MobileApp.DataAccess
{
    public class GroupState : RedAmberGreenState
    {
        private string _owner;

        public string Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }
    }
}
