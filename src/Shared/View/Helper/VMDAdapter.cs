/*
 * One network adapter as the result page lists it.
 */
using Fendavel.MInfraIS2.Info;

namespace WizAccessErrorNS.Shared.View.Helper
{
    public class VMDAdapter
    {
        public string DeviceID { get; private set; }
        public string Name { get; private set; }
        public AdapterStateValues AdapterState { get; private set; }

        /// <summary>
        /// Copies the adapter's device ID, its Description as Name and its state; until this runs,
        /// DeviceID and Name stay null.
        /// </summary>
        public void FillFromCMIOB_Adapter(CMIOB_Adapter adapter)
        {
            DeviceID = adapter.DeviceID;
            Name = adapter.Description;
            AdapterState = adapter.AdapterState;
        }

        /// <summary>
        /// Gives Name, so a list that shows the object as text shows the adapter's description.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
