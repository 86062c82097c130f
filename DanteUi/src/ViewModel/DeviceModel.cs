/*
 * Declares DeviceModel, a class with only an empty constructor.
 */
namespace DanteUi.ViewModel
{
    public class DeviceModel
    {
        public DeviceModel()
        {
        }
    }
}
