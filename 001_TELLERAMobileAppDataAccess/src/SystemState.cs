/*
 * Adds an IsValidated flag to the shared red, amber and green state; it reads false until set.
 */
namespace TELLERA.MobileApp.DataAccess
{
    public class SystemState : RedAmberGreenState
    {
        private bool _isValidated;

        public bool IsValidated
        {
            get
            {
                return _isValidated;
            }
            set
            {
                _isValidated = value;
            }
        }
    }
}
