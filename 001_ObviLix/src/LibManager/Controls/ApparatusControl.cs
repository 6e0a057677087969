using System.Windows.Forms;

namespace ObviLix.LibManager.Controls
{
    /// <summary>
    /// Instrument (仪器仪表) maintenance screen; LibEditControl creates it by name. It uses the base
    /// column set unchanged.
    /// </summary>
    internal sealed class ApparatusControl : ApparatusMachineBaseControl
    {
        public ApparatusControl()
        {
        }

        protected override ManagerForm.ManagerTypeEnum? ManagerType
        {
            get { return ManagerForm.ManagerTypeEnum.MT_Apparatus; }
        }

        protected override ViewEnum CurViewEnum
        {
            get { return ViewEnum.Apparatus; }
        }
    }
}
